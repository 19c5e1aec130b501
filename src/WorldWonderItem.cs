/*
 * One title row in the wonder list. InitTitlePanelList fills the name, description and icon from
 * the Title table and hides the anchor. InitTitleChange adds the holder to the name and turns on
 * clicking. OnClick opens the holder's profile.
 */
using UnityEngine;

public class WorldWonderItem : MonoBehaviour {

	public int TitleId;
	public UISprite BgSprite;
	public UISprite AnchorSprite;
	public UITexture Icon;
	public UILabel Role;
	public UILabel Name;
	public UILabel Des;

	private long UserId;
	private long RoleId;
	private bool bol = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public  void InitTitlePanelList(int titleId)
	{
		TitleId = titleId;
		AnchorSprite.gameObject.SetActive (false);
		Name.text = ExlField_Title.GetTitleName (titleId);
		Des.text = ExlField_Title.GetTitleInfo (titleId);
		string path = ExlField_Title.GetRes (titleId);
		Icon.mainTexture = GameAssetCache.LoadTexture(path,true,true,true,true,true);
	}

	public void InitTitleChange(net_pb.PBTitle info)
	{
		UserId = info.userId;
		RoleId = info.roleId;
		bol = true;
		string name = ExlField_Title.GetTitleName (info.title);
		// A roleId above zero means the title has a holder. Example: title name T, tag "AB" and
		// role "R" give "T([AB]R)".
		if (info.roleId > 0)
		{
			if(!string.IsNullOrEmpty(info.allianceTag))
			{
				name +="([" + info.allianceTag + "]" + info.roleName +")";
			}
			else
			{
				name +="(" + info.roleName +")";
			}
			AnchorSprite.gameObject.SetActive(true);
		}
		else
		{
			AnchorSprite.gameObject.SetActive(false);
			// With no holder, clicking stays off and the name stays plain.
			bol = false;
		}
		Name.text = name;
	}

	void OnClick()
	{
		// bol stays false until an InitTitleChange call with a holder.
		if (bol) {
			WorldUIMain.Instance.OnProfile (RoleId, UserId,null);
		} 
	}
}
