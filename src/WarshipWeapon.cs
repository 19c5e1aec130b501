/*
 * Shows one ship weapon in the shipyard unlock view: its quality frame, icon, shard count and
 * whether it is unlocked. InitWeapon reads the weapon and unlock rows, caches the requirement ids
 * and levels, and calls Referch. Referch also runs on the weapon-debris event to recount shards
 * and recolour the label. Two lazily created particle effects share the widget: a one-shot effect
 * played when UnlockOK names this weapon's unlock id, and a looping glow shown while enough shards
 * are held and the weapon is still locked. Clicking opens the locked or the unlocked detail
 * window.
 */
using UnityEngine;
using System.Collections.Generic;

public class WarshipWeapon : ComponentBase
{
    public UISprite WeaponPinzhiBg;
    public UISprite WeaponPinzhiFg;
    public UITexture WeaponIcon;
    public UILabel WeaponPatchNumLab;
    public GameObject WeaponParticleParent;
    /// <summary>
    /// Passed to the ParticleScaler that is added to the one-shot unlock effect.
    /// </summary>
    public float WeaponParticleScale;
    
    //已满足条件时开始的粒子
    private ParticleSystem _ParticleSys;
    public UISortBehavior WeaponParticleParentAlways;
    public float WeaponParticleScaleAlways;

    //常在的粒子
    private ParticleSystem _ParticleSysAlways;

    private ExlRow _weaponline;
    private ExlRow _shipline;

    private ExlRow unlockLine;

    private int unlockId;     //解锁ID     
    private int needId;       //需要的道具ID
    private int needNum;      //需求的道具或者碎片的数量
    private int curPaperNum;  //当前碎片数量

    //是否激活
    private bool isActiviteFlag = false;

    //建造需求
    private int needBuildID_1;
    private int needBuildinglv_1;

    //Unlock需求
    private int needUnlockId_2;
    private int needUnlockLv_2;

    //装备需求
    private int needPatchId;
    private int needPatchNum;

    private bool isEffectInit = false;

    void OnEnable()
    {

        // Handlers are bound only while the component is enabled; both effect events route to the
        // same glow method, which receives their bool argument.
        Singleton<Game>.Instance.UnlockOK += UnlockOK;
        Singleton<Game>.Instance.OnS2CWeaponDebrisEvent += Referch;
        Singleton<Game>.Instance.ShowWindowEffect += PlayParticleSysAlways;
        Singleton<Game>.Instance.ShowEffect += PlayParticleSysAlways;
    }

    void OnDisable()
    {
        Singleton<Game>.Instance.UnlockOK -= UnlockOK;
        Singleton<Game>.Instance.OnS2CWeaponDebrisEvent -= Referch;
        Singleton<Game>.Instance.ShowWindowEffect -= PlayParticleSysAlways;
        Singleton<Game>.Instance.ShowEffect -= PlayParticleSysAlways;
    }

    //解锁成功
    void UnlockOK(int id)
    {
        if (id == unlockId)
        {
            SetIconActivite(true);
            if (ParticleSys != null)
            {
                // Clear, Stop and Play restart the effect from its first frame; DestoryParticle is
                // scheduled to remove it five seconds later.
                ParticleSys.Clear(true);
                ParticleSys.Stop(true);
                ParticleSys.Play(true);
                ParticleSys.gameObject.SetActive(true);
                Invoke("DestoryParticle", 5.0f);
            }
            // After that, the shipyard unlock window recomputes weapon values for the ship line it
            // is currently showing.
            ShipFactoryWarShipUnLock.Intance.SetWeaponValue(ShipFactoryWarShipUnLock.Intance.CurrShipLine);
        }
    }

    ParticleSystem ParticleSys
    {
        get
        {
            // Built on first access: the prefab is instanced under WeaponParticleParent, moved to
            // that parent's layer, scaled, and given the screen-effect sort layer. Later reads
            // return the cached system.
            if (_ParticleSys == null)
            {
                GameObject effectPfb = GameAssetCache.LoadPrefab("WSParticleEffect/t_jiemian_02") as GameObject;
                GameObject particleObj = NGUITools.AddChild(WeaponParticleParent, effectPfb);
                SetGameObjectLayerInChild(particleObj.transform, WeaponParticleParent.layer);
                _ParticleSys = this.GetComponentInChild<ParticleSystem>(particleObj);
                ParticleScaler scaler = particleObj.AddComponent<ParticleScaler>();
                scaler.ParticleScale = WeaponParticleScale;
                ResourceSortLayer _rsLayer = particleObj.AddComponent<ResourceSortLayer>();
                _rsLayer.InitLayer(LayerTarget.ScreenEffect);
            }
            return _ParticleSys;
        }
        set
        {
            _ParticleSys = value;
        }
    }

