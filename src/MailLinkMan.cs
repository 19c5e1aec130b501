using UnityEngine;

/// <summary>
/// The contacts picker of the compose panel: lists the names mailed before (MailMgr.MailLinkMan)
/// that contain the text typed; a click on one hands it to the panel (its ChangeName message).
/// </summary>
public class MailLinkMan : MonoBehaviour
{
    public UIGrid NameGrid;

    /// <summary>
    /// One row of the list, copied for each name: a label, clicked to choose the name.
    /// </summary>
    public UILabel NameItem;

    private GameObject _target;

    public void InitMailLinkMan(GameObject target, string text)
    {
        _target = target;
        NameItem.gameObject.SetActive(false);
        for (int i = NameGrid.transform.childCount - 1; i >= 0; i--)
        {
            GameObject child = NameGrid.transform.GetChild(i).gameObject;
            if (child != NameItem.gameObject)
            {
                Destroy(child);
            }
        }
        foreach (string name in Game.MailMgr.MailLinkMan)
        {
            if (string.IsNullOrEmpty(name) || (text != string.Empty && !name.Contains(text)))
            {
                continue;
            }
            GameObject row = NGUITools.AddChild(NameGrid.gameObject, NameItem.gameObject);
            row.SetActive(true);
            row.name = name;
            row.GetComponent<UILabel>().text = name;
            UIEventListener.Get(row).onClick = ClickName;
        }
        NameGrid.Reposition();
    }

    private void ClickName(GameObject row)
    {
        if (_target != null)
        {
            _target.SendMessage("ChangeName", row.GetComponent<UILabel>().text);
        }
        gameObject.SetActive(false);
    }
}
