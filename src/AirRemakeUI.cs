/*
 * Shows the rebuild window for a plane and sends the rebuild request. InitAirRemakeUI fills title,
 * quality state object and icon from the AirPlane row and remembers the item id that
 * ClickRemakeBtn sends; ClickRemakeBtn refuses while a forging queue runs or the plane info has an
 * operation, and closes the windows in every case.
 */
using UnityEngine;

public class AirRemakeUI : ComponentBase {
    public UILabel Title;
    public GameObject[] State;
    public UILabel[] attackLabel;

    public UITexture PlaneIcon;
    public UITexture Country;

    public UITexture[] materialIcon;
    public UILabel[] materialnum;
    
    public UISprite[] MaterialQualitySpr;
    public UISprite[] MaterialQualBack;
    public UILabel[] MaterialTag;

    public UILabel TimeLabel;
    public UIButton RemakeBtn;
    net_pb.PBItem AirItem;
    int PlaneItemID;
	int PlaneInfoID;
    ExlRow Ari_Row;
    ExlRow MaterialRaw;
    int TagIndex;
    
    Color Red = new Color(194f/255f, 14f/255f, 16f/255f);
    Color Green = new Color(61f/255f, 219f/255f, 41f/255f);

    bool IsOnAC;
    
    Color Blue = new Color(75/255f ,182/255f, 241/255f);
    
    ExlRow row;


    /// <summary>
    /// 初始化重造界面
    /// </summary>
    /// <param name="airItem">飞机信息，二进制网络类型</param>
    /// <param name="Ari_Row">飞机表行</param>
    public void InitAirRemakeUI(net_pb.PBItem airItem, ExlRow Ari_Row, bool IsOnAC)
    {
        this.IsOnAC = IsOnAC;
        // Without an item, the plane id comes from the row, and AirItem and PlaneItemID keep
        // whatever they held before.
        if (airItem!=null)
        {
        AirItem = airItem;
        PlaneItemID = airItem.item_id;
		PlaneInfoID = airItem.plane.plane_id;
        }
        else
        {
			PlaneInfoID = (int)Ari_Row.GetRowField(ExlField_AirPlane.PlaneID);
        }

        this.Ari_Row = Ari_Row;
        Title.text = ExlDataMgr.GetTranslation(Ari_Row.GetRowField(ExlField_AirPlane.PlaneName).ToString());
        // Quality 2 maps to State[0], 3 to State[1] and so on; indexes outside State are ignored,
        // and this method only switches entries on.
        int index = (int)Ari_Row.GetRowField(ExlField_AirPlane.PlaneQuality) - 2;
        
        if (index >= 0 && index < State.Length)
        State[index].SetActive(true);

        PlaneIcon.mainTexture = GameAssetCache.LoadTexture(Ari_Row.GetRowField(ExlField_AirPlane.Res).ToString(),true, true, true, true, true);
    }

   

    /// <summary>
    /// A value of "-1" leaves the label empty; otherwise each comma-separated BuffData id is mapped
    /// to a buff id and its name, each followed by a space.
    /// </summary>
    void SetBuffer(string nums, UILabel label)
    {
        label.text = string.Empty;
        if (nums != "-1")
        {
        string[] temp = nums.Split(',');
        
      
        for (int i = 0; i < temp.Length; i++)
        {
   
                label.text += ExlField_Buffers.GetBuffName(ExlField_BuffData.GetBuffIDById(int.Parse(temp[i]))) + " ";
       
        }
        
        }

    }
    public void CloseBtn()
    {
        WorldUIMain.Instance.CloseWindowsBase();
    }
    public void ClickRemakeBtn()
    {
        // On AC no request is sent, but the windows are still closed below.
        if (IsOnAC)
        {
            
        }
        else
        {
        net_pb.PBQueueTimeInfo queueInfo = Game.QueTimeMgr.GetQueueTimeInfo(QueueTimeType.QUEUE_FORGING);
        if (queueInfo != null)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-20009, false);
        }
        else if (Game.Instance.ClientRoleInfo.planeInfo.opt != (int)PlaneShowType.Null)
        {	
			//机场还有飞机执行任务或者治疗中。
			Singleton<MessageTotalMgr>.Instance.PushMessage(-19205, false);
        }
        else
        {
            GameSendMsg.C2SRemakePlane(PlaneItemID);
        }
        }
        CloseBtn();
        WorldUIMain.Instance.CloseUIWindow((int)WorldUIMain.WindowUIType.UIWindow2);
    }

   
}