    ParticleSystem ParticleSysAlways
    {
        get
        {
            // Same lazy creation as ParticleSys, but under WeaponParticleParentAlways, with its
            // own scale and no sort-layer component; its ordering is refreshed through ReUpdate
            // when it plays.
            if (_ParticleSysAlways == null)
            {
                GameObject effectPfb = GameAssetCache.LoadPrefab("WSParticleEffect/t_huangseguangyun") as GameObject;
                GameObject particleObj = NGUITools.AddChild(WeaponParticleParentAlways.gameObject, effectPfb);
                SetGameObjectLayerInChild(particleObj.transform, WeaponParticleParentAlways.gameObject.layer);
                _ParticleSysAlways = this.GetComponentInChild<ParticleSystem>(particleObj);
                ParticleScaler scaler = particleObj.AddComponent<ParticleScaler>();
                scaler.ParticleScale = WeaponParticleScaleAlways;
            }
            return _ParticleSysAlways;
        }
        set
        {
            _ParticleSysAlways = value;
        }
    }

    //回收粒子
    void DestoryParticle()
    {
        if (ParticleSys != null)
        {
            // Destroys the effect object immediately and clears the cached field, so the next
            // unlock builds a fresh effect.
            ParticleSys.gameObject.SetActive(false);
            GameObject.DestroyImmediate(ParticleSys.gameObject);
            ParticleSys = null;
        }
    }

    public int getNeedID()
    {
        return needId;
    }

