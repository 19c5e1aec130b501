/*
 * Shows centre prompt boxes for the main UI by listening to Game's DisplayPromptCenterEvt from
 * Start until OnDestroy. On first use the tip box is built from a prefab under this object, then
 * reused and reactivated if hidden. A scrolling announcement box is handled the same way at a
 * lower panel depth, but its handler is not hooked to any event here.
 */
using UnityEngine;

public class UIMainMgr : MonoBehaviour
{
    public GameObject _TipBoxParent = null;
    private TipsMgr _TipBox = null;
    private TipsMgr _TipBoxAffiche = null;
    //主摄像机
    public Camera _MainCamera = null;
    //UI根节点
    public GameObject _UIRoot = null;

    // Use this for initialization
    void Start()
    {
        if (_MainCamera == null)
        {
            // Falls back to the camera that renders the "MyUI" layer; the chained calls throw if
            // no such camera exists.
            _MainCamera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).gameObject.GetComponent<Camera>();
        }

        if (_UIRoot == null)
        {
            _UIRoot = GameObject.Find("UI Root");
        }

        // This always overwrites any value set in the inspector, so both boxes are parented under
        // this object.
        _TipBoxParent = gameObject;

        Singleton<Game>.Instance.DisplayPromptCenterEvt += new Game.DisplayPromptCenterDelegate(OnTipBox_bw);
    }
    
    void OnDestroy() 
	{
		// A fresh delegate instance still unsubscribes, because delegate equality compares target
		// and method.
		Singleton<Game>.Instance.DisplayPromptCenterEvt -= new Game.DisplayPromptCenterDelegate(OnTipBox_bw);
	}
    
    //滚动公告
    private void OnTipBoxAffiche_bw(int text_id, string text, int color)
    {
        GameDebug.Log(text_id, "OnTipBoxAffiche_bw - text_id = ");
        GameDebug.Log(text, "OnTipBoxAffiche_bw - text = ");
        GameDebug.Log(color, "OnTipBoxAffiche_bw - color = ");
        
        if(_TipBoxAffiche == null)
        {
			GameObject pTipBoxAfficheUIPrefab = GameAssetCache.LoadPrefab( "Prefabs/TipBox/TipBoxAffiche" , false , true , true ) as GameObject ;
            if (_TipBoxParent != null)
            {
                GameObject obj = NGUITools.AddChild(_TipBoxParent, pTipBoxAfficheUIPrefab);
                UIPanel panel = obj.GetComponent<UIPanel>();
                // Depth 200 keeps the announcement below the tip box, which uses 201.
                panel.depth = 200;
                
                _TipBoxAffiche = obj.GetComponent<TipsMgr>();
            }
        }
        // If the parent was null, nothing is created and the call does nothing; the next call
        // tries again.
        if(_TipBoxAffiche != null)
        {
            if(!_TipBoxAffiche.gameObject.activeSelf)
            {
                _TipBoxAffiche.gameObject.SetActive(true);
            }
            _TipBoxAffiche.RollText(text_id, text, color, true);
        }
    }
    //提示框
	void OnTipBox_bw(int text_id, string text, int color) 
	{
        if(_TipBox == null)
        {
            GameObject pTipBoxUIPrefab = GameAssetCache.LoadPrefab("Prefabs/TipBox/TipBox", false, true, true) as GameObject;
            if (_TipBoxParent != null)
            {
                GameObject obj = NGUITools.AddChild(_TipBoxParent, pTipBoxUIPrefab);
                UIPanel panel = obj.GetComponent<UIPanel>();
                panel.depth = 201;

                _TipBox = obj.GetComponent<TipsMgr>();
            }
        }

        if(_TipBox != null)
        {
            if(!_TipBox.gameObject.activeSelf)
            {
                _TipBox.gameObject.SetActive(true);
            }
            // Later prompts reuse the same box, so each call replaces the text shown.
            _TipBox.SetText(text_id, text, color);
        }	
	}
}
