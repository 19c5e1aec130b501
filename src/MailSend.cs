/*
 * Drives the compose-mail panel. The draft recipient, subject and body live on Game.MailMgr: they
 * are restored into the inputs on enable and written back by AddresseeChangeName, SubChange and
 * DescChange. ClickMailSendBtn sends those stored values, not the input fields directly. On the
 * server's success event the recipient is added to the contact list, the drafts are cleared and
 * the panel closes. Update enforces a weighted length limit on the body every frame.
 */
using System;
using UnityEngine;

public class MailSend : ComponentBase
{
    public UIInput AddresseeName;

    public UIInput SubLab;

    public UIInput DecLab;

    public UILabel LengthNumLab;

    public GameObject LinkManParent;

    private MailSendType SendType;

    private GameObject prefab;

    private GameObject MailLinkManObj;

    /// <summary>
    /// Stays at 300 until Start replaces it from a config argument. int.Parse throws if that
    /// argument is not an integer.
    /// </summary>
    private int maxTextLength = 300;

    private void OnEnable()
    {
        if (prefab == null)
        {
            prefab = (GameObject)GameAssetCache.LoadPrefab("Prefabs/Mail/MailLinkMan");
        }
        // Subscribed here and removed in OnDisable, so a send success is only handled while the
        // panel is active.
        Singleton<Game>.Instance.MailSend += S2CMailSendSuccess;
        if (Game.MailMgr.MailSendName != string.Empty)
        {
            AddresseeName.value = Game.MailMgr.MailSendName;
        }
        if (Game.MailMgr.MailSendSub != string.Empty)
        {
            SubLab.value = Game.MailMgr.MailSendSub;
        }
        if (Game.MailMgr.MailSendDesc != string.Empty)
        {
            DecLab.value = Game.MailMgr.MailSendDesc;
        }
        // InputChanged runs after every change to any of the three inputs.
        EventDelegate.Add(AddresseeName.onChange, InputChanged);
        EventDelegate.Add(SubLab.onChange, InputChanged);
        EventDelegate.Add(DecLab.onChange, InputChanged);
    }

    private void InputChanged()
    {
        // Newlines are stripped from all three fields whenever any one changes, which keeps every
        // field on a single line.
        AddresseeName.value = AddresseeName.value.Replace("\n", string.Empty);
        SubLab.value = SubLab.value.Replace("\n", string.Empty);
        DecLab.value = DecLab.value.Replace("\n", string.Empty);
    }

    private void OnDisable()
    {
        Singleton<Game>.Instance.MailSend -= S2CMailSendSuccess;
    }

    private void Start()
    {
        maxTextLength = int.Parse(ExlField_GameConfig.GetArg1(80));
    }

    private void Update()
    {
        int num = 0;
        char[] array = DecLab.value.ToCharArray();
        for (int i = 0; i < array.Length; i++)
        {
            // Characters with a code up to 255 count 1 and all others count 2. For example, two
            // Latin letters plus two characters above 255 give 2 + 4 = 6.
            num = ((Convert.ToInt32(array[i]) <= 255) ? (num + 1) : (num + 2));
        }
        if (num > maxTextLength)
        {
            // Only the last character is dropped per frame, so a long paste is trimmed one
            // character per frame over several frames. The counter label is not updated during
            // those frames.
            DecLab.value = DecLab.value.Substring(0, DecLab.value.Length - 1);
        }
        else
        {
            LengthNumLab.text = num + "/" + maxTextLength;
        }
    }

    private void S2CMailSendSuccess(net_pb.S2CMaillInfo ays)
    {
        // The recipient must be added before ClearMailSend empties MailSendName.
        Game.MailMgr.MailLinkMan.Add(Game.MailMgr.MailSendName);
        ClearMailSend();
        LittleLoading.Close();
        WorldUIMain.Instance.CloseLastUIPanel();
    }

    private void ClearMailSend()
    {
        Game.MailMgr.MailSendName = string.Empty;
        Game.MailMgr.MailSendSub = string.Empty;
        Game.MailMgr.MailSendDesc = string.Empty;
    }

    public void InitMailSend(MailSendType SType, string NameStr = "", string SubStr = "")
    {
        SendType = SType;
        // A given recipient replaces the field, removes any contact popup and clears the body. A
        // given subject becomes a reply with a "Re:" prefix and also clears the body.
        if (NameStr != string.Empty)
        {
            AddresseeName.value = NameStr;
            DestroyLink();
            DecLab.value = string.Empty;
        }
        if (SubStr != string.Empty)
        {
            SubLab.value = "Re:" + SubStr;
            DecLab.value = string.Empty;
        }
    }

    /// <summary>
    /// Sends the stored drafts. The loading indicator stays open until S2CMailSendSuccess closes
    /// it.
    /// </summary>
    private void ClickMailSendBtn()
    {
        LittleLoading.Open();
        GameSendMsg.MailSend(Game.MailMgr.MailSendName, Game.MailMgr.MailSendSub, Game.MailMgr.MailSendDesc);
    }

    private void ChangeName(string name)
    {
        AddresseeName.value = name;
    }

    private void DestroyLink()
    {
        UnityEngine.Object.DestroyImmediate(MailLinkManObj);
    }

    public void AddresseeChangeName()
    {
        Game.MailMgr.MailSendName = AddresseeName.value;
        // The contact popup is built once from the prefab under LinkManParent and then reused. It
        // is reinitialised with the current name on every change.
        if (MailLinkManObj == null)
        {
            GameObject gameObject = NGUITools.AddChild(LinkManParent, prefab);
            gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            MailLinkManObj = gameObject;
        }
        MailLinkManObj.GetComponent<MailLinkMan>().InitMailLinkMan(base.gameObject, AddresseeName.value);
    }

    public void SubChange()
    {
        Game.MailMgr.MailSendSub = SubLab.value;
    }

    public void DescChange()
    {
        Game.MailMgr.MailSendDesc = DecLab.value;
    }

    public void CloseMailSend()
    {
        // Any non-empty field asks for confirmation first. Confirming clears the drafts and closes
        // the panel. An empty form closes at once without touching the drafts.
        if (AddresseeName.value != string.Empty || SubLab.value != string.Empty || DecLab.value != string.Empty)
        {
            MessageCase messageCase = new MessageCase();
            GameObject gameObject = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("MyUI")).gameObject;
            if (gameObject != null)
            {
                messageCase.Show(ExlDataMgr.GetText(1442), gameObject, delegate
                {
                    ClearMailSend();
                    WorldUIMain.Instance.CloseLastUIPanel();
                });
            }
        }
        else
        {
            WorldUIMain.Instance.CloseLastUIPanel();
        }
    }
}
