/*
 * Drives one row of a mail list: InitMailList fills the labels, icon and time from a server mail
 * record, picking the subtitle format by branch_type and, for battle mails, summing troop losses
 * from the attached fight data. The read state and reward flag are kept in fields and drawn by
 * MailInitStart, which toggles the unread and gift markers. Awake subscribes the row to the game's
 * reward-success event and OnDestroy removes it; on that event the row re-reads its own mail from
 * the mail manager's group list. The checkbox reports the row to the owning MailUI's delete list,
 * and a click stores the row index and sends an open request, so InitMailList must run before
 * either is used.
 */
using System.Collections.Generic;
using UnityEngine;
using net_pb;

/// <summary>
/// Every public widget field starts null and is dereferenced without checks, so all of them must be
/// assigned before InitMailList runs.
/// </summary>
public class MailList : MonoBehaviour
{
    /// <summary>
    /// Server id of the shown mail; it is matched against group entries in GetRewarSuc and sent
    /// with the open and delete requests.
    /// </summary>
    public long MailId;

    public UITexture MailHead = null;
    public UILabel LabName = null;
    public UILabel LabSub = null;
    public UILabel LabDec = null;
    public UILabel LabTime = null;
    public UILabel LabTime2 = null;
    public UISprite MailStateFlag = null;
    public UISprite MailGiftFlag = null;
    public UISprite SavedMaillBtnSpr = null;
    public UIToggle GouXuanToggle = null;

    MailUI _mailUI = null;

    /// <summary>
    /// Holds the mail time after InitMailList has multiplied it by 1000; it is read through
    /// CurTime.
    /// </summary>
    long time;

    int _mailState = 0;                                                 // 邮件状态 0-未读 1-已读 2-已领取

    bool _haveReward = false;                                           // 邮件附件是否已领取

    int MailMark = 0;                                                   // 标签临时存储

    int MailChildType = 0;                                              // 邮件小分类的Type 用于统一查询邮件标题和图标

    /// <summary>
    /// Row position passed in by the caller; it is copied into the mail manager when the row is
    /// clicked.
    /// </summary>
    int MailIndex = 0;

    int _curGroupId = 0;                                                // 当前邮件组ID

    long _curArgId = 0;                                                 // 当前邮件组的检索ID

    bool _isGouXuan = false;                                            // 是否有 勾选 此邮件

    int _mailGroupType = 0;

    public long CurTime  { get { return time; } }

    public int MailState {
        get {
            return _mailState;
        }

        set {
            _mailState = value;
        }
    }

    public bool HaveReward {
        get {
            return _haveReward;
        }

        set {
            _haveReward = value;
        }
    }

    public int CurGroupId {
        get {
            return _curGroupId;
        }

        set {
            _curGroupId = value;
        }
    }

    public long CurArgId  {
        get {
            return _curArgId;
        }

        set {
            _curArgId = value;
        }
    }

    public bool IsGouXuan  {
        get { return _isGouXuan; }
    }

    public int MailGroupType {
        get {
            return _mailGroupType;
        }
    }

    void Awake()
    {
        // The matching removal in OnDestroy stops a destroyed row from still receiving the event.
        Singleton<Game>.Instance.MailGetRewardSuc += GetRewarSuc;
    }

    void OnDestroy()
    {
        Singleton<Game>.Instance.MailGetRewardSuc -= GetRewarSuc;
    }

    /// <summary>
    /// Runs on every row whenever any reward claim succeeds; each row searches its own group for
    /// its MailId and re-applies that mail's state and reward flag, while a ticked checkbox is
    /// cleared even when the mail is not found.
    /// </summary>
    void GetRewarSuc()
    {
        // The group is looked up only when the manager reports the group id and arg pair as
        // present.
        if (Game.MailMgr.CheckGroupListContainKey(_curGroupId, _curArgId))
        {
            MailGroupKey key = Game.MailMgr.GetGroupKey(_curGroupId, _curArgId);
            for (int i = 0; i < Game.MailMgr.MailGroupList[key].GroupMail.mails.Count; i++)
            {
                if (Game.MailMgr.MailGroupList[key].GroupMail.mails[i].id == MailId)
                {
                    MailInitStart(Game.MailMgr.MailGroupList[key].GroupMail.mails[i].state, Game.MailMgr.MailGroupList[key].GroupMail.mails[i].have_reward);
                }
            }
        }

        //  只要领取了奖励 且 改邮件又是被勾选中的，则取消对该邮件的勾选状态
        if (_isGouXuan)
        {
            SetGouXuan(false);
        }
    }

