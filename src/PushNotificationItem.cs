/*
 * Shows one push-notification category with a two-position switch and sends the player's toggle to
 * the server. InitPushData maps the row's push group to a PushType ID and fills the labels.
 * InitBtnState reads the state from RoleData and places the switch flag. It also runs on every
 * RoleDataUpdateTo while the item is enabled, so a toggle sent by OnClickChange appears only after
 * RoleData changes.
 */
using UnityEngine;

public class PushNotificationItem : MonoBehaviour
{

	public UILabel TitleLabel;
	public UILabel DescriptionLabel;
	public GameObject StateFlag;
	public UISprite StateBgSpr;


	private int pushTypeId;
	private int pushState;				//0 不接受推送 1 未设置需副作用 2接受推送  
	/// <summary>
	/// Starts at -1 so the first InitBtnState always redraws, unless RoleData itself holds -1.
	/// </summary>
	private int oldPushState = -1;		//记录上次状态

	/// <summary>
	/// The first drawn state snaps the flag into place; later changes animate it.
	/// </summary>
	private bool isFirst = true;

	void Start ()
	{
	}

	void OnEnable()
	{
        Singleton<Game>.Instance.RoleDataUpdateTo += InitBtnState;
	}

	void OnDisable()
	{
        Singleton<Game>.Instance.RoleDataUpdateTo -= InitBtnState;
	}

	public void InitPushData(ExlRow line)
	{

        if (line != null)
		{
			// Groups 201 to 207 map to push types. Any other group leaves pushTypeId unchanged,
			// which is 0 on a new item.
			switch(int.Parse (line.GetRowField (ExlField_PushType.PushGroup).ToString ()))
			{
			case 201:
				pushTypeId = (int)PushType.MINING;
				break;
			case 202:
				pushTypeId = (int)PushType.BUILD_SHIP;
				break;
			case 203:
				pushTypeId = (int)PushType.STUDY;
				break;
			case 204:
				pushTypeId = (int)PushType.BUILD_DEFENSE;
				break;

			case 205:
				pushTypeId = (int)PushType.BUILD_STRUCTURES;
				break;
			case 206:
				pushTypeId = (int)PushType.CALL_SHIP;
				break;
			case 207:
				pushTypeId = (int)PushType.ENERGY_RECOVERY;
				break;
			}
			TitleLabel.text = ExlDataMgr.GetTranslation(line.GetRowField (ExlField_PushType.GroupName).ToString ());
			DescriptionLabel.text = ExlDataMgr.GetTranslation(line.GetRowField (ExlField_PushType.GroupTip).ToString ());
		}
		InitBtnState ();
	}

	void InitBtnState(){
        LittleLoading.Close();
		// A type missing from RoleData counts as not set. States other than the two handled below
		// only update oldPushState and leave the switch unchanged.
		pushState = (int)(PushNotificationState.STATE_PUSH_NOT_SET);

		if (Singleton<Game>.Instance.RoleData.ContainsKey (pushTypeId)) {
			pushState = (int)Singleton<Game>.Instance.RoleData[pushTypeId];
		}
		
		if (oldPushState == pushState)
		{
			return;
		}
		
		oldPushState = pushState;
		
		if(pushState == (int)(PushNotificationState.STATE_NO_NEED_PUSH) )
		{
            if (isFirst){
                StateFlag.transform.localPosition = new Vector3(-30, 0, 0);
                isFirst = false;
            }else{
                // Slides the flag from x 35 to x -30 over 0.1 seconds; the not-set branch runs the
                // same slide in reverse.
                TweenPosition tp = TweenPosition.Begin(StateFlag, 0.1f, Vector3.zero);
                tp.from = new Vector3(35, 0, 0);
                tp.to = new Vector3(-30, 0, 0);
                tp.style = UITweener.Style.Once;
            }
			
			StateBgSpr.spriteName = "LM-zhaomukaiguan_huidi";
		}
		else if(pushState == (int)(PushNotificationState.STATE_PUSH_NOT_SET))
		{
            if (isFirst) {
                StateFlag.transform.localPosition = new Vector3(35, 0, 0);
                isFirst = false;
            }else{
                TweenPosition tp = TweenPosition.Begin(StateFlag, 0.1f, Vector3.zero);
                tp.from = new Vector3(-30, 0, 0);
                tp.to = new Vector3(35, 0, 0);
                tp.style = UITweener.Style.Once;
            }
			StateBgSpr.spriteName = "LM-zhaomukaiguan_lvdi";
		}
	}

	/// <summary>
	/// Requests the opposite of the shown state. The loading indicator opened here is closed by the
	/// next InitBtnState.
	/// </summary>
	public void OnClickChange(){
        LittleLoading.Open(10f);
		if (pushState == (int)(PushNotificationState.STATE_NO_NEED_PUSH))
		{
            GameSendMsg.C2SPushNotification(pushTypeId,(int)PushNotificationState.STATE_PUSH_NOT_SET);
		}else if(pushState == (int)(PushNotificationState.STATE_PUSH_NOT_SET))
		{
            GameSendMsg.C2SPushNotification(pushTypeId, (int)PushNotificationState.STATE_NO_NEED_PUSH);
		}
	}
}
