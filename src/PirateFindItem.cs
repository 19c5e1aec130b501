/*
 * Drives one slot of the wanted-pirate list. InitPirateFindItem either shows a lock with its
 * unlock level, or picks a pirate id, derives a level and rank from it, and shows a ship texture
 * or a cached animated model. The owning PirateFindUI calls InitPirateFindItem first and
 * RefreshUnit once a map unit is known. It also calls SetParent whenever its scroll view moves.
 * GoToPirate and EditPirateTarget act on what those calls leave behind: Locked, the stored unit,
 * the base level and the owning panel. Config parse failures are reported through PostErrer
 * instead of being thrown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PirateFindItem : ComponentBase
{

    public GameObject LockObj;//加锁UI
    public UILabel UnlockLV;//解锁等级
    public GameObject UnLockObj;//正常格子

    public UISprite Numspr;//数字贴图
    public UITexture PirateIcon;//海盗贴图

    public GameObject AnimationParent;//有动模型的父节点
    public UILabel Lv;//海盗等级
    public UILabel Title;//海盗名称名字
    public UILabel Dis;//海盗距离我们的距离

    public UITexture LockShipIcon;	// 国家海盗地图提示buig贴图
    [HideInInspector]
    public int Index;
    [HideInInspector]
    public int PirateFindId;//海盗类型
    [HideInInspector]
    public int FindPirateLevel;//海盗等级
    [HideInInspector]
    public int num;//海盗军衔
    [HideInInspector]
    public int count;//第一个寻找的类型

    GameObject ChildAnimation;
    /// <summary>
    /// Models already instantiated under AnimationParent, keyed by resource path, so
    /// re-initialising the slot reactivates a model instead of loading it again.
    /// </summary>
    Dictionary<string, GameObject> AnimationDic = new Dictionary<string, GameObject>();

    WorldUnit unit;
    int CVBaseLv;
    /// <summary>
    /// Base level needed to edit the target; 8 remains only when the config value fails to parse.
    /// </summary>
    int NeedCvBaceLv = 8;
    float y;
    int DisNum;
    /// <summary>
    /// Set by InitPirateFindItem; while true, GoToPirate and EditPirateTarget return at once.
    /// </summary>
    bool Locked;
    PirateFindUI FindUI;

    /// <summary>
    /// numcount is the slot position and becomes Index; the locked branch leaves the id fields from
    /// any earlier use and does not set FindUI.
    /// </summary>
    public void InitPirateFindItem(PirateFindUI findui, int numcount, bool locked = false)
    {
        if (LockShipIcon != null)
        {
            LockShipIcon.mainTexture = GameAssetCache.LoadTexture("Textures/WroldLand/ResLand/world_dzh_haidaojidi01", true, true, true, true, true);
        }
        try
        {
            // A parse failure leaves NeedCvBaceLv at its previous value, which EditPirateTarget
            // then checks against.
            NeedCvBaceLv = int.Parse(ExlField_GameConfig.GetArg1((int)GameConfigType.PirateWanted));//CV工厂底座等级
        }
        catch (Exception e)
        {
            PostErrer("GameConfigType.PirateWanted 43," + e.Message);
        }
        Locked = locked;
        if (Locked)
        {
            //加锁
            LockObj.SetActive(true);
            UnLockObj.SetActive(false);
            try
            {
                // The unlock level is looked up by slot position numcount.
                int unlockLv = ExlField_GameConfig.UnlockWantedPirateNeedLV(numcount);
                UnlockLV.text = string.Format(ExlDataMgr.GetText(2000323), unlockLv);
            }
            catch (Exception e)
            {
                PostErrer("UnlockWantedPirateNeedLV 53," + e.Message);
            }
        }
        else
        {
            //不加锁
            LockObj.SetActive(false);
            UnLockObj.SetActive(true);

            // PirateFindUI pools and reuses this item, so every id field is cleared before a new
            // pirate is chosen.
            count = 0;
            Index = 0;
            PirateFindId = 0;
            FindPirateLevel = 0;
            num = 0;

            FindUI = findui;
            Index = numcount;
            Numspr.gameObject.SetActive(false);
            CVBaseLv = Game.CityMgr.BuildLevel(BuildingType.CVBase);
            Dis.text = string.Empty;
            // Defaulting to CVBaseLv means a config parse failure makes the comparison below
            // false, so the random branch is taken.
            int NeedIndex = CVBaseLv;
            try
            {
                NeedIndex = int.Parse(ExlField_GameConfig.GetArg1((int)GameConfigType.PirateWanted));
            }
            catch (Exception e)
            {
                PostErrer("GameConfigType.PirateWanted 74," + e.Message);
            }
            if (CVBaseLv < NeedIndex)
            {
                // 默认海盗显示
                if (AjustQuest.Instance != null && numcount == 0)
                {
                    GameDebug.Log("取任务ID", "MyDebug=");
                    ExlRow line = ExlDataMgr.EmpireQuest.GetRowById(AjustQuest.Instance.RecommonedID);
                    if (line != null)
                    {
                        int EmpireQuestType = (int)line.GetRowField(ExlField_EmpireQuest.EmpireQuestType);
                        //帝国悬赏任务的话读一下给1020帝国任务海盗类型
                        if (EmpireQuestType == QuestType.QuestType_Territory_Build_1020)
                        {
                            PirateFindId = int.Parse(line.GetRowField(ExlField_EmpireQuest.Arg1).ToString());
                        }
                        //帝国小队任务的话读一下给1020帝国任务海盗类型
                        if (EmpireQuestType == QuestType.QuestType_Mission_Defeat_1026)
                        {
                            PirateFindId = int.Parse(line.GetRowField(ExlField_EmpireQuest.Arg1).ToString());
                        }

                    }
                }
                if (PirateFindId == 0)
                {//取通缉海盗
                    // The default table is keyed from 1, hence Index + 1.
                    PirateFindId = ExlField_WantedByDefault.GetPirateID(Index + 1);
                }
            }
            else
            {
                //程序随机取通缉海盗
                if (Game.PirateMgr.WantedPirate.Count > Index)
                {
                    PirateFindId = Game.PirateMgr.GetPirateIdByKey(Index + 1);
                    // Counts earlier slots holding the same id: if keys 1, 2 and 3 all give id 45,
                    // the slot with Index 2 ends with count 2. PirateFindUI later matches this
                    // value as OldCount to tell duplicate pirates apart.
                    for (int i = 0; i < Index; i++)
                    {
                        if (Game.PirateMgr.GetPirateIdByKey(i + 1) == PirateFindId)
                        {
                            count++;
                        }
                    }

                }
                else
                {
                    PirateFindId = ExlField_WantedPirate.GetPirateMiniLv(1);
                }
            }
            //取配置表为空得情况啊下不然就是最低等级
            if (PirateFindId == 0)
            {
                PirateFindId = ExlField_WantedPirate.GetPirateMiniLv(1);
            }
            //取出Excel表格中的行数据
            ExlRow line1 = ExlDataMgr.PirateData.GetRowById(PirateFindId);
            // When the id has no row, the labels and icons keep what this item showed before, and
            // level and num stay 0.
            if (line1 != null)
            {
                // Ids run in blocks of 21. Id 45 gives level 45 % 21 = 3 and num (45 - 1) / 21 =
                // 2. Id 42 gives remainder 0, so level 21 and num 1.
                FindPirateLevel = PirateFindId % 21;
                if (FindPirateLevel == 0)
                {
                    FindPirateLevel = 21;
                }
                num = (PirateFindId - 1) / 21;
                Lv.text = ExlDataMgr.GetText(2147) + FindPirateLevel;
                Title.text = ExlDataMgr.GetTranslation(line1.GetRowField(ExlField_PirateData.PirateTypeName).ToString());
                int PirateAttackType = (int)line1.GetRowField(ExlField_PirateData.AttackType);
                // AttackType 1 shows a flat texture; any other value shows an animated model under
                // AnimationParent.
                if (PirateAttackType == 1)
                {
                    // 船舰
                    PirateIcon.gameObject.SetActive(true);
                    PirateIcon.mainTexture = GameAssetCache.LoadTexture(ExlField_WorldBuilding.GetPirateRes(FindPirateLevel, num), true, true, true, true, true);
                    PirateIcon.MakePixelPerfect();
                    if (ChildAnimation != null)
                    {
                        ChildAnimation.SetActive(false);
                    }
                }
                else
                {
                    // 机甲士兵
                    PirateIcon.gameObject.SetActive(false);
                    // The previous model is hidden first, so only the one chosen below ends up
                    // active.
                    if (ChildAnimation != null)
                    {
                        ChildAnimation.SetActive(false);
                    }
                    string res = ExlField_WorldBuilding.GetPirateRes(FindPirateLevel, num);
                    string resMaterial = ExlField_WorldBuilding.GetPirateMaterialRes(FindPirateLevel, num);


                    if (AnimationDic.ContainsKey(res))
                    {
                        ChildAnimation = AnimationDic[res];
                        ChildAnimation.SetActive(true);
                    }
                    else
                    {
                        GameObject AnimationModel = (GameObject)GameAssetCache.LoadPrefab(res);
                        // If the prefab fails to load, nothing is cached and ChildAnimation still
                        // refers to the hidden previous model, so a later call tries the load
                        // again.
                        if (AnimationModel != null)
                        {
                            ChildAnimation = NGUITools.AddChild(AnimationParent, AnimationModel);
                            SkinnedMeshRenderer skin = GetComponentInChild<SkinnedMeshRenderer>(ChildAnimation.gameObject);
                            if (skin != null)
                            {

                                bool materialChanged = false;
                                // Builds a replacement array: each slot starts as the current
                                // material and is swapped for a variant loaded from
                                // resMaterial/<base name>_ui when one exists.
                                Material[] materialArray = new Material[skin.materials.Length];
                                for (int j = 0; j < skin.materials.Length; j++)
                                {
                                    materialArray[j] = skin.materials[j];
                                    if (skin.materials[j] != null)
                                    {
                                        string materialName = skin.materials[j].name;
                                        // Instantiated Unity materials carry a suffix after a
                                        // space, such as " (Instance)", so only the first token is
                                        // used as the base name; a name without spaces is kept
                                        // whole.
                                        string[] stringarray = materialName.Split(' ');
                                        if (stringarray.Length > 0)
                                        {
                                            materialName = stringarray[0];
                                        }
                                        Material material = GameAssetCache.LoadMaterial(resMaterial + '/' + materialName + "_ui") as Material;
                                        if (material != null)
                                        {
                                            materialArray[j] = material;
                                            materialChanged = true;
                                        }
                                    }
                                }
                                // The array is only assigned when at least one UI material was
                                // found; slots left unmatched keep their original material.
                                if (materialChanged)
                                {
                                    skin.materials = materialArray;
                                }
                            }
                            AnimationDic.Add(res, ChildAnimation);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// The guide manager's pirate position is updated before the unit is checked. For a unit with a
    /// non-positive coordinate, the distance label keeps its previous text, which
    /// InitPirateFindItem clears to empty.
    /// </summary>
    public void RefreshUnit(WorldUnit newunit)
    {
        unit = newunit;
        if (UIGuideMgr.Instance != null)
        {
            UIGuideMgr.Instance.PirateUnit.x = newunit.x;
            UIGuideMgr.Instance.PirateUnit.y = newunit.y;
        }
        if (unit == null || unit.x <= 0 || unit.y <= 0)
        {
            return;
        }
        // Distance is measured from ClientRoleInfo.point converted with World.TransformLandToUnit,
        // whereas GoToPirate measures from the world's current unit.
        WorldUnit ClientUnit = World.TransformLandToUnit(Singleton<Game>.Instance.ClientRoleInfo.point.x, Singleton<Game>.Instance.ClientRoleInfo.point.y);
        DisNum = World.GetDistance(unit.x, unit.y, ClientUnit.x, ClientUnit.y);
        //刷新距离铺贴
        Dis.text = ExlDataMgr.GetText(2000231) + DisNum;
    }
    /// <summary>
    /// Outside the world view this only closes panels and changes scene, returning before any
    /// movement.
    /// </summary>
    public void GoToPirate()
    {
        if (Locked) { return; }

        Game.C2CGuide();
        if (!WorldUIMain.Instance.isInWorld)
        {
            WorldUIMain.Instance.CloseAllUIPanel();
            WorldUIMain.Instance.OnSceneChange();
            return;
        }
        WorldUIMain.Instance.CloseAllUIPanel();
        if (unit == null || unit.x == 0 || unit.y == 0)
        {
            GameDebug.Log("没有找到通缉的海盗基地", "MyDebug=");
            return;
        }

        WorldUnit currentUnit = new WorldUnit();
        currentUnit.x = World.Instance.GetCurrentUnitX();
        currentUnit.y = World.Instance.GetCurrentUnitY();
        int distance = World.GetDistance(unit.x, unit.y, currentUnit.x, currentUnit.y);

        // 每格对应的移动时间
        float speed = distance / 20f;
        if (speed < 0.5)
        {
            speed = 0.5f;
        }
        if (speed > 1f)
        {
            speed = 1f;
        }
        else
        {
            World.Instance.SetSendToGetRes();
        }
        World.Instance.GotoPositionByUnit(unit.x, unit.y, true, false, speed);
        World.Instance.ShowEffectWhenMoveEnd(unit);
    }

    private WorldUnit GetMoveStartPoint(int startx, int starty, int endx, int endy)
    {
        WorldUnit wu = new WorldUnit();
        float fx = 1000f / (Mathf.Sqrt((startx - endx) * (startx - endx) + (starty - endy) * (starty - endy)));
        wu.x = (int)(startx + ((endx - startx) * fx));
        wu.y = (int)(starty + ((endy - starty) * fx));
        return wu;
    }
    //判定是否在scview范围内显示带动画的海盗模型
    public void SetParent(float parentheight)
    {
        // The item's y is negated and the model is shown only strictly inside a 560-unit window
        // that starts at parentheight, which matches the panel height PirateFindUI sets. Example:
        // parentheight 120 and item y -300 give 300, inside 120..680.
        float itempos = -base.transform.localPosition.y;
        float Min = parentheight;
        float Max = parentheight + 560;
        if ((Min < itempos) && (itempos < Max))
        {
            AnimationParent.SetActive(true);
        }
        else
        {
            AnimationParent.SetActive(false);

        }
    }
    /// <summary>
    /// Returns quietly while locked or while UIGuideMgr.gettype() is true. A base below
    /// NeedCvBaceLv pushes a message carrying the required level instead of opening the editor.
    /// </summary>
    public void EditPirateTarget()
    {
        if (Locked) return;
        if (UIGuideMgr.gettype())
        {
            return;
        }
        //条件验证CV工厂基地等级
        if (CVBaseLv < NeedCvBaceLv)
        {
            Singleton<MessageTotalMgr>.Instance.PushMessage(-127041, false, new object[] { NeedCvBaceLv });
            return;
        }
        if (FindUI != null)
        {
            FindUI.AddPirateFindEditUI(Index);
        }
    }
    /// <summary>
    /// Sends the text, tagged with this class name and filed under the name WantedPirate, to
    /// SdkforWin's log URL as a coroutine, so the caller does not wait for it.
    /// </summary>
    private void PostErrer(string errortips)
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();


        dic.Add("name", "WantedPirate");
        dic.Add("data", errortips + " PirateFindItem");
        StartCoroutine(SdkforWin.Post(SdkforWin.logAllURL, dic));
    }
}
