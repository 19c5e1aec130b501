/*
 * Emoticon picker panel reached through a static Instance: InitExpressionSelectUI stores the chat
 * input and fills the grid from the Expression table, and each item's click appends its mark to
 * that input. While enabled it registers Close with the Android back-button manager; Close,
 * ClickSend and ClickBack all hide the panel.
 */
using UnityEngine;

public class ExpressionSelectUI : ComponentBase
{
	public static ExpressionSelectUI Instance;

	public UIGrid Parent;
    GameObject Child;
	private UIInput chatinput;

    void Awake()
    {
        Instance = this;
    }

    void OnEnable()
    {
        if (Game.AndroidBackBtnMgr != null)
            Game.AndroidBackBtnMgr.PushUI(this, this.Close);
    }

    void Close()
    {
        ClickSend();
    }

    void OnDisable()
    {
        if (Game.AndroidBackBtnMgr != null)
            Game.AndroidBackBtnMgr.PopUI();
        ClickSend();
    }

    public static void ClickSend()
    {
        if (Instance != null && Instance.gameObject.activeSelf)
        {
            Instance.gameObject.SetActive(false);
        }
    }

    void SetEmotion()
    {
        // The grid is filled only while empty, so reopening adds no duplicate items; null rows are
        // skipped.
        if (Parent.transform.childCount > 0)
            return;
        if (Child == null)
            Child = GameAssetCache.LoadPrefab("Prefabs/Expression/ExpressionSelectItem", false) as GameObject;
		for (int i = 0; i < ExlDataMgr.Expression.GetRowCount(); i++)
		{
			ExlRow row = ExlDataMgr.Expression.GetRowByIndex(i);
			if (row == null)
			{
				continue;
			}
			string mark = row.GetRowField(ExlField_Expression.ExpressionMark).ToString();
			string res = row.GetRowField(ExlField_Expression.Res).ToString();
	        GameObject go = NGUITools.AddChild(Parent.gameObject, Child);
	        ExpressionSelectItem item = go.GetComponent<ExpressionSelectItem>();
	        item.initExpressionSelectItem(this, mark, res);
		}
        Parent.Reposition();
		// The scroll view is taken from the grid's parent and repositioned after the grid lays out
		// its children.
		Parent.transform.parent.gameObject.GetComponent<UIScrollView>().RepositionLate();
    }
	
	public void InitExpressionSelectUI(UIInput input)
	{
		chatinput = input;
        SetEmotion();
	}
	
	public void AddInputValue(string inputvalue)
	{
		if (chatinput != null)
		{
			chatinput.value = chatinput.value + inputvalue;
		}
	}

	public void ClickBack()
	{
		if (Instance != null)
		{
			Instance.gameObject.SetActive(false);
		}
	}
}