    /// <summary>
    /// The markers follow only the unread case: state 0 shows the unread flag, and the gift flag
    /// mirrors havaReward; any other state hides both, so state 1 with an unclaimed reward shows no
    /// gift flag.
    /// </summary>
    public void MailInitStart(int State ,bool havaReward)
    {
        _mailState = State;
        _haveReward = havaReward;

        if (State == 0)
        {
            MailStateFlag.gameObject.SetActive(true);
            if (!havaReward)
            {
                MailGiftFlag.gameObject.SetActive(false);
            }
            else
            {
                MailGiftFlag.gameObject.SetActive(true);
            }
        }
        else
        {
            MailStateFlag.gameObject.SetActive(false);
            MailGiftFlag.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Order matters: identity fields first, then the checkbox reset, the subtitle by branch_type,
    /// the name and icon by group, and finally the state markers and time.
    /// </summary>
    public void InitMailList(S2CMaillInfo MailInfo, MailUI mailUI, int Index)
    {
        _mailUI = mailUI;
        MailIndex = Index;
        MailId = MailInfo.id;
        _curGroupId = MailInfo.group;
        _curArgId = MailInfo.arg;

        MailChildType = MailInfo.branch_type;

        OnClickMailUIOperate(true);

        // LabDec stays hidden unless one of the battle branches below turns it back on through a
        // loss calculator.
        LabDec.gameObject.SetActive(false);

        if (MailInfo.branch_type == 5)//采集成功邮件  属于战报  特殊处理
        {
            // The title is expected as two ';' parts: a value passed straight into the format and
            // a building type parsed as an int; with any other count LabSub keeps its previous
            // text.
            string[] strArry = MailInfo.title.Split(';');
            if (strArry.Length == 2)
            {
                LabSub.text = string.Format(ExlField_Mail.GetMailTitle(MailChildType), strArry[0], ExlField_WorldBuilding.GetBuildingNameByType(int.Parse(strArry[1])));
            }
        }
        else if (MailInfo.branch_type == 68 || MailInfo.branch_type == 69 || MailInfo.branch_type == 71 || MailInfo.branch_type == 72)
        {  // 金角大王的军队（聊天ID 所属势力译文(选国签&星盟译文)）在( X_Y 世界坐标)击杀(运输/返回/到达/发起进攻)了您的军队！
            // params[0] is parsed as an int faction id, so a non-numeric value makes int.Parse
            // throw.
            LabSub.text = string.Format(ExlField_Mail.GetMailTitle(MailInfo.branch_type), ExlField_PirateData.GetPirateFactionByID(int.Parse(MailInfo.@params[0])));

            if (MailInfo.accessory != null)
            {     //222失去X兵力,222杀死了Y 兵力
                calculateKillLost(MailInfo.accessory.fightMail);
            }
        }
        else if (MailInfo.branch_type == 11 || MailInfo.branch_type == 12 || MailInfo.branch_type == 66 || MailInfo.branch_type == 67 || MailInfo.branch_type == 110 || MailInfo.branch_type == 111
            || MailInfo.branch_type == 112 || MailInfo.branch_type == 113 || MailInfo.branch_type == 114 || MailInfo.branch_type == 115 || MailInfo.branch_type == 116 || MailInfo.branch_type == 117
            || MailInfo.branch_type == 120 || MailInfo.branch_type == 121 || MailInfo.branch_type == 128 || MailInfo.branch_type == 129)
        {
            //聊天ID 所属势力译文(选国签&星盟译文)  //击杀或攻击节点  
            string[] atackChatIDStr = MailInfo.@params[0].Split('@');
            // Both params hold '@'-separated groups of comma fields; the player's role id is
            // looked for in field 0 of each group, and the name shown is taken from the first
            // group of the other side.
            string[] atackInfo = MailInfo.@params[1].Split('@');

            string[] roleChatIDArry = atackChatIDStr[0].Split(',');
            string[] roleInfoArry = atackInfo[0].Split(',');

            // Stays empty if the role id matches on neither side, and the title is then formatted
            // with an empty name.
            string str = string.Empty;

            // Example with own role id 1001: params[0] = "1001,AB,Tom" and params[1] = "2002,,Joe"
            // match in this loop, roleInfoArry is ["2002","","Joe"], and since field 1 is empty
            // str becomes "Joe".
            for (int i = 0; i < atackChatIDStr.Length; i++)
            {
                string[] a = atackChatIDStr[i].Split(',');
                for (int j = 0; j < a.Length; j++)
                {
                    if (long.Parse(a[0]) == Singleton<Game>.Instance.ClientRoleInfo.role_id && roleInfoArry.Length == 3)
                    {
                        //自己是攻击者
                        str = string.IsNullOrEmpty(roleInfoArry[1]) ? roleInfoArry[2] : "(" + roleInfoArry[1] + ")" + roleInfoArry[2];
                    }
                }
            }

            // Mirror case: a match here takes the name from the first group of params[0], with a
            // non-empty field 1 put in parentheses before field 2.
            for (int i = 0; i < atackInfo.Length; i++)
            {
                string[] a = atackInfo[i].Split(',');
                for (int j = 0; j < a.Length; j++)
                {
                    if (long.Parse(a[0]) == Singleton<Game>.Instance.ClientRoleInfo.role_id && roleChatIDArry.Length == 3)
                    {
                        //自己是被攻击者
                        str = string.IsNullOrEmpty(roleChatIDArry[1]) ? roleChatIDArry[2] : "(" + roleChatIDArry[1] + ")" + roleChatIDArry[2];
                    }
                }
            }

            LabSub.text = string.Format(ExlField_Mail.GetMailTitle(MailInfo.branch_type), str);

            if (MailInfo.accessory != null)
            {     //222失去X兵力,222杀死了Y 兵力
                calculateKillLost(MailInfo.accessory.fightMail);
            }
        }
        else if (MailInfo.branch_type == 65)
        {//您攻击了21属下的（名字）(xx_yy世界坐标）
            LabSub.text = string.Format(ExlField_Mail.GetMailTitle(MailChildType), MailInfo.@params[0]);
        }
        else if (MailInfo.branch_type == 20 || MailInfo.branch_type == 127)
        {   //您向盟友（名字）发送了援助物资  您向盟友（46_roliu）发送了援助部队  
            // With one param the name is used alone; otherwise params[0] becomes a prefix in
            // parentheses, e.g. ["46","roliu"] gives "(46)roliu".
            string sth = MailInfo.@params.Count == 1 ? MailInfo.@params[0] : "(" + MailInfo.@params[0] + ")" + MailInfo.@params[1];
            LabSub.text = string.Format(ExlField_Mail.GetMailTitle(MailInfo.branch_type), sth);
        }
        else if (MailInfo.branch_type == 9998 || MailInfo.branch_type == 9999)
        {
            // The content is shown with an ellipsis appended, and no title lookup is made.
            LabSub.text = MailInfo.content + "...";
        }
        else if (MailInfo.branch_type == 105)
        {//攻击世界首领（%s）
            // The boss id falls back to "0" unless there are at least two params.
            string worldBossID = MailInfo.@params.Count > 1 ? MailInfo.@params[0] : "0";
            string worldBossName = ExlField_WorldBoss.GetWorldBossName(int.Parse(worldBossID));

            LabSub.text = string.Format(ExlField_Mail.GetMailTitle(MailInfo.branch_type), worldBossName);

            // The damage falls back to "0" unless a third param exists; it is passed on as a
            // string and never parsed.
            string bossLostHp = MailInfo.@params.Count > 2 ? MailInfo.@params[2] : "0";

            if (MailInfo.accessory != null)
            {     //222失去X兵力,杀死了 boss Y 血量
                calculateBossHpLost(bossLostHp, MailInfo.accessory.fightMail);
            }
        }
        else
        {
            // Every other branch type shows the configured title for MailChildType with no format
            // arguments.
            LabSub.text = ExlField_Mail.GetMailTitle(MailChildType);
        }

        // Groups 11 and 12 take their name and icon from the sender data; all other groups take
        // both from mail configuration.
        if (MailInfo.group == 11 || MailInfo.group == 12)
        {
            if (MailInfo.from_alliance == string.Empty)
            {
                // need_change replaces the sender's name with a fixed localized text.
                LabName.text = MailInfo.need_change ? ExlDataMgr.GetText(1453) : MailInfo.from;
            }
            else
            {
                LabName.text = "(" + MailInfo.from_alliance + ")" + (MailInfo.need_change ? ExlDataMgr.GetText(1453) : MailInfo.from);
            }

            string iconName = string.Empty;
            if (MailInfo.group == 11)//战报
            {
                // Group 11 loads from_avatar under HeadIcons, while group 12 below loads to_avatar
                // under AllianceIcon.
                iconName = "Textures/HeadIcons/" + MailInfo.from_avatar;
            }
            else //占位战报
            {
                iconName = "Textures/AllianceIcon/" + MailInfo.to_avatar;
            }

            MailHead.mainTexture = GameAssetCache.LoadTexture(iconName, true, true, true, true, true);
        }
        else
        {
            MailHead.mainTexture = GameAssetCache.LoadTexture(ExlField_Mail.GetMailIcon(MailInfo.branch_type), true, true, true, true, true);

            LabName.text = ExlField_Mail.GetMailTypeName(MailChildType);
        }

        // These fields are overwritten from the record before MailInitStart, which assigns the
        // state and reward fields again.
        MailMark = MailInfo.mark;
        _mailState = MailInfo.state;
        _haveReward = MailInfo.have_reward;

        MailInitStart(_mailState, _haveReward);

        // The 1000L literal makes the product a long, e.g. 90 becomes 90000; both labels format
        // this same value.
        time = MailInfo.time * 1000L;
        LabTime.text = Game.FormatTime(time, "HH:mm:ss");
        LabTime2.text = Game.FormatTime(time, "dd/MM/yy");
    }

    /// <summary>
    /// Example: leader losses of 10 and 5 plus one helper losing 20 give attackerLostNumber = 35.
    /// </summary>
    void calculateBossHpLost(string bossLostHp, S2CFightMail fightInfo)
    {
        //222失去X兵力,杀死了 boss Y 血量
        S2CTeam attacker = fightInfo.attacker;
        int isAttacker = fightInfo.attackOrdefen;
        int attackerLostNumber = 0;

        // Losses are summed only when attackOrdefen is 0. Otherwise the player's loss shows as 0
        // next to the boss damage.
        if (isAttacker == 0)
        {
            for (int j = 0; j < attacker.leader.lost.Count; j++)
            {
                attackerLostNumber += attacker.leader.lost[j].value;
            }

            for (int k = 0; k < attacker.helper.Count; k++)
            {
                for (int j = 0; j < attacker.helper[k].lost.Count; j++)
                {
                    attackerLostNumber += attacker.helper[k].lost[j].value;
                }
            }
        }

        LabDec.gameObject.SetActive(true);
        // The format gets the boss damage first and the player's losses second.
        LabDec.text = string.Format(ExlDataMgr.GetText(2000377), bossLostHp, attackerLostNumber);
    }

    /// <summary>
    /// attackOrdefen decides whose losses count as the player's: 0 counts the attacker team as the
    /// player and the defender as the enemy, and any other value swaps the two sums; e.g. attacker
    /// loses 30 and defender 50 with flag 1, giving attackerLostNumber = 50 and defensorLostNumber
    /// = 30.
    /// </summary>
    void calculateKillLost(S2CFightMail fightInfo)
    {
        //222失去X兵力,222杀死了Y 兵力
        S2CTeam attacker = fightInfo.attacker;
        S2CTeam defensor = fightInfo.defenser;
        int isAttacker = fightInfo.attackOrdefen;

        int attackerLostNumber = 0;
        int defensorLostNumber = 0;

        if (isAttacker == 0)
        {
            for (int j = 0; j < attacker.leader.lost.Count; j++)
            {
                attackerLostNumber += attacker.leader.lost[j].value;
            }

            for (int k = 0; k < attacker.helper.Count; k++)
            {
                for (int j = 0; j < attacker.helper[k].lost.Count; j++)
                {
                    attackerLostNumber += attacker.helper[k].lost[j].value;
                }
            }

            for (int j = 0; j < defensor.leader.lost.Count; j++)
            {
                defensorLostNumber += defensor.leader.lost[j].value;
            }

            for (int k = 0; k < defensor.helper.Count; k++)
            {
                for (int j = 0; j < defensor.helper[k].lost.Count; j++)
                {
                    defensorLostNumber += defensor.helper[k].lost[j].value;
                }
            }
        }
        else
        {
            for (int j = 0; j < attacker.leader.lost.Count; j++)
            {
                defensorLostNumber += attacker.leader.lost[j].value;
            }

            for (int k = 0; k < attacker.helper.Count; k++)
            {
                for (int j = 0; j < attacker.helper[k].lost.Count; j++)
                {
                    defensorLostNumber += attacker.helper[k].lost[j].value;
                }
            }

            for (int j = 0; j < defensor.leader.lost.Count; j++)
            {
                attackerLostNumber += defensor.leader.lost[j].value;
            }

            for (int k = 0; k < defensor.helper.Count; k++)
            {
                for (int j = 0; j < defensor.helper[k].lost.Count; j++)
                {
                    attackerLostNumber += defensor.helper[k].lost[j].value;
                }
            }
        }

        LabDec.gameObject.SetActive(true);
        // The first argument is the player's losses and the second the opponent's, matching the
        // swap above.
        LabDec.text = string.Format(ExlDataMgr.GetText(2000256), attackerLostNumber, defensorLostNumber);
    }

    /// <summary>
    /// Returns empty for a null or empty key; otherwise it translates the key and fills in zero,
    /// one or two args, and with three or more args no branch assigns newStr, so the result is
    /// empty.
    /// </summary>
    string GetSubTitleName(string oldStr, List<string> args)
    {
        string newStr = string.Empty;

        if (oldStr == string.Empty || oldStr == null)
        {
            return string.Empty;
        }

        if (args == null || args.Count == 0)
        {
            newStr = ExlDataMgr.GetTranslation(oldStr);
        }
        else if (args.Count == 1)
        {
            newStr = string.Format(ExlDataMgr.GetTranslation(oldStr),args[0]);
        }
        else if (args.Count == 2)
        {
            newStr = string.Format(ExlDataMgr.GetTranslation(oldStr), args[0],args[1]);
        }

        return newStr;
    }


    /// <summary>
    /// 点击Toggle选框时调用
    /// </summary>
    public void ToggleValueChange()
    {
        // Ticking adds this mail with its current state and reward flag to the MailUI delete list;
        // unticking removes it by id only.
        if (GouXuanToggle.value)
        {
            _isGouXuan = true;
            _mailUI.SetDeleteMailIdAddList(MailId,_mailState,_haveReward,true);
        }
        else
        {
            _isGouXuan = false;
            _mailUI.SetDeleteMailIdRemoveList(MailId);
        }
    }

    /// <summary>
    /// 点击邮件条目时调用
    /// </summary>
    void OnClick()
    {
        // The group-list flag is cleared and the row index stored on the manager before the open
        // request is sent.
        Game.MailMgr.IsOpenByGroupList = false;
        Game.MailMgr.MailIndex = MailIndex;
        // The loading indicator is opened with 10f just before MailOpen sends this row's id.
        LittleLoading.Open(10f);

        GameSendMsg.MailOpen(MailId);
    }

    public void OnClickMailUIOperate(bool isActive)
    {
        // The value is cleared before the visibility change, so a hidden toggle is also left
        // unticked.
        GouXuanToggle.value = false;
        GouXuanToggle.gameObject.SetActive(isActive);
    }

    public void SetGouXuan(bool isGouXuan)
    {
        // The field and the toggle value are set together; unlike ToggleValueChange, this does not
        // touch the MailUI delete list.
        _isGouXuan = isGouXuan;
        GouXuanToggle.value = isGouXuan;
    }
}
