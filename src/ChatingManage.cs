/*
 * Shows one shared copy menu for chat rows and mail text. Init stores a chat message with type 0,
 * and InitMail stores a description with type 1, in static fields. On first use the prefab is
 * loaded and added under the fourth ancestor of the given parent; later calls reparent and
 * reactivate that same instance. ClickCopy copies the content for the stored type to the clipboard
 * and hides the menu.
 */
using UnityEngine;

public class ChatingManage : ComponentBase
{
    private static net_pb.PBChatMessage message ;
    private static ChatingManage Manage;
	private static int openType = -1;
	private static string DesStr;

    public static void Init(net_pb.PBChatMessage info,GameObject parent,int type=0)
    {
		openType = type;
        message = info;

        if (Manage != null)
        {
            Manage.gameObject.SetActive(true);
            Manage.gameObject.transform.parent = parent.transform;
            Manage.gameObject.transform.position = parent.transform.position;
        }
        else
        {
            GameObject PrefabMenu = GameAssetCache.LoadPrefab("Prefabs/Chat/ChatingManage", false, true) as GameObject;
            GameObject Menu = NGUITools.AddChild(parent.transform.parent.parent.parent.parent.gameObject, PrefabMenu);
            Menu.transform.position = parent.transform.position;
            Manage = Menu.GetComponent<ChatingManage>();
        }
    }

	public static void InitMail(string des,GameObject parent,int type=1)
	{
		DesStr = des;
		openType = type;
		if (Manage != null)
		{
			Manage.gameObject.SetActive(true);
			Manage.gameObject.transform.parent = parent.transform;
			Manage.gameObject.transform.position = parent.transform.position;
		}
		else
		{
			GameObject PrefabMenu = GameAssetCache.LoadPrefab("Prefabs/Chat/ChatingManage", false, true) as GameObject;
			GameObject Menu = NGUITools.AddChild(parent.transform.parent.parent.parent.parent.gameObject, PrefabMenu);
			Menu.transform.position = parent.transform.position;
			Manage = Menu.GetComponent<ChatingManage>();
		}
	}
    private void OnDisable()
    {
        ClickClose();
    }
    public void ClickCopy()
    {
		// Type 0 copies the chat content and type 1 the mail description; any other type copies
		// nothing but still closes.
		if (openType ==0)
		{
			CopyText(message.content);
		}
		else if (openType ==1)
		{
			CopyText(DesStr);
		}
        ClickClose();
    }

    public void ClickClose()
    {

        if (Manage != null)
        {
            Manage.gameObject.SetActive(false);
        }

    }

    private void CopyText(string des)
    {
        CommonClipboard.CopyToClipboard(des);
    }
}
