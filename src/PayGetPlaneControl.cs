/*
 * Represents a plane reward entry. InitPlane records the plane id, SetIsActive dims or restores
 * its icon, name, star sprites and frame, and a click on the icon opens the plane info window for
 * that id. InitPlane has to run before the click, because the click builds its request from the
 * stored id.
 */
using UnityEngine;
using Pay;

public class PayGetPlaneControl : MonoBehaviour
{
    public UITexture PlaneIcon;
    public UILabel PlaneName;
    public UISprite PlaneQuaSpr;
    public UISprite Bg;
    public UISprite BgLine1;
    public UISprite BgLine2;
    public GameObject PlaneStarLv;

    private int curPlaneId;
    private string nameStr;
    private string desStr;

    /// <summary>
    /// Caches the id together with its item name and description, looked up from item data.
    /// </summary>
    public void InitPlane(int planeId)
    {
        curPlaneId = planeId;
        nameStr = ExlField_Item.GetItemName(planeId);
        desStr = ExlField_Item.GetItemDes(planeId);
    }
    /// <summary>
    /// Each child of PlaneStarLv that has a UISprite is recolored, and children without one are
    /// skipped; the other widgets are null-checked one by one.
    /// </summary>
    public void SetIsActive(bool active,int qua = 0)
    {
        if (!active)
        {
            if (PlaneStarLv != null)
            {
                for (int i = 0; i < PlaneStarLv.transform.childCount; i++)
                {
                    UISprite sprCom = PlaneStarLv.transform.GetChild(i).GetComponent<UISprite>();
                    if (sprCom != null)
                    {
                        sprCom.color = new Color(0f, 0f, 0f);
                    }
                }
            }
            if (PlaneIcon != null)
            {
                PlaneIcon.color = new Color(0f, 0f, 0f);
            }
            if (PlaneName != null)
            {
                PlaneName.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
            if (Bg != null)
            {
                Bg.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
            if (BgLine1 != null)
            {
                BgLine1.color = new Color(0f, 0f, 0f);
            }

            if (BgLine2 != null)
            {
                BgLine2.color = new Color(0f, 0f, 0f);
            }

            if (PlaneQuaSpr != null)
            {
                PlaneQuaSpr.color = new Color(0.5647059f, 0.5647059f, 0.5647059f);
            }
        }
        else
        {
            if (PlaneStarLv != null)
            {
                for (int i = 0; i < PlaneStarLv.transform.childCount; i++)
                {
                    UISprite sprCom = PlaneStarLv.transform.GetChild(i).GetComponent<UISprite>();
                    if (sprCom != null)
                    {
                        sprCom.color = new Color(1f, 1f, 1f);
                    }
                }
            }
            if (PlaneIcon != null)
            {
                PlaneIcon.color = new Color(1f, 1f, 1f);
            }
            if (PlaneName != null)
            {
                PlaneName.color = new Color(1f, 1f, 1f);
            }
            if (Bg != null)
            {
                Bg.color = new Color(0.6117647f, 0f, 0.1137255f);
            }
            if (BgLine1 != null)
            {
                BgLine1.color = new Color(1f, 0.2862745f, 0.509804f);
            }

            if (BgLine2 != null)
            {
                BgLine2.color = new Color(1f, 0.2862745f, 0.509804f);
            }
        }
    }

    /// <summary>
    /// Builds a level-1 item whose item_id and plane_id are both the stored id, then passes it with
    /// that plane's table row to the info window.
    /// </summary>
    private void OnClickIcon()
    {
        ComponentBase tempPanel = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Factory/AirInfoUI",false);
        // The direct cast throws InvalidCastException if the opened window is not an AirInfoUI.
        AirInfoUI tempAirUI = (AirInfoUI)tempPanel;
        net_pb.PBItem tempItem = new net_pb.PBItem();
        net_pb.PBPlaneInfo tempPlane = new net_pb.PBPlaneInfo();
        tempPlane.level = 1;
        tempPlane.plane_id = curPlaneId;
        tempItem.item_id = curPlaneId;
        tempItem.plane = tempPlane;
        ExlRow tempAirRow = ExlDataMgr.AirPlane.GetRowById(curPlaneId);
		tempAirUI.InitAirInfoState(tempItem, tempAirRow, 0, false);

        tempAirUI.SetInfoShow();
        // Called after SetInfoShow, so the guide is hidden once the info window is showing.
        WorldUIMain.Instance.HideWeakGuide();

    }

}
