/*
 * Handles the press, drag and click messages (the names NGUI sends) for the city view: each casts
 * a ray from the city camera against EventLayer and routes the hit to building components on the
 * collider's parent or grandparent. Pressing a building of type 10, 11 or 12 whose state button is
 * showing disables dragging and sets _IsPress. While that lasts, Update keeps re-casting and
 * forwarding presses, and the next OnPress undoes the lock. isCanClick carries state from OnPress
 * to OnClick, so the click that follows a handled press is skipped once. Building names are shown
 * on drag and hidden on release, at most once per press.
 */
using System;
using UnityEngine;

public class CityMainTouchProcesser : MonoBehaviour
{
    /// <summary>
    /// 点击事件触发摄像机
    /// </summary>
    private Camera _Camera;
    /// <summary>
    /// Found by object name on first use and cached; later reads reuse the cached component.
    /// </summary>
    public Camera CityCamera
    {
        get
        {
            if (_Camera == null)
            {
                _Camera = GameObject.Find("CityCamera").GetComponent<Camera>();
            }
            return _Camera;
        }
    }

    /// <summary>
    /// 点击事件Layer
    /// </summary>
    public LayerMask EventLayer = 0;

    /// <summary>
    /// True while a type 10-12 building is held, and Update only raycasts then. It is toggled
    /// rather than assigned, so every lock in OnPress must be followed by the unlock branch.
    /// </summary>
    private bool _IsPress = false;
    /// <summary>
    /// Cleared on each OnPress and set by ShowOrHideBuildingText, so the name labels change only
    /// once per press.
    /// </summary>
    bool JudgeShwoBuildingName = false;
    int ray_js = 0;
    /// <summary>
    /// False between a press that locked a building and the next OnPress; UIDragMove stays disabled
    /// for that time.
    /// </summary>
    bool isCanDrag = true;
    /// <summary>
    /// Set false when OnPress already acted on a building, so OnClick skips the following click
    /// once and then restores it.
    /// </summary>
    bool isCanClick = true;
    int ray_num = 2; //default=4,设置为2的效果要好,手指拖动速率高,
   
    #region unity Message

    void OnPress(bool down)
    {
         JudgeShwoBuildingName = false;
        // Only a release hides the names; showing them is left to OnDrag.
        if (down == false)
        {
            ShowOrHideBuildingText(down);
        }

        // Second half of a lock: the previous press disabled dragging, so this call re-enables
        // UIDragMove, flips _IsPress back to false and returns without raycasting.
        if (!isCanDrag)
        {
            isCanDrag = !isCanDrag;
            this.GetComponent<UIDragMove>().enabled = isCanDrag;
            _IsPress = !_IsPress;
            return;
        }
        // Outside the guide, any press closes the quest pointer.
        if(!UIGuideMgr.gettype())
        { AjustQuest.Instance.CloseQuestFinger(); }
        Ray ray = CityCamera.ScreenPointToRay(Input.mousePosition);
        int layer = EventLayer.value;
        RaycastHit hit;
        bool isRaycast = Physics.Raycast(ray, out hit, 10000, layer);

        if (isRaycast && hit.collider != null)
        {
            GameObject selObj = hit.collider.gameObject;
            if (selObj == null)
            {
                return;
            }

            // First layout: the collider sits under the label object, which sits under the
            // building.
            CityBuildingText bt = selObj.transform.parent.GetComponent<CityBuildingText>();
            CityBuildingMgr bmg = selObj.transform.parent.parent.GetComponent<CityBuildingMgr>();

            if (bt != null)
            {
                if (bmg != null)
                {
                    // Only types 10, 11 and 12 react to a press, and only while their state button
                    // is active.
                    if (bmg.Type == 10 || bmg.Type == 11 || bmg.Type == 12)
                    {
                        if (!bt.BuildingStateBtn.activeSelf)
                        {
                            return;
                        }

                        UIButtonMessage msg = selObj.GetComponent<UIButtonMessage>();
                        if (msg != null)
                        {
                            msg.OnPress(true);
                        }

                        // Starting from the unlocked state, this disables dragging, sets _IsPress
                        // so Update follows the finger, and marks the coming click as already
                        // handled.
                        isCanDrag = !isCanDrag;
                        this.GetComponent<UIDragMove>().enabled = isCanDrag;
                        _IsPress = !_IsPress;
                        isCanClick = false;
                    }
                }
            }
            else
            {
                // Second layout: the collider is a direct child of the building, and the label is
                // searched for among the parent's children.
                bt = selObj.transform.parent.GetComponentInChildren<CityBuildingText>();
                bmg = selObj.transform.parent.GetComponent<CityBuildingMgr>();
                // Here the state button fires on press down itself rather than through
                // UIButtonMessage, and dragging is not locked.
                if (bmg != null && down)
                {
                    if (bmg.Type == 10 || bmg.Type == 11 || bmg.Type == 12)
                    {
                        if (bt == null || !bt.BuildingStateBtn.activeSelf)
                        {
                            return;
                        }
                        bt.OnClickStateBtn();
                        isCanClick = false;
                    }
                }
            }
        }
    }