    public void InitWeapon(ExlRow line,ExlRow shipline)
    {
        _weaponline = line;
        _shipline = shipline;

        int quality = int.Parse(line.GetRowField(ExlField_ShipWeapon.WeaponQua).ToString());
        // The quality number from the weapon row selects the background sprite name.
        WeaponPinzhiBg.spriteName = Game.AirPlaneMgr.ShowQualBackgroundSpr(quality);
        
        //默认未解锁
        SetIconActivite(false);

        unlockId = (int)line.GetRowField(ExlField_ShipWeapon.WeaponUnlockId);

        unlockLine = ExlDataMgr.Unlock.GetRowById(unlockId);
        if (unlockLine != null)
        {
            string resIcon = unlockLine.GetRowField(ExlField_Unlock.Res).ToString();
            WeaponIcon.mainTexture = GameAssetCache.LoadTexture(resIcon, true, true, true, true, true);

            // needId and needNum are what the shard label and the glow check against; the
            // Necessary1 to 3 pairs below feed CheckIsOk.
            needId = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary3ID).ToString());
            needNum = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary3_Lv).ToString());

            needBuildID_1 = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary1ID).ToString());
            // -1 marks a requirement as absent; the level is then not read and keeps its previous
            // value, which is 0 on first use.
            if (needBuildID_1 != -1)
            {
                needBuildinglv_1 = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary1_Lv).ToString());
            }

            needUnlockId_2 = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary2ID).ToString());
            if (needUnlockId_2 != -1)
            {
                needUnlockLv_2 = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary2_Lv).ToString());
            }

            needPatchId = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary3ID).ToString());
            if (needPatchId != -1)
            {
                needPatchNum = int.Parse(unlockLine.GetRowField(ExlField_Unlock.Necessary3_Lv).ToString());
            }
        }
        // Referch runs even when the unlock row is missing, in which case the ids and counts keep
        // their previous values.
        Referch();
    }

    //刷新
    public void Referch()
    {
        // This loop only ever lights the icon; it never dims a weapon that is already shown as
        // unlocked.
        foreach (int x in Game.WarshipAcademyMgr.UnlockShipWeaponList)
        {
            if (x == unlockId)
            {
                SetIconActivite(true);
            }
        }

        // curPaperNum takes the value of the entry keyed by needId; if no entry matches, it keeps
        // its previous value, which is 0 at first.
        foreach (KeyValuePair<int, int> Patch in Game.BarrackMgr.ShipWeaponPatchList)
        {
            if (Patch.Key == needId)
            {
                curPaperNum = Patch.Value;
            }
        }
        // The label is capped at the requirement: 7 shards of 5 shows 5/5, while 3 of 5 shows 3/5.
        // The glow is replayed here only after one of the effect events has already started it
        // once.
        if (curPaperNum >= needNum)
        {
            WeaponPatchNumLab.text = needNum + "/" + needNum;
            if (isEffectInit)
            {
                PlayParticleSysAlways(true);
            }
        }
        else
        {
            WeaponPatchNumLab.text = curPaperNum + "/" + needNum;
        }
        
        // The label turns green only when every requirement in CheckIsOk holds, which can differ
        // from the shard count alone.
        if (CheckIsOk())
        {
            WeaponPatchNumLab.color = Color.green;
        }
        else {
            WeaponPatchNumLab.color = Color.white;
        }
    }

    private void PlayParticleSysAlways(bool isCan)
    {
        // The glow is skipped when shards are short, when the event passes false, or when the
        // weapon's unlock id is already unlocked.
        if (curPaperNum < needNum || !isCan)  
        {
            return;
        }
        foreach (int x in Game.WarshipAcademyMgr.UnlockShipWeaponList)
        {
            if (x == unlockId)
            {
                return;
            }
        }
        if (ParticleSysAlways != null && isCan == true)
        {
            ParticleSysAlways.Clear(true);
            ParticleSysAlways.Stop(true);
            ParticleSysAlways.Play(true);
            ParticleSysAlways.gameObject.SetActive(true);
            WeaponParticleParentAlways.ReUpdate();
            isEffectInit = true;
        }
    }

    //判断是否满足条件
    private bool CheckIsOk()
    {
        // A, B and C default to true so absent (-1) requirements pass, while D defaults to false,
        // so enough shards are required every time. For example, with the building met, no unlock
        // requirement and 2 of 3 needed items owned, the check fails on C.
        bool A = true;
        bool B = true;
        bool C = true;
        bool D = false;

        if (needBuildID_1 != -1)
        {
            A = CityBuildNeedChecker.CheckNeedBuilding(needBuildID_1, needBuildinglv_1);
        }
        if (needUnlockId_2 != -1)
        {
            B = CityBuildNeedChecker.CheckNeedUnlock(needUnlockId_2);
        }
        if (needPatchId != -1)
        {
            C = CheckWeaponPath(needPatchId, needPatchNum);
        }
        if (curPaperNum >= needNum)
        {
            D = true;
        }
        if (A && B && C && D)
        {
            return true;
        }
        return false;
    }

    //判断需求装备数量是否足够
    private bool CheckWeaponPath(int id, int num)
    {
        bool flag = false;
        // Counts owned items through BarrackMgr rather than the shard list that Referch reads.
        var _num = Game.BarrackMgr.ItemOwnCount(id);
        if (_num >= num)
        {
            flag = true;
        }
        return flag;
    }

    //设置图标激活与否样式
    public void SetIconActivite(bool isActivite)
    {
        // Locked weapons are tinted black and keep the shard label visible; unlocked ones are
        // white and hide it.
        if (isActivite == false)
        {
            isActiviteFlag = false;
            WeaponIcon.color = Color.black;
            WeaponPinzhiBg.color = Color.black;
            WeaponPinzhiFg.color = Color.black;
            WeaponPatchNumLab.gameObject.SetActive(true);
        }
        else
        {
            isActiviteFlag = true;
            WeaponIcon.color = Color.white;
            WeaponPinzhiBg.color = Color.white;
            WeaponPinzhiFg.color = Color.white;
            WeaponPatchNumLab.gameObject.SetActive(false);
        }
    }

    //点击激活技能按钮图片
    public void OnClick()
    {
        ComponentBase com = null;
        // The unlocked flag picks the window prefab, and that same flag, the rows and the shard
        // count are passed to the detail window.
        if (isActiviteFlag)
        {
            com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Shipyard/WarShipWeaponDetailActive", false);
        }
        else
        {
            com = WorldUIMain.Instance.OpenWindowsBase("Prefabs/Shipyard/WarShipWeaponDetail", false);
        }
        WarShipWeaponDetail w = (WarShipWeaponDetail)com;
        w.InitOneSkill(isActiviteFlag, unlockLine, _weaponline, _shipline, curPaperNum);

    }
}
