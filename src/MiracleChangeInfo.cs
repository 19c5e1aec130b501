/*
 * Popup showing one title entry described by miracleSingInfo, which must be assigned before
 * InitInfo runs. InitInfo first hides both result decorations and Cancel, then fills the name,
 * icon and description. IsOpenName and the local role's title then decide whether the player line,
 * click collider and Cancel appear. Finally isOff shows exactly one decoration with its matching
 * colors. InitInfo registers onClicks with the Android back-button manager, and onClicks hides the
 * popup and pops that registration. SetHavePlayerClick and ChangeName act on the same entry
 * according to the local title.
 */
using UnityEngine;

public class MiracleChangeInfo : ComponentBase
{
		public MiracleChangeInfo miraclePopInfo;
		public MiracleSingInfo miracleSingInfo;
		public Collider UITiggerOnClick;

		public UITexture IconTx;
		public UILabel Laname;
		public	UILabel PlayerName;
		public	UILabel LaInfo;
		public	GameObject BtObj;
		public UIButton Cancel;
		public	GameObject SLzhuangshi;
		public GameObject Losezhuangshi;


	public void InitInfo()
	{
		
		if (SLzhuangshi.activeSelf)
		{
			SLzhuangshi.SetActive(false);
		}
		
		if (Losezhuangshi.activeSelf)
		{
			Losezhuangshi.SetActive(false);
		}
		
		if (Cancel!=null)
		if (Cancel.gameObject.activeSelf)
		{
			Cancel.gameObject.SetActive(false);
		}
		
		Laname.text = miracleSingInfo.titleName;
		IconTx.mainTexture = GameAssetCache.LoadTexture(miracleSingInfo.Res,true,true,true,true,true);
		GameDebug.Log("=== MiracleChangeInfo .miracleSingInfo.UploadRes====" + miracleSingInfo.UploadRes, "MyDebug=");
		// The bundled icon is assigned first, then SetImage receives both the bundled path and
		// UploadRes for the same texture.
		Game.HeadImageDownAndLoadMgr.SetImage(IconTx, miracleSingInfo.Res, miracleSingInfo.UploadRes);
		LaInfo.text  = miracleSingInfo.titleInfo;
		if (miracleSingInfo.IsOpenName)
		{
			if (UITiggerOnClick != null)
			{
				// Title 1 can always click the entry. Other roles can click it only when it
				// belongs to someone else; otherwise the collider keeps its prior enabled state.
				if (Singleton<Game>.Instance.ClientRoleInfo.title == 1)
				{
					UITiggerOnClick.enabled = true;
				}
				else
				{
					if (miracleSingInfo.roleId!=Singleton<Game>.Instance.ClientRoleInfo.role_id)
					UITiggerOnClick.enabled = true;
				}
			}
			
			// Title 1 sees Cancel on every title except title 1 itself. Cancel may be absent on
			// some prefabs.
			if (Singleton<Game>.Instance.ClientRoleInfo.title == 1 && miracleSingInfo.titleId!=1)
			{
				if ((Cancel!=null)&&!Cancel.gameObject.activeSelf)
				{
					Cancel.gameObject.SetActive(true);
				}
			}
			else
			{
				if ((Cancel!=null)&&Cancel.gameObject.activeSelf)
				{
					Cancel.gameObject.SetActive(false);
				}
			}
			
			if (!PlayerName.gameObject.activeSelf)
			{
				PlayerName.gameObject.SetActive(true);
			}
			PlayerName.text = miracleSingInfo.playerName;
		}
		else
		{
			if (UITiggerOnClick != null)
			{
				UITiggerOnClick.enabled = false; 
			}
			
			if (PlayerName.gameObject.activeSelf)
			{
				PlayerName.gameObject.SetActive(false);
			}
		}
		
		
		
		// Both decorations were hidden above, so exactly one is visible after this block.
		if (miracleSingInfo.isOff)
		{
			if (!SLzhuangshi.activeSelf)
			{
				SLzhuangshi.SetActive(true);
			}
			
			LaInfo.color = MiracleMgr.greenColor;
			Laname.color = MiracleMgr.chengseColor;
		}
		else
		{
			if (!Losezhuangshi.activeSelf)
			{
				Losezhuangshi.SetActive(true);
			}
			
			LaInfo.color = MiracleMgr.redColor;
			Laname.color = MiracleMgr.whiteColor;
		}

		if (Game.AndroidBackBtnMgr != null)
		{
			// Pressing back runs onClicks, which hides the popup and pops this registration.
			Game.AndroidBackBtnMgr.PushUI(this, () =>
			{
				onClicks(null);
				});
		}
	}

		public void SetHavePlayerClick()
		{
		
			// When title 1 clicks the king's own entry, the popup closes, IsAllianceToAttr is
			// cleared and a sound plays. Any other entry opens that role's profile. Other roles
			// open the profile only for entries that are not their own, and a click on their own
			// entry does nothing.
			if (Singleton<Game>.Instance.ClientRoleInfo.title == 1)
			{
				if (Game.MiracleMgr.MiracleKingInfo.MiracleKingInfo.roleId == Singleton<Game>.Instance.ClientRoleInfo.role_id  &&miracleSingInfo.titleId == Singleton<Game>.Instance.ClientRoleInfo.title) 
				{
					onClicks(null);
					Singleton<Game>.Instance.IsAllianceToAttr = false;

					AudioClip clip = GameAssetCache.LoadAudioClip("Musics/gnmusic/fsmail", false, true, true, true);
					BackSoundMgr.Instance.SoundRes.PlayOneShot(clip);
				}
				else
				{
					WorldUIMain.Instance.OnProfile(miracleSingInfo.roleId);
					onClicks(null);
				}
			}
			else if (miracleSingInfo.roleId != Singleton<Game>.Instance.ClientRoleInfo.role_id)
			{
				WorldUIMain.Instance.OnProfile(miracleSingInfo.roleId);
				onClicks(null);
			}
		}

	public void ChangeName()
	{
		
		// Only title 1 can open the rename dialog.
		if (Singleton<Game>.Instance.ClientRoleInfo.title == 1)
		{
			MiracleNameUI.Single.changerName(miracleSingInfo);
		}
	}


		public void onClicks(object obj)
		{
			gameObject.SetActive(false);

		if (Game.AndroidBackBtnMgr != null)
		{
			Game.AndroidBackBtnMgr.PopUI();
		}
		}

}