    void OnDrag()
    {
        ShowOrHideBuildingText(true);
    }

    /// <summary>
    /// Once the flag is set, later calls in the same press return at once. One drag therefore
    /// updates every building in CityMainManager's list a single time, skipping null entries.
    /// </summary>
    void ShowOrHideBuildingText(bool isvisable) {
        if (JudgeShwoBuildingName) { return;}
        JudgeShwoBuildingName = true;
        for (int i = 0; i < CityMainManager.Instance.BuildingList.Count; i++)
        {
            CityBuildingMgr bm = CityMainManager.Instance.BuildingList[i]; 
            if (bm != null)
                bm.ShowOrHideName(isvisable);
        }    
    }
    void Update()
    {
        if (!_IsPress)
        {
            return;
        }

        ray_js++;//这段代码主要是解决手指拖动速度过快检测不到碰撞物体问题
        // With ray_num 2, ray_js counts 1 (skip) and then 2 (cast and reset), so a ray is cast
        // every second frame.
        if (ray_js < ray_num)
        {
            return;
        }
        ray_js = 0;
        Ray ray = CityCamera.ScreenPointToRay(Input.mousePosition);
        int layer = EventLayer.value;
        RaycastHit hit;
        bool isRaycast = Physics.Raycast(ray, out hit, 10000, layer);

        if (isRaycast && hit.collider != null)
        {
            GameObject selObj = hit.collider.gameObject;
            if (selObj == null)
            {
                return;
            }

            CityBuildingText bt = selObj.transform.parent.GetComponent<CityBuildingText>();
            CityBuildingMgr bmg = selObj.transform.parent.parent.GetComponent<CityBuildingMgr>();

            // Uses the same layout and type filter as OnPress, but the press is resent each time
            // the ray lands on the button.
            if (bt != null && bmg != null)
            {
                if (bmg.Type == 10 || bmg.Type == 11 || bmg.Type == 12)
                {
                    UIButtonMessage msg = selObj.GetComponent<UIButtonMessage>();
                    if (msg != null)
                    {
                        msg.OnPress(true);
                    }
                }
            }
        }

    }

    void OnClick()
    {
        if (!UIGuideMgr.gettype())
        { AjustQuest.Instance.CloseQuestFinger(); }
        Ray ray = CityCamera.ScreenPointToRay(Input.mousePosition);
        int layer = EventLayer.value;

        RaycastHit hit;
        bool isRaycast = Physics.Raycast(ray, out hit, 10000, layer);

        if (isRaycast && hit.collider != null)
        {
            GameObject selObj = hit.collider.gameObject;
            if (selObj == null)
            {
                return;
            }

            // The manager is looked for on the parent first and then on the grandparent, which
            // covers both layouts used in OnPress.
            CityBuildingMgr bm = selObj.transform.parent.GetComponent<CityBuildingMgr>();
            CityBuildingText cbt = selObj.transform.parent.GetComponent<CityBuildingText>();
            if (bm == null)
            {
                bm = selObj.transform.parent.parent.GetComponent<CityBuildingMgr>();
            }
            if (bm != null)
            {
                if (bm.Type == 10 || bm.Type == 11 || bm.Type == 12)
                {
                    // A press already handled this building, so the flag is consumed and only this
                    // one click is skipped.
                    if (!isCanClick)
                    {
                        isCanClick = true;
                        return;
                    }
                    CityBuildingText bt = selObj.transform.parent.GetComponentInChildren<CityBuildingText>();
                    if (bt != null && bt.BuildingStateBtn.activeSelf)
                    {
                        bt.OnClickStateBtn();
                    }
                }
            }
            // Objects under a label pass the click to their UIButtonMessage; otherwise only
            // objects carrying CityOutControl do.
            if (cbt != null)
            {
                    UIButtonMessage msg = selObj.GetComponent<UIButtonMessage>();
                    if (msg != null)
                    {
                        msg.OnClick();
                    }
            }
            else {
                CityOutControl cc = selObj.transform.GetComponent<CityOutControl>();
                if (cc != null)
                {
                    UIButtonMessage msg = selObj.GetComponent<UIButtonMessage>();
                    if (msg != null)
                    {
                        msg.OnClick();
                    }
                }
            }
            
            // Re-read from the parent only, so objects reached through the grandparent stop here;
            // CityMainBackgroupMgr then decides by building id whether the generic handlers below
            // run.
            bm = selObj.transform.parent.GetComponent<CityBuildingMgr>();
            if (bm == null)
            {
                return;
            }
            if (!CityMainBackgroupMgr.Instance.JudgeOnclickBuilding(bm.BuildingInfo.id))
            {
                return;
            }
            
            //触发一般性Button
            UIButtonMessage btm = selObj.GetComponent<UIButtonMessage>();
            if (btm != null)
            {
                btm.OnClick();
            }

            //触发一般性事件
            UIEventProcess uiep = selObj.GetComponent<UIEventProcess>();
            if (uiep != null)
            {
                uiep.OnClick();
            }

        }
    }
    #endregion
}
