/*
 * Renders one tile of the world map from a WorldLandData record, choosing textures, offsets, scale
 * and rotation from the WorldLand and WorldBuilding tables, and attaching decorations such as
 * names, flags, water and particle effects, shadows, pirate data, wonder bubbles and heads, and
 * cross-server markers. The main SetTexture(WorldLandData) first tears down every decoration from
 * the previous content, then branches on the resource type or land type and rebuilds only what
 * applies. The private SetTexture(string, ...) does the shared texture loading and placement,
 * using the base position from SetBasePosition and the static LandTextures cache that all tiles
 * share. Update drives the data's own per-frame logic and the wonder countdown text, and a
 * visibility event pauses and resumes water and shake effects.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using net_pb;

/// <summary>
/// MonoBehaviour-style component. Awake needs Mesh and DeepSeaChild assigned, because their
/// materials are cached there before any SetTexture call.
/// </summary>
public class WorldLandObj : ComponentBase
{
    /// <summary>
    /// Texture cache shared by every tile, keyed by resource path. A path is loaded once and later
    /// tiles reuse the same Texture object.
    /// </summary>
    public static Dictionary<string, Texture> LandTextures = new Dictionary<string, Texture>();
    public bool isDisplay;
    private WorldLandData worldLandData;
    private WorldLandName landName;

    public WorldLandAnimation LandAnim;

    public static GameObject WorldQiji;
    /// <summary>
    /// Sentinel (-1,-1,-1) meaning the initial rotation has not been captured yet; SetTexture
    /// records the real localEulerAngles on its first call and restores them on every redraw.
    /// </summary>
    private Vector3 _InitRotate = new Vector3(-1.0f, -1.0f, -1.0f);
    /// <summary>
    /// Small offset used to place the flash overlay when it is parented under the mesh.
    /// </summary>
    public static Vector3 FlashV3 = new Vector3(0, 0.01f, 0);

    public GameObjectShake ShakeObj;
    public GameObjectShake ShadowShakeObj;
    WorldShadow ShadowObj;
    public WorldLandObjBecameVisible ObjBecameVisible;

    /// <summary>
    /// Static counter shared by all tiles; OpenCircle counts blink plays on tiles without resource
    /// data and resets the blink target on the second play.
    /// </summary>
    public static int BlinkIndex = 0;
    GameObject CameraObj;

    private CrossServerWing crosserverwing;
    WorldCrossServerScoreAndRank ScroreAndRank;
    LockLandPrefab LockObj;
    /// <summary>
    /// Last visibility requested through SetTexture(string, ...); ShowTexture uses it to restore
    /// the mesh after HideTexture.
    /// </summary>
    bool IfShow = false;

    //地块对象(剧情地块)
    public MeshRenderer Mesh;
    /// <summary>
    /// Per-renderer copy of Mesh's material, taken in Awake, so colour and texture changes affect
    /// only this tile.
    /// </summary>
    private Material mat;
    /// <summary>
    /// Texture currently on the main mesh. DisplayName and the rank widgets read its height, so
    /// SetTexture(string, ...) must run before them.
    /// </summary>
    private Texture tx2d;
    public Texture Tx2d { get { return tx2d; } }

    public bool isMyCity;
    //岛屿上的深海地块
    public GameObject DeepSeaChild;
    private Material DeepSeaMat;
    private Texture DeepSeaTx2d;

    //奇迹名字气泡
    private GameObject WonderBubbleObj;

    //奇迹光环人头
    private WonderBubble bubble;
    private WorldWaterEffect WaterEffect;

    private GameObject LandEffect;
    private Vector3 _CurrRotate = Vector3.zero;

    //震动
    private bool _IsShake = false;
    //影子震动
    private bool _IsShadowShake = false;
    /// <summary>
    /// Flag code last applied to the flag mesh; SetCountryFlag compares against it so the flag
    /// texture is reloaded only when the code changes, and UnShowCountryFlag clears it.
    /// </summary>
    private string lastCountryCode = string.Empty;

    /// <summary>
    /// Copied from build.Data in SetTexture and possibly overridden by DetailLandType; nearly every
    /// branch below selects on these two values.
    /// </summary>
    private short LandType;
    private short WaterType;

    /// <summary>
    /// Adds a one-shot flash overlay tinted with the current texture. It is parented under the mesh
    /// when one exists, otherwise it becomes a sibling that copies this tile's position, scale and
    /// rotation, with a small negative z so it sits in front of the tile.
    /// </summary>
    public void OnClick()
    {
        GameObject child = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/WorldLandAddtive", false, true, true);

        GameObject effect_child = null;
        if (Mesh != null && Mesh.gameObject != null)
        {
            effect_child = NGUITools.AddChild(Mesh.gameObject, child);
            effect_child.transform.localPosition = FlashV3;
        }
        else
        {
            effect_child = NGUITools.AddChild(transform.parent.gameObject, child);

            effect_child.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -0.01f);
            effect_child.transform.localScale = transform.localScale;
            effect_child.transform.localRotation = transform.localRotation;
        }
        // The overlay prefab must carry a WorldLightEffect; FAST selects the click flash speed.
        effect_child.GetComponent<WorldLightEffect>().InitTx(tx2d, true, WorldLightEffectSpeed.FAST);
    }

    /// <summary>
    /// Static target coordinates for the blink effect, shared by all tiles; -1,-1 means no target.
    /// </summary>
    [System.NonSerialized]
    public static int BlinkX = -1;

    [System.NonSerialized]
    public static int BlinkY = -1;

    private GameObject BlinkObj;

    /// <summary>
    /// Instance entry point for the same static blink state that SetBlink sets. Calling it with no
    /// arguments clears the target and, because both values are then -1, also resets BlinkIndex.
    /// </summary>
    public void SetBlinkEffect(int x = -1, int y = -1)
    {
        GameDebug.Log("设为闪光 " + x + " " + y, "MyDebug=");
        BlinkX = x;
        BlinkY = y;
        if (x == -1 && y == -1)
        {
            BlinkIndex = 0;
        }
    }

    /// <summary>
    /// Static counterpart of SetBlinkEffect for callers without a tile instance; both write the
    /// same static fields.
    /// </summary>
    public static void SetBlink(int x = -1, int y = -1)
    {
        GameDebug.Log("设为闪光 " + x + " " + y, "MyDebug=");
        BlinkX = x;
        BlinkY = y;
        if (x == -1 && y == -1)
        {
            BlinkIndex = 0;
        }
    }

    /// <summary>
    /// Plays the blink overlay and then runs OpenCircle. For pirate tiles (LandType 11) with an
    /// entry in the pirate manager, the rally count is looked up with ID Level + num * 21 (for
    /// example level 3, num 2 gives 45), the same packing DisplayPirateName uses; when that count
    /// exceeds 1, no overlay is made and only OpenCircle runs.
    /// </summary>
    public void PlayBlinkEffect()
    {
        GameDebug.Log("播放闪光 ", "MyDebug=");
        if (worldLandData.Data != null && LandType == 11 &&
            Game.PirateMgr.GetADictionary("Pirate" + worldLandData.Data.xIndex + worldLandData.Data.yIndex) != null)
        {
            int RallyLv = Game.PirateMgr.GetADictionary("Pirate" + worldLandData.Data.xIndex + worldLandData.Data.yIndex).Level;
            int RallyNum = Game.PirateMgr.GetADictionary("Pirate" + worldLandData.Data.xIndex + worldLandData.Data.yIndex).num;
            if (ExlField_PirateData.GetRallyCountByID(RallyLv + RallyNum * 21) > 1)
            {
                OpenCircle();
                return;
            }
        }
        // The overlay is created only when Mesh exists; otherwise only OpenCircle runs.
        GameObject child = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/WorldLandAddtive", false, true, true);
        if (Mesh != null && Mesh.gameObject != null)
        {
            if (worldLandData.Data != null && LandType == 11)
            {
                BlinkObj = NGUITools.AddChild(Mesh.gameObject, child);
                if (worldLandData != null)
                {
                    // Pirate overlays are offset by -1 or +1 on local y depending on the parity of
                    // the row index, the same row parity that decides the pirate texture's flipped
                    // rotation in SetTexture.
                    if (worldLandData.yIndex % 2 == 0)
                    {
                        BlinkObj.transform.localPosition = new Vector3(0, -1, 0);
                    }
                    else
                    {
                        BlinkObj.transform.localPosition = new Vector3(0, 1, 0);
                    }
                }
                BlinkObj.GetComponent<WorldLightEffect>().InitTx(tx2d, true, WorldLightEffectSpeed.BLINK);
            }
            else
            {
                BlinkObj = NGUITools.AddChild(Mesh.gameObject, child);
                BlinkObj.transform.localPosition = new Vector3(0, 1, 0);
                BlinkObj.GetComponent<WorldLightEffect>().InitTx(tx2d, true, WorldLightEffectSpeed.BLINK);
            }
        }
        OpenCircle();
    }

    /// <summary>
    /// Follows a blink. Pirate tiles only clear the blink target. Other tiles open the resource
    /// info panel unless the tile is type 4 in both its land data and its resource data, then clear
    /// the blink target at once if the tile has resource data.
    /// </summary>
    private void OpenCircle()
    {
        if (worldLandData.Data != null && LandType == 11)
        {
            SetBlinkEffect();
            return;
        }

        // The panel opens when either source says the tile is something other than type 4; it is
        // skipped only when every present source is type 4.
        if ((worldLandData.Data != null && LandType != 4) ||
            (worldLandData.res != null && worldLandData.res.type != 4))
        {
            World.Instance.AddWorldRseInfoObj(worldLandData, worldLandData.res);
        }

        if (worldLandData.res != null)
        {
            SetBlinkEffect();
        }
        else
        {
            // Tiles without resource data do not clear the target on the first play. The shared
            // counter clears it on the second play and otherwise hands the reset to a delayed
            // Invoke of SetBlinkEffect one second later.
            ++BlinkIndex;
            if (BlinkIndex >= 2)
            {
                SetBlinkEffect();
            }
            else
            {
                Invoke("SetBlinkEffect", 1.0f);
            }
        }

        //显示免费修理
        ShowFreeBtnForCvpFunc();
    }

    /// <summary>
    /// One-shot static request; the first OpenCircle that reaches ShowFreeBtnForCvpFunc consumes it
    /// and shows the free repair hint.
    /// </summary>
    [System.NonSerialized]
    public static bool ShowFreeBtnForCvp = false;

    private void ShowFreeBtnForCvpFunc()
    {
        if (ShowFreeBtnForCvp)
        {
            ShowFreeBtnForCvp = false;
            World.Instance.ShowFreeRepairFinger();
        }
    }

    /// <summary>
    /// Creates the wonder overlay at most once, as a sibling of this tile that copies its position,
    /// scale and rotation, with z -0.001 to draw just in front. SLOW selects the pulse speed, and
    /// false is passed where the click flash passes true.
    /// </summary>
    public void SetWonderTextureEffect()
    {
        if (WonderEffect != null)
        {
            return;
        }
        GameObject child = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/WorldLandAddtive", false, true, true);
        WonderEffect = NGUITools.AddChild(this.transform.parent.gameObject, child);
        WonderEffect.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y, -0.001f);
        WonderEffect.transform.localScale = this.transform.localScale;
        WonderEffect.transform.localRotation = this.transform.localRotation;

        Texture tx = GameAssetCache.LoadTexture("Textures/WroldLand/WonderTx/qijidiejia", true, true, true, true, true);
        WonderEffect.GetComponent<WorldLightEffect>().InitTx(tx, false, WorldLightEffectSpeed.SLOW);
    }

    /// <summary>
    /// Destroys the overlay but leaves the field pointing at the destroyed object.
    /// </summary>
    public void DestoryWonderEffect()
    {
        Destroy(WonderEffect);
    }

    public void SetMainTxColor(Color c)
    {
        // Tints only this tile, because mat is the per-renderer copy taken in Awake.
        mat.SetColor("_Color", c);
    }

    void Awake()
    {
        // Reading Renderer.material creates a per-renderer material instance, so later texture
        // swaps do not touch tiles sharing the same source material.
        mat = Mesh.material;
        DeepSeaMat = DeepSeaChild.GetComponent<MeshRenderer>().material;
    }

    void Start()
    {
        // Redraws the tile when the language changes so names and texts are rebuilt; OnDestroy
        // removes both handlers so the global event does not keep a destroyed tile.
        Game.Instance.ChangeLanguageEvt += RefrushName;

        if (ObjBecameVisible != null)
        {
            ObjBecameVisible.BecameVisibleProcessEvt += landObjBecameVisible;
        }
    }

    void OnDestroy()
    {
        Game.Instance.ChangeLanguageEvt -= RefrushName;

        if (ObjBecameVisible != null)
        {
            ObjBecameVisible.BecameVisibleProcessEvt -= landObjBecameVisible;
        }
    }

    /// <summary>
    /// Off screen, water particles stop and shakes are switched off. On screen, they resume, but
    /// shakes restart only when _IsShake or _IsShadowShake record that the current content wants
    /// them; those flags keep that intent while the shake components are paused.
    /// </summary>
    private void landObjBecameVisible(bool visible)
    {
        if (visible)
        {
            if (WaterEffect != null)
            {
                WaterEffect.Play();
            }
            if (ShakeObj != null && !ShakeObj.IsShake && _IsShake)
            {
                ShakeObj.IsShake = true;
            }
            if (ShadowShakeObj != null && !ShadowShakeObj.IsShake && _IsShadowShake)
            {
                ShadowShakeObj.IsShake = true;
            }
        }
        else
        {
            if (WaterEffect != null)
            {
                WaterEffect.Stop();
            }
            if (ShakeObj != null && ShakeObj.IsShake)
            {
                ShakeObj.IsShake = false;
            }
            if (ShadowShakeObj != null && ShadowShakeObj.IsShake)
            {
                ShadowShakeObj.IsShake = false;
            }
        }
    }

    /// <summary>
    /// Detaches the tile from its data and hides the pirate marker and name. Other decorations stay
    /// until the next SetTexture.
    /// </summary>
    public void Reset()
    {
        worldLandData = null;

        PriateIsHere.JudgeSetFalse(gameObject);
        UnDisplayName();
    }

    /// <summary>
    /// Only stores the data; nothing is redrawn until SetTexture is called.
    /// </summary>
    public void Setdata(WorldLandData Data)
    {
        worldLandData = Data;
    }

    void Update()
    {
        if (worldLandData != null)
        {
            // The data record's own per-frame logic runs through the tile showing it, so a tile
            // without data advances nothing.
            worldLandData.Update();
        }

        if (WonderBubbleObj != null && bubble != null)
        {
            // Refreshes the wonder countdown text every frame while a bubble exists.
            SetMinMiracleShowUpdate();
        }
    }

    /// <summary>
    /// Hides the water edge particles, or shows them and creates them lazily as a sibling of this
    /// tile. A scale of -1 leaves the particle scale unchanged; any other value is written to the
    /// ParticleScaler when the prefab has one.
    /// </summary>
    private void SetWaterEffect(bool visable, float scale = -1f)
    {
        if (!visable)
        {
            if (WaterEffect != null)
            {
                if (WaterEffect.gameObject.activeSelf)
                {
                    WaterEffect.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (WaterEffect != null)
            {
                if (!WaterEffect.gameObject.activeSelf)
                {
                    WaterEffect.gameObject.SetActive(true);
                }
            }
            else
            {
                //创建水边缘粒子特效
                GameObject child = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/WorldWaterEffect", false, true, true);
                WaterEffect = NGUITools.AddChild(gameObject.transform.parent.gameObject, child).GetComponent<WorldWaterEffect>();
            }

            if (scale != -1f)
            {
                ParticleScaler parscaler = WaterEffect.GetComponentInChildren<ParticleScaler>();
                if (parscaler != null)
                {
                    parscaler._ParticleScale = scale;
                }
            }
        }
    }

    private GameObject flagObj;

    /// <summary>
    /// Shows the shared cached flag next to the parent's position, with the offset chosen by
    /// building level. For example level 10 falls in the 8 to 12 band and gets +95, +73. Levels
    /// below 1 keep the previous position, and the first band is tested separately from the else-if
    /// chain that follows.
    /// </summary>
    private void SetCountryFlag(int buildLevel, string newCountryCode)
    {
        if (flagObj == null)
        {
            // The flag object comes from the World cache and is owned by this tile until
            // UnShowCountryFlag releases it.
            flagObj = World.Instance.GetCacheWorldCountryFlag();
        }
        if (flagObj != null)
        {
            if (!flagObj.gameObject.activeSelf)
            {
                flagObj.gameObject.SetActive(true);
            }

            if (buildLevel >= 1 && buildLevel <= 7)
            {
                flagObj.transform.localPosition = new Vector3(base.transform.parent.localPosition.x + 70, base.transform.parent.localPosition.y + 83, -310);
            }
            if (buildLevel > 7 && buildLevel <= 12)
            {
                flagObj.transform.localPosition = new Vector3(base.transform.parent.localPosition.x + 95, base.transform.parent.localPosition.y + 73, -310);
            }
            else if (buildLevel > 12 && buildLevel <= 16)
            {
                flagObj.transform.localPosition = new Vector3(base.transform.parent.localPosition.x + 95, base.transform.parent.localPosition.y + 70, -310);
            }
            else if (buildLevel > 16 && buildLevel <= 20)
            {
                flagObj.transform.localPosition = new Vector3(base.transform.parent.localPosition.x + 120, base.transform.parent.localPosition.y + 60, -310);
            }
            else if (buildLevel >= 21)
            {
                flagObj.transform.localPosition = new Vector3(base.transform.parent.localPosition.x + 100, base.transform.parent.localPosition.y + 75, -310);
            }

            flagObj.transform.localEulerAngles = new Vector3(8, 115, -17);

            // An empty code hides the flag and releases it. The texture is reloaded only when the
            // code differs from the one already applied.
            if (string.IsNullOrEmpty(newCountryCode))
            {
                UnShowCountryFlag();
            }
            else if(!newCountryCode.Equals(lastCountryCode))
            {
                refreshTexture(newCountryCode);
                lastCountryCode = newCountryCode;
            }
        }
    }
    
    /// <summary>
    /// Applies the same flag texture to every material slot of the flag's SkinnedMeshRenderer. An
    /// empty or "0" code is looked up as "0". A slot is left unchanged when its texture fails to
    /// load.
    /// </summary>
    private void refreshTexture(string countryFlag)
    {
        if (flagObj == null)
        {
            return;
        }
        SkinnedMeshRenderer skinnedMeshRenderer = this.GetComponentInChild<SkinnedMeshRenderer>(flagObj);
        if (skinnedMeshRenderer != null)
        {
            Material[] materials = new Material[skinnedMeshRenderer.materials.Length];
            for (int k = 0; k < skinnedMeshRenderer.materials.Length; k++)
            {
                if (skinnedMeshRenderer.materials[k] != null)
                {
                    string path = string.Empty;
                    if (string.IsNullOrEmpty(countryFlag) || countryFlag.Equals("0"))
                    {
                        path = ExlField_Flag.GetRes("0");
                    }
                    else
                    {
                        path = ExlField_Flag.GetRes(countryFlag);
                    }
                    Texture tx = GameAssetCache.LoadTexture(path, true, true, true, true, true);
                    if (tx != null)
                    {
                        skinnedMeshRenderer.materials[k].mainTexture = tx;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clears lastCountryCode so the next SetCountryFlag reapplies the texture even for the same
    /// code, then hides the flag and drops the reference.
    /// </summary>
    private void UnShowCountryFlag()
    {
        lastCountryCode = string.Empty;
        if (flagObj != null)
        {
            if (flagObj.gameObject.activeSelf)
            {
                flagObj.gameObject.SetActive(false);
            }
            flagObj = null;
        }
    }

    /// <summary>
    /// Creates the bubble once as a sibling of the tile and starts it empty;
    /// SetMinMiracleShowUpdate fills the text each frame.
    /// </summary>
    private void ShowWonderBubble(PBRss res)
    {
        if (WonderBubbleObj == null)
        {
            GameObject child = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/WorldQiJi/WonderBubble", false, true, true);
            WonderBubbleObj = NGUITools.AddChild(gameObject.transform.parent.gameObject, child);
        }

        if (WonderBubbleObj != null)
        {
            string content = string.Empty;

            bubble = WonderBubbleObj.GetComponent<WonderBubble>();
            bubble.InitWonderBubble(content);
        }
    }

    /// <summary>
    /// The bubble object is destroyed, not pooled, so the next ShowWonderBubble instantiates it
    /// again.
    /// </summary>
    private void HideWonderBubble()
    {
        if (bubble != null)
        {
            bubble = null;
        }

        if (WonderBubbleObj != null)
        {
            Destroy(WonderBubbleObj);
            WonderBubbleObj = null;
        }
    }

    /// <summary>
    /// Creates the avatar head once as a sibling. Its height depends on the resource type at
    /// creation time: 300 for type 4, 180 for type 101, and the prefab default otherwise. Later
    /// calls only reinitialise the avatar.
    /// </summary>
    private void ShowWonderHead(PBRss res)
    {
        if (WonderHeadObj == null)
        {
            GameObject child = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/WorldQiJi/WonderHead", false, true, true);
            WonderHeadObj = NGUITools.AddChild(gameObject.transform.parent.gameObject, child);
            if (res.type == 4)
            {
                WonderHeadObj.transform.localPosition = new Vector3(0, 300, 0);
            }
            else if (res.type == 101)
            {
                WonderHeadObj.transform.localPosition = new Vector3(0, 180, 0);
            }
        }

        if (WonderHeadObj != null)
        {
            wonderHead = WonderHeadObj.GetComponent<WonderHead>();
            wonderHead.Init(res.roleId, res.avatar, res.avatarCustom);
        }
    }

    private void HideWonderHead()
    {
        if (wonderHead != null)
        {
            wonderHead = null;
        }

        if (WonderHeadObj != null)
        {
            Destroy(WonderHeadObj);
            WonderHeadObj = null;
        }
    }

    /// <summary>
    /// Only deactivates the wing and keeps the reference, so SetTexture reactivates and reuses the
    /// same instance.
    /// </summary>
    private void Removecrosserverwing()
    {
        if (crosserverwing != null && crosserverwing.gameObject.activeSelf)
        {
            crosserverwing.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The reference is dropped only when the widget was active, so the next SetTexture fetches
    /// another one from the World cache.
    /// </summary>
    private void RemoveScroreAndRank()
    {
        if (ScroreAndRank != null && ScroreAndRank.gameObject.activeSelf)
        {
            ScroreAndRank.gameObject.SetActive(false);
            ScroreAndRank = null;
        }
    }

    /// <summary>
    /// Shows, swaps or hides the particle effect attached to this tile. A false flag or empty path
    /// only deactivates it. A prefab that fails to load destroys the current effect.
    /// </summary>
    private void SetLandEffect(bool visable, string EffectRes = "", float scale = 0, float EffectX = 0, float EffectY = 0, int Layer = 0)
    {
        if (!visable || EffectRes == string.Empty)
        {
            if (LandEffect != null)
            {
                LandEffect.SetActive(false);
            }
            return;
        }

        GameObject child = (GameObject)GameAssetCache.LoadPrefab(EffectRes, false, true, true);
        if (child == null)
        {
            if (LandEffect != null)
            {
                DestroyImmediate(LandEffect);
                LandEffect = null;
            }
            return;
        }

        if (LandEffect != null)
        {
            // An existing effect is kept only when its name equals the prefab name plus "(Clone)",
            // the suffix Unity gives instantiated copies; otherwise it is destroyed immediately
            // and rebuilt from the new prefab.
            if (LandEffect.name != (child.name + "(Clone)"))
            {
                DestroyImmediate(LandEffect);
                LandEffect = null;
                LandEffect = NGUITools.AddChild(gameObject.transform.parent.gameObject, child);
            }
        }
        else
        {
            LandEffect = NGUITools.AddChild(gameObject.transform.parent.gameObject, child);
        }

        LandEffect.transform.localPosition = new Vector3(EffectX, EffectY, -0.001f);

        // A layer of 0 leaves the render queue alone; any other value forces it through a
        // UISortBehavior, added when missing.
        if (Layer != 0)
        {
            UISortBehavior ui = LandEffect.GetComponent<UISortBehavior>();
            if (ui == null)
            {
                ui = LandEffect.AddComponent<UISortBehavior>();
            }
            ui.RenderQueue = Layer;
        }

        // Effects with a ParticleScaler get the scale through it; others are scaled uniformly on
        // the transform.
        ParticleScaler parscaler = LandEffect.GetComponent<ParticleScaler>();
        if (parscaler != null)
        {
            parscaler._ParticleScale = scale;
        }
        else
        {
            LandEffect.transform.localScale = new Vector3(scale, scale, scale);
        }

        ParticleSystem ps = LandEffect.GetComponent<ParticleSystem>();
    }

    /// <summary>
    /// Base coordinates for this tile, set through SetBasePosition. SetTexture(string, ...) and
    /// SetDeepSeaTexture place the mesh relative to them.
    /// </summary>
    float baseX;
    float baseY;

    public void SetBasePosition(float x, float y)
    {
        baseX = x;
        baseY = y;
    }

    public void ToSetBaseTexture(WorldLandData build)
    {
    }

    private void DisBaseTexture()
    {
    }

    /// <summary>
    /// Only deep-sea land types 41 to 52 and type 2 get the deep-sea overlay. Every WorldLand row
    /// whose LandType equals the tile's is applied in turn, so with several matches the last row
    /// wins. Type 2 uses the abyss scaling.
    /// </summary>
    public void ToSetDeepSeaTexture(WorldLandData build)
    {
        if (build.Data != null)
        {
            if ((LandType >= 41 && LandType <= 52) || LandType == 2)
            {
                for (int i = 0; i < ExlDataMgr.WorldLand.GetRowCount(); i++)
                {
                    int landtype = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.LandType).ToString());
                    if (landtype == LandType)
                    {
                        string res = ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Res).ToString();
                        int x = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.X).ToString());
                        int y = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Y).ToString());
                        if (LandType == 2)
                        {
                            SetDeepSeaTexture(res, WaterType, x, y, true);
                        }
                        else
                        {
                            SetDeepSeaTexture(res, WaterType, x, y);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Activates the deep-sea child, takes its texture from the shared cache or loads it, and
    /// places it at the base position expressed relative to the parent. For example baseX 1000 and
    /// parent x 912 give local x 88. An empty path does nothing.
    /// </summary>
    private void SetDeepSeaTexture(string res, short watertype, int x = -1, int y = -1, bool isAbyss = false)
    {
        if (!string.IsNullOrEmpty(res))
        {
            if (!DeepSeaChild.activeSelf)
            {
                DeepSeaChild.SetActive(true);
            }
            DeepSeaTx2d = null;
            if (LandTextures.ContainsKey(res))
            {
                DeepSeaTx2d = LandTextures[res];
            }
            else
            {
                DeepSeaTx2d = GameAssetCache.LoadTexture(res, true, true, true, true, true);
                LandTextures.Add(res, DeepSeaTx2d);
            }

            if (DeepSeaTx2d != null)
            {
                DeepSeaMat.mainTexture = DeepSeaTx2d;

                Vector3 v = Vector3.zero;
                v.x = baseX;
                v.y = baseY;
                Vector3 parentV = base.transform.parent.localPosition;

                Vector3 v3Pos = new Vector3(v.x - parentV.x, v.y - parentV.y, DeepSeaChild.transform.localPosition.z);
                DeepSeaChild.transform.localPosition = v3Pos;

                if (!isAbyss)
                {
                    // Size follows the texture and the water type as a percentage, times 0.75. For
                    // example a 512-pixel texture with water type 50 gives 512 * 50 / 100 * 0.75 =
                    // 192.
                    DeepSeaChild.transform.localScale = new Vector3(DeepSeaTx2d.width * watertype / 100f * 0.75f, 1F, DeepSeaTx2d.height * watertype / 100f * 0.75f);
                }
                else
                {
                    // Abyss tiles ignore the water type and use one tenth of the texture size,
                    // like the main mesh.
                    DeepSeaChild.transform.localScale = new Vector3(DeepSeaTx2d.width / 10f, 1f, DeepSeaTx2d.height / 10f);
                }
            }
            else
            {
                Debug.LogError(res);
            }
        }
    }

    /// <summary>
    /// Hides the overlay without touching its texture; the next SetDeepSeaTexture assigns a new
    /// one.
    /// </summary>
    private void DisDeepSeaTexture()
    {
        if (DeepSeaChild.activeSelf)
        {
            DeepSeaChild.SetActive(false);
        }
    }

    //奇迹信息Label
    PBRss _MinMiracle;
    /// <summary>
    /// Status line for the wonder bubble, chosen from the state by SetMinMiracleShowInfo; the
    /// per-frame update appends the countdown to it.
    /// </summary>
    string MinMiracleStrctStr = string.Empty;
    /// <summary>
    /// Maps the wonder state to a colour and a text ID: states 3, 8 and 7 are red, state 6 is
    /// green, and state 8 has no text. Any other state leaves the previous colour and text
    /// unchanged.
    /// </summary>
    private void SetMinMiracleShowInfo()
    {
        if (bubble != null)
        {
            if (_MinMiracle.state == 3) //准备阶段
            {
                bubble.Content.color = Color.red;
                MinMiracleStrctStr = ExlDataMgr.GetText(2000184);
            }
            else if (_MinMiracle.state == 8) //开放
            {
                bubble.Content.color = Color.red;
                MinMiracleStrctStr = string.Empty;
            }
            else if (_MinMiracle.state == 7)  //战斗
            {
                bubble.Content.color = Color.red;
                MinMiracleStrctStr = ExlDataMgr.GetText(2000185);
            }
            else if (_MinMiracle.state == 6)  //不开放
            {
                bubble.Content.color = Color.green;
                MinMiracleStrctStr = ExlDataMgr.GetText(2000183);
            }
        }
    }

    float InTime;
    /// <summary>
    /// Builds the bubble text each frame. Without an alliance, the countdown is wonderNextOpenTime
    /// minus the server time divided by 1000 and minus the frame delta. With an alliance, states 6
    /// and 7 use the same countdown, state 3 uses targetTime - curTime, and state 8 shows only the
    /// status.
    /// </summary>
    private void SetMinMiracleShowUpdate()
    {
        if (bubble != null)
        {
            if (_MinMiracle.allianceId == 0) //无联盟
            {
                // Truncated to whole units and clamped at zero, when the line shows only the
                // status with no countdown.
                int closetime = (int)(_MinMiracle.wonderNextOpenTime - Game.GetServerTimeSeconds() / 1000 - RealTime.deltaTime);
                if (closetime <= 0)
                {
                    closetime = 0;
                    bubble.InitWonderBubble(MinMiracleStrctStr);
                }
                else
                {
                    bubble.InitWonderBubble(MinMiracleStrctStr + "\n" + closetime.ToDayHourMinuteSecondString());
                }
            }
            else
            {
                if (_MinMiracle.state == 6 || _MinMiracle.state == 7)
                {
                    int closetime = (int)(_MinMiracle.wonderNextOpenTime - Game.GetServerTimeSeconds() / 1000 - RealTime.deltaTime);
                    if (closetime <= 0)
                    {
                        closetime = 0;
                        bubble.InitWonderBubble(MinMiracleStrctStr);
                        // When the countdown of an allied wonder ends in states 6 or 7, the
                        // occupant's head is also removed.
                        HideWonderHead();
                    }
                    else
                    {
                        bubble.InitWonderBubble(MinMiracleStrctStr + "\n" + closetime.ToDayHourMinuteSecondString());
                    }
                }
                else if (_MinMiracle.state == 3)
                {
                    InTime += RealTime.deltaTime;

                    int closetime = (int)(_MinMiracle.targetTime - _MinMiracle.curTime);
                    if (closetime <= 0)
                    {
                        closetime = 0;
                        bubble.InitWonderBubble(MinMiracleStrctStr);
                    }
                    else
                    {
                        bubble.InitWonderBubble(MinMiracleStrctStr + "\n" + closetime.ToDayHourMinuteSecondString());
                    }
                }
                else if (_MinMiracle.state == 8)
                {
                    bubble.InitWonderBubble(MinMiracleStrctStr);
                }
            }
        }
    }

    /// <summary>
    /// Loads a texture through the shared cache and places the tile mesh. The scale parameter is
    /// not read; landScale multiplies the mesh size. For type 101 data it also refreshes
    /// _MinMiracle and the bubble status first, so later checks of _MinMiracle see the current
    /// data.
    /// </summary>
    private void SetTexture(string res, int x = -1, int y = -1, bool isWonder = false, bool ifShow = true, bool isCity = false, float scale = 1f, float landScale = 1f, bool RallyPirate = false)
    {
        if (worldLandData != null && worldLandData.res != null && worldLandData.res.type == 101)
        {
            _MinMiracle = worldLandData.res;
            if (_MinMiracle != null)
            {
                SetMinMiracleShowInfo();
            }
        }

        // Visibility is applied to the renderer and to the whole GameObject; IfShow keeps it for
        // ShowTexture.
        IfShow = ifShow;
        Mesh.enabled = ifShow;
        gameObject.SetActive(ifShow);

        if (!string.IsNullOrEmpty(res))
        {
            tx2d = null;
            if (LandTextures.ContainsKey(res))
            {
                tx2d = LandTextures[res];
            }
            else if (!RallyPirate)
            {
                tx2d = GameAssetCache.LoadTexture(res, true, true, true, true, true);
                LandTextures.Add(res, tx2d);
            }

            // Any texture still missing falls back to the base island texture, hidden, and the
            // method returns without placing the mesh.
            if (tx2d == null)
            {
                SetTexture("Textures/WroldLand/BaseLand/daoyu/world_dikuai11", -1, -1, false, false, false, 1f, 1f, false);
                transform.localEulerAngles = new Vector3(90, 180, 0);
                return;
            }

            if (tx2d != null)
            {
                mat.mainTexture = tx2d;
                
                Vector3 parentV = transform.parent.localPosition;
                // Offsets move the parent so the texture's top-left corner sits at the base point
                // plus the table offset. For example baseX 1000, width 256 and x 40 give 1000 -
                // 128 + 40 = 912. The y axis is mirrored with + height / 2 - y. A value of -1
                // keeps the parent's current coordinate. Width and height are halved as integers.
                if (x != -1) parentV.x = baseX - tx2d.width / 2 + x;
                if (y != -1) parentV.y = baseY + tx2d.height / 2 - y;
                // Wonders are pulled forward to z -100 and shifted 100 up and 10 left.
                if (isWonder)
                {
                    parentV.z = -100;
                    parentV.y = parentV.y + 100;
                    parentV.x -= 10;
                }

                // City tiles are raised by 64 on y.
                if (isCity)
                {
                    parentV.y = parentV.y + 64f;
                }

                transform.parent.localPosition = parentV;
                if (isWonder)
                {
                    // Mesh size is one tenth of the texture's pixel size times landScale, so 256
                    // pixels give 25.6 units. Wonders get an extra 1.3 factor, and 1.3 is also put
                    // on the y scale.
                    transform.localScale = new Vector3(tx2d.width * landScale / 10f * 1.3f, 1.3f, tx2d.height * landScale / 10f * 1.3f);
                }
                else
                {
                    transform.localScale = new Vector3(tx2d.width * landScale / 10f, 1, tx2d.height * landScale / 10f);
                }
            }
            else
            {
                Debug.LogError(res);
            }
        }
    }

    /// <summary>
    /// Hides the tile, name and cross-server widgets for a teleport. The wing keeps its reference
    /// and the rank widget is released.
    /// </summary>
    public void HideForTeleport()
    {
        HideTexture();
        UnDisplayName();

        RemoveScroreAndRank();
        Removecrosserverwing();
    }

    /// <summary>
    /// Hides only the main mesh and water; IfShow is unchanged, so ShowTexture can restore the
    /// previous visibility.
    /// </summary>
    public void HideTexture()
    {
        if (Mesh != null)
        {
            Mesh.enabled = false;
            SetWaterEffect(false, -1f);
        }
    }

    /// <summary>
    /// Restores the mesh to the visibility last requested through SetTexture. Water returns with it
    /// except on type 2 tiles, which never show water here.
    /// </summary>
    public void ShowTexture()
    {
        if (Mesh != null)
        {
            Mesh.enabled = IfShow;

            if (worldLandData != null)
            {
                if (worldLandData.Data != null && LandType == 2)
                {
                    SetWaterEffect(false, -1f);
                }
                else
                {
                    SetWaterEffect(IfShow, -1f);
                }
            }
        }
    }

    /// <summary>
    /// Returns the name label to the World cache by deactivating it and dropping the reference;
    /// DisplayName fetches one again when needed.
    /// </summary>
    private void UnDisplayName()
    {

        if (landName != null)
        {
            landName.gameObject.SetActive(false);
            landName = null;
        }
    }

    /// <summary>
    /// Shows the shared name label under the tile, with text and label mode chosen by the resource
    /// type. Ordinary types show the owner with an alliance tag. Type 100 shows the alliance. Type
    /// 101 shows the occupant, or the building name when there is no alliance tag. Type 102 shows
    /// the boss building. Types 7 to 10 show the building name for the type. Positions use
    /// tx2d.height, so a texture must already be set.
    /// </summary>
    private void DisplayName(PBRss res)
    {
        if (landName == null)
        {
            landName = World.Instance.GetCacheWorldLandName();
        }
        if (landName != null)
        {
            if (!landName.gameObject.activeSelf)
            {
                landName.gameObject.SetActive(true);
            }

            if (res.type != 7 && res.type != 8 && res.type != 9 && res.type != 10 
                && res.type != 100 && res.type != 101 && res.type != 102)
            {
                landName.gameObject.transform.localPosition = new Vector3(base.transform.parent.localPosition.x, base.transform.parent.localPosition.y - tx2d.height / 2 + 70, -310);

                string str = string.Empty;
                string str1 = !string.IsNullOrEmpty(res.allianceTag) ? "(" + res.allianceTag + ")" : string.Empty;
                // Players who have never renamed see text 2000244 in place of their own name.
                if (Game.Instance.ClientRoleInfo.role_id == res.roleId && Game.Instance.ClientRoleInfo.change_name_count == 0)
                    str = str1 + ExlDataMgr.GetText(2000244);
                else
                    str = str1 + res.roleName;

                // In cross-server mode the owner's server label from WorldLandName is appended.
                if (Game.CrossServerMgr.IsCrossServer && res != null )
                {
                    str += WorldLandName.GetFromServer(res.roleId);
                }

                landName.InitLand(1, res.roleId, str, res.title, level: 0);
                landName.InitLandLv(res.level.ToString());
            }
            else if (res.type == 100)
            {
                landName.gameObject.transform.localPosition = new Vector3(base.transform.parent.localPosition.x, base.transform.parent.localPosition.y - tx2d.height / 2 + 30, -310);

                string str = "(" + res.allianceTag + ")" + res.allianceName;
                landName.InitLand(4, res.allianceId, str, res.title, level: 0);
                landName.InitLandLv(res.level.ToString());
            }
            else if (res.type == 101)
            {
                landName.gameObject.transform.localPosition = new Vector3(base.transform.parent.localPosition.x, base.transform.parent.localPosition.y - tx2d.height / 2, -310);

                string str = string.Empty;
                //If normal player occupy wonder, show his name
                if (!string.IsNullOrEmpty(res.allianceTag))
                    str = "(" + res.allianceTag + ")" + res.roleName;
                else
                    str = ExlField_WorldBuilding.GetBuildingNameById(res.wonderId);

                landName.InitLand(5, res.allianceId, str, res.title, level: 0);
                landName.InitLandLv(res.level.ToString());
            }
            else if(res.type == 102)
            {
                landName.gameObject.transform.localPosition = new Vector3(base.transform.parent.localPosition.x, base.transform.parent.localPosition.y - 50, -310);
                // The boss name is reached through a chain of lookups: the manager's GD id for the
                // wonder, the boss ID for that GD, then the WorldBuilding row for the boss. The
                // same chain appears in SetTexture and PlayBossAnimation.
                int bossGD = Game.WorldBossMgr.GetGDId(res.wonderId);
                int bossID = ExlField_WorldBoss.GetBossIDById(bossGD);
                int wbid = ExlField_WorldBuilding.GetIDByBossID(bossID);
                string str = ExlField_WorldBuilding.GetBuildingNameById(wbid);

                landName.InitLand(6, res.allianceId, str, res.title, level: 0);
            }
            else
            {
                landName.gameObject.transform.localPosition = new Vector3(base.transform.parent.localPosition.x, base.transform.parent.localPosition.y - tx2d.height / 2 + 30, -310);

                string strbuildname = ExlField_WorldBuilding.GetBuildingNameByType(res.type);
                landName.InitLand(3, res.roleId, strbuildname, res.title, level: 0, res: res);
                landName.InitLandLv(res.level.ToString());
            }
        }
    }

    //海盗名字
    private void DisplayPirateName(int level, int num, bool Fire, string tt = "")
    {
        if (landName == null)
        {
            landName = World.Instance.GetCacheWorldLandName();
        }
        if (landName != null)
        {
            if (!landName.gameObject.activeSelf)
            {
                landName.gameObject.SetActive(true);
            }
            landName.gameObject.transform.localPosition = new Vector3(base.transform.parent.localPosition.x, base.transform.parent.localPosition.y - 50, -310);
            landName.InitLand(2, 0, string.Empty, 0, num * 21 + level, Fire, tt);
            landName.InitLandLv(level.ToString());
        }
    }

    /// <summary>
    /// Language change handler. It redraws the tile in full, reusing the last camera object.
    /// </summary>
    void RefrushName()
    {
        if (worldLandData != null)
            SetTexture(worldLandData, CameraObj);
    }


    /// <summary>
    /// Avatar head and wonder overlay owned by this tile; each is created on demand and removed by
    /// its Hide or Destroy method.
    /// </summary>
    private WonderHead wonderHead;
    private GameObject WonderHeadObj;
    private GameObject WonderEffect;
    /// <summary>
    /// 设置每块地内容 此函数为核心部分
    /// </summary>
    /// <param name="build"></param>
    public void SetTexture(WorldLandData build, GameObject obj = null)
    {
        if (build != null && build.Data != null)
        {
            LandType = build.Data.landType;
            WaterType = build.Data.waterType;
        }
        // The cross-server override has to run after the copy above and before any branch reads
        // LandType.
        DetailLandType(build);

        // The initial rotation is captured only once; every redraw starts from it, since branches
        // below rotate the tile.
        if (_InitRotate.x == -1.0f && _InitRotate.y == -1.0f && _InitRotate.z == -1.0f)
        {
            _InitRotate = transform.localEulerAngles;
        }
        transform.localEulerAngles = _InitRotate;

        // Passing "0" stops both shakes and resets their data; branches that need a shake start it
        // again.
        Shake("0");
        Shadow("0");

        if (obj != null)
        {
            CameraObj = obj;
        }

        if (BlinkObj != null)
        {
            Destroy(BlinkObj);
        }

        string res = string.Empty;
        // worldLandData must be set before the private SetTexture calls below, which read its
        // resource to refresh _MinMiracle.
        worldLandData = build;
        DisBaseTexture();
        DisDeepSeaTexture();
        UnDisplayName();
        LandAnim.gameObject.SetActive(false);
        SetWaterEffect(false, -1f);
        SetLandEffect(false);
        UnShowCountryFlag();
        HideWonderBubble();
        HideWonderHead();

        Removecrosserverwing();
        RemoveScroreAndRank();
        RemoveLockObj();
        // build must be non-null from here on, although the checks above allow null.
        WorldUnit unit = World.TransformUnitToLand(build.xIndex, build.yIndex);

        if (build.Data != null)
        {
            name = "land:" + LandType + "pos : " + unit.x + "#" + unit.y;
        }
        else
        {
            name = "land:1pos : " + unit.x + "#" + unit.y;
        }

        isMyCity = false;
        // In cross-server mode the lock overlay is placed on tiles outside the allowed area before
        // the content is drawn.
        ShowLockObj();

        // Resource tiles scan every WorldBuilding row and stop at the first row whose type matches
        // and, for type 5, whose level band also matches.
        if (build.res != null && build.res.type != -1)
        {
            for (int i = 0; i < ExlDataMgr.WorldBuilding.GetRowCount(); i++)
            {
                int type = int.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.WorldBuildingType).ToString());
                res = ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.Res).ToString();
                int x = int.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.X).ToString());
                int y = int.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.Y).ToString());
                string effectRes = ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.EffectRes).ToString();
                float scale = float.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.EffectScale).ToString());
                float effectx = float.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.EffectX).ToString());
                float effecty = float.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.EffectY).ToString());
                int layer = int.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.EffectLayer).ToString());
                float watersacle = float.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.WaterScale).ToString());

                // The land effect is set for each row visited, so the one left shown comes from
                // the last row reached: the matching row when the loop breaks. Types 7 to 10 get
                // effects only once the CVBase building reaches the level in game config argument
                // 94.
                if ((build.res != null && build.res.type != 7
                    && build.res.type != 8
                    && build.res.type != 9
                    && build.res.type != 10) || Game.CityMgr.BuildLevel(BuildingType.CVBase) >= int.Parse(ExlField_GameConfig.GetArg1(94).ToString()))
                {
                    SetLandEffect(true, effectRes, scale, effectx, effecty, layer);
                }
                // The branches for types 4 and 101 have no break, so the scan goes on to the end
                // of the table after drawing them.
                if (build.res.type == type)
                {
                    // Cities (type 5) pick the row whose level band contains the city's level, so
                    // each band has its own texture.
                    if (build.res.type == 5)
                    {
                        if (build.res.roleId == Game.Instance.ClientRoleInfo.role_id)
                        {
                            isMyCity = true;
                        }
                        int worldBuilding_min = int.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.WorldBuilding_Min).ToString());
                        int worldBuilding_max = int.Parse(ExlDataMgr.WorldBuilding.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldBuilding.WorldBuilding_Max).ToString());
                        if (build.res.level >= worldBuilding_min && build.res.level <= worldBuilding_max)
                        {
                            SetTexture(res, x, y, false, true, true);

                            ToSetDeepSeaTexture(build);
                            ToSetBaseTexture(build);
                            DisplayName(build.res);
                            transform.localEulerAngles = new Vector3(90, 180, 0);

                            WorldUnit landUnit = World.TransformLandToUnit(build.res.point.x, build.res.point.y);
                            // Converts the city's point to units and passes it to the World, which
                            // handles the tiles around this city.
                            World.Instance.DetailOtherLands(landUnit);
                            SetWaterEffect(true, watersacle);

                            SetCountryFlag(build.res.level, build.res.countryFlag);

                            if (tx2d != null)
                            {
                                int height = tx2d.height;

                                // Outside cross-server mode, the wing and rank appear only when
                                // leftCount is at least 3, and the wing also needs wonderId 100 or
                                // below. For example leftCount 4 with wonderId 12 shows the rank
                                // "T4-12".
                                if (!Game.CrossServerMgr.IsCrossServer)
                                {
                                    int leftCount = (int)build.res.leftCount;
                                    int wonderID = build.res.wonderId;
                                    if (leftCount >= 3)
                                    {
                                        if (wonderID <= 100)
                                        {
                                            if (crosserverwing == null)
                                            {
                                                GameObject childs = (GameObject)GameAssetCache.LoadPrefab("Prefabs/CrossServer/CrossServerWing", false, true, true);
                                                GameObject child = NGUITools.AddChild(base.gameObject.transform.parent.gameObject, childs);
                                                crosserverwing = child.GetComponent<CrossServerWing>();
                                                crosserverwing.SetRank(wonderID, height);
                                            }
                                            else
                                            {
                                                if (!crosserverwing.gameObject.activeSelf)
                                                {
                                                    crosserverwing.gameObject.SetActive(true);
                                                }
                                                crosserverwing.transform.localPosition = Vector3.zero;
                                                crosserverwing.SetRank(wonderID, height);
                                            }
                                        }

                                        if (ScroreAndRank == null)
                                        {
                                            ScroreAndRank = World.Instance.GetCatchScoreAndRank();
                                            ScroreAndRank.transform.localPosition = base.gameObject.transform.parent.localPosition;
                                            ScroreAndRank.InitRank("T" + leftCount + "-" + wonderID);
                                            ScroreAndRank.InitScroe(string.Empty);
                                            ScroreAndRank.InitScoreHeight(height);
                                        }
                                        else
                                        {
                                            if (!ScroreAndRank.gameObject.activeSelf)
                                            {
                                                ScroreAndRank.gameObject.SetActive(true);
                                            }
                                            ScroreAndRank.transform.localPosition = base.gameObject.transform.parent.localPosition;
                                            ScroreAndRank.InitRank("T" + leftCount + "-" + wonderID);
                                            ScroreAndRank.InitScroe(string.Empty);
                                            ScroreAndRank.InitScoreHeight(height);
                                        }
                                    }
                                }
                                else
                                {
                                    // In cross-server mode the rank text is empty and leftCount is
                                    // shown as the score instead.
                                    if (ScroreAndRank == null)
                                    {
                                        ScroreAndRank = World.Instance.GetCatchScoreAndRank();
                                        ScroreAndRank.transform.localPosition = base.gameObject.transform.parent.localPosition;
                                        ScroreAndRank.InitRank(string.Empty);
                                        ScroreAndRank.InitScroe(build.res.leftCount.ToString());
                                        ScroreAndRank.InitScoreHeight(height);
                                    }
                                    else
                                    {
                                        if (!ScroreAndRank.gameObject.activeSelf)
                                        {
                                            ScroreAndRank.gameObject.SetActive(true);
                                        }
                                        ScroreAndRank.transform.localPosition = base.gameObject.transform.parent.localPosition;
                                        ScroreAndRank.InitRank(string.Empty);
                                        ScroreAndRank.InitScroe(build.res.leftCount.ToString());
                                        ScroreAndRank.InitScoreHeight(height);
                                    }
                                }
                            }
                            break;
                        }
                    }
                    else if (build.res.type == 4)
                    {
                        ToSetDeepSeaTexture(build);
                        ShowQijiWall();
                        SetTexture(res, x, y, true);
                        WorldLandObjStruct baselandstruct = GetBaseLandStruct(WaterType);

                        if (!string.IsNullOrEmpty(build.res.avatar))
                        {
                            // The avatar head is hidden while the wonder is in state 3.
                            // The state is read from this tile's own resource data.
                            if (build.res.state != 3)
                            {
                                ShowWonderHead(build.res);
                            }
                        }

                    }
                    else if (build.res.type == 100)
                    {
                        SetTexture(res, x, y);
                        ToSetDeepSeaTexture(build);
                        ToSetBaseTexture(build);
                        DisplayName(build.res);
                        transform.localEulerAngles = new Vector3(90, 180, 0);
                        SetWaterEffect(true, watersacle);
                        break;
                    }
                    else if (build.res.type == 101)
                    {
                        // Type 101 takes its texture, offsets, shake, shadow and water scale from
                        // the WorldBuilding row of its wonderId. When the row is missing, the
                        // values from the last scanned row are kept.
                        ExlRow ros = ExlDataMgr.WorldBuilding.GetRowById(build.res.wonderId);
                        if (ros != null)
                        {
                            res = ros.GetRowField(ExlField_WorldBuilding.Res).ToString();
                            x = (int)ros.GetRowField(ExlField_WorldBuilding.X);
                            y = (int)ros.GetRowField(ExlField_WorldBuilding.Y);

                            Shake(ros.GetRowField(ExlField_WorldBuilding.ShakeAsset).ToString());
                            Shadow(ros.GetRowField(ExlField_WorldBuilding.ShadowShakeAsset).ToString(), ros.GetRowField(ExlField_WorldBuilding.ShadowRes).ToString(), (float)ros.GetRowField(ExlField_WorldBuilding.ShadowScale));

                            watersacle = (float)ros.GetRowField(ExlField_WorldBuilding.WaterScale);
                        }
                        SetTexture(res, x, y, false);
                        ToSetDeepSeaTexture(build);
                        ToSetBaseTexture(build);
                        DisplayName(build.res);
                        transform.localEulerAngles = new Vector3(90, 180, 0);
                        SetWaterEffect(true, watersacle);
                        ShowWonderBubble(build.res);

                        if (!string.IsNullOrEmpty(build.res.avatar))
                        {
                            // _MinMiracle was refreshed from this data by the SetTexture call
                            // above, so the head is hidden while this wonder is in state 3.
                            if (_MinMiracle != null && _MinMiracle.state != 3)
                            {
                                ShowWonderHead(build.res);
                            }
                        }

                    }
                    else if(build.res.type == 102)
                    {
                        // World boss tiles (type 102) find their WorldBuilding row through the
                        // boss chain. The texture call passes RallyPirate true, which keeps the
                        // mesh hidden, and LandAnim draws the boss.
                        int bossGD = Game.WorldBossMgr.GetGDId(build.res.wonderId);
                        int bossID = ExlField_WorldBoss.GetBossIDById(bossGD);
                        int wbid = ExlField_WorldBuilding.GetIDByBossID(bossID);
                        ExlRow ros = ExlDataMgr.WorldBuilding.GetRowById(wbid);
                        string mate = string.Empty;
                        string rotation = string.Empty;
                        float scaleL = 1.5f;

                        if (ros != null)
                        {
                            res = ros.GetRowField(ExlField_WorldBuilding.Res).ToString();
                            x = (int)ros.GetRowField(ExlField_WorldBuilding.X);
                            y = (int)ros.GetRowField(ExlField_WorldBuilding.Y);
                            watersacle = (float)ros.GetRowField(ExlField_WorldBuilding.WaterScale);
                            mate = ros.GetRowField(ExlField_WorldBuilding.PirateScale).ToString();
                            rotation = ros.GetRowField(ExlField_WorldBuilding.PirateRotation).ToString();
                            scaleL = (float)ros.GetRowField(ExlField_WorldBuilding.Scale);
                        }
                        SetTexture(res, x, y, false, false, false, 1f, 1f, true);
                        LandAnim.InitLoadAnimation(res, mate, rotation, scaleL, true);
                        LandAnim.gameObject.SetActive(true);
                        ToSetDeepSeaTexture(build);
                        ToSetBaseTexture(build);
                        DisplayName(build.res);
                        transform.localEulerAngles = new Vector3(90, 180, 0);
                        SetWaterEffect(true, watersacle);
                        break;
                    }
                    else
                    {
                        ToSetDeepSeaTexture(build);
                        ToSetBaseTexture(build);
                        // Type 6 draws without a name. Other building types show the
                        // hidden-looking base island until CVBase reaches the config level, and
                        // after that their own texture, name and water.
                        if (build.res.type == 6)
                        {
                            UnDisplayName();
                            SetTexture(res, x, y);
                        }
                        else if (Game.CityMgr.BuildLevel(BuildingType.CVBase) < int.Parse(ExlField_GameConfig.GetArg1(94).ToString()))
                        {
                            SetTexture("Textures/WroldLand/BaseLand/daoyu/world_dikuai11", -1, -1, false, true);
                            transform.localEulerAngles = new Vector3(90, 180, 0);
                            SetWaterEffect(true, 0.25f);
                        }
                        else
                        {
                            SetTexture(res, x, y);
                            DisplayName(build.res);
                            transform.localEulerAngles = new Vector3(90, 180, 0);
                            SetWaterEffect(true, watersacle);
                        }
                        break;
                    }
                }
            }
        }
        else if (build != null && build.Data != null && LandType == 11)
        {
            int LandColor = -1;
            int LandOrderNum = -1;
            UnDisplayName();
            transform.localEulerAngles = new Vector3(90, 180, 0);
            int Level = 0;
            int num = 0;
            bool IsPirateHappenning = false;
            if (worldLandData != null)
            {
                // A running pirate countdown starts the effect on the data and marks the label as
                // active; without one the manager is asked to check the cooldown for this unit.
                int countdown = Game.PirateMgr.GetCountDown(worldLandData.xIndex, worldLandData.yIndex);
                if (countdown > 0)
                {
                    worldLandData.SetPirateEffect(countdown);
                    IsPirateHappenning = true;
                    if (Game.PirateMgr.GetADictionary("Pirate" + build.xIndex + build.yIndex) != null)
                    {
                        Level = Game.PirateMgr.GetADictionary("Pirate" + build.xIndex + build.yIndex).Level;
                        num = Game.PirateMgr.GetADictionary("Pirate" + build.xIndex + build.yIndex).num;
                        Game.PirateMgr.SavePirateInfo(build.xIndex, build.yIndex, Level, num);
                    }
                    else
                    {
                        string save = PlayerPrefs.GetString("Pirate" + build.xIndex + build.yIndex);
                        if (!string.IsNullOrEmpty(save))
                        {
                            Hashtable cached = (Hashtable)NGUIJson.jsonDecode(save);
                            Level = int.Parse(cached["level"].ToString());
                            num = int.Parse(cached["num"].ToString());
                            Game.PirateMgr.SavePirateInfo(build.xIndex, build.yIndex, Level, num);
                            GameDebug.Log("从新缓存一下", "MyDebug=");
                        }
                    }
                }
                else
                {
                    Game.PirateMgr.ContainPirateCDAndSendMessage(unit.x, unit.y);
                }
            }

            if (Game.PirateMgr.GetADictionary("Pirate" + build.xIndex + build.yIndex) != null)
            {
                int geted_pirateLv = Game.PirateMgr.GetADictionary("Pirate" + build.xIndex + build.yIndex).StrongholdLevel;
                int geted_pirateDay = Game.PirateMgr.GetADictionary("Pirate" + build.xIndex + build.yIndex).DayTime;
                if (geted_pirateLv == Game.PirateMgr.StrongHoldLevelForPirate && geted_pirateDay == Game.PirateMgr.GetDay())
                {
                    Level = Game.PirateMgr.GetADictionary("Pirate" + build.xIndex + build.yIndex).Level;
                    num = Game.PirateMgr.GetADictionary("Pirate" + build.xIndex + build.yIndex).num;
                }
                else
                {
                    // Stale entries get a new weighted level between Min and Max and a random kind
                    // for that level, which are saved back.
                    Level = GetPirateLevel(Game.PirateMgr.Min, Game.PirateMgr.Max);
                    num = GetPirateNum(Level);
                    Game.PirateMgr.SavePirateInfo(build.xIndex, build.yIndex, Level, num);
                }
            }
            else
            {
                string save = PlayerPrefs.GetString("Pirate" + build.xIndex + build.yIndex);
                if (string.IsNullOrEmpty(save))
                {
                    Level = GetPirateLevel(Game.PirateMgr.Min, Game.PirateMgr.Max);
                    num = GetPirateNum(Level);
                    Game.PirateMgr.SavePirateInfo(build.xIndex, build.yIndex, Level, num);
                }
                else
                {
                    Hashtable cached = (Hashtable)NGUIJson.jsonDecode(save);

                    if (cached.ContainsKey("StrongholdLevel") && cached.ContainsKey("DayTime"))
                    {
                        int geted_pirateLv = int.Parse(cached["StrongholdLevel"].ToString());
                        int geted_pirateDay = int.Parse(cached["DayTime"].ToString());

                        if (geted_pirateLv == Game.PirateMgr.StrongHoldLevelForPirate && geted_pirateDay == Game.PirateMgr.GetDay())
                        {
                            Level = int.Parse(cached["level"].ToString());
                            // A cached level of 0 is treated as missing and rolled again.
                            if (Level == 0)
                            {
                                Level = GetPirateLevel(Game.PirateMgr.Min, Game.PirateMgr.Max);
                                num = GetPirateNum(Level);
                                Game.PirateMgr.SavePirateInfo(build.xIndex, build.yIndex, Level, num);
                            }
                            else
                            {
                                num = int.Parse(cached["num"].ToString());
                                if (num >= Game.PirateMgr.PirateKinds)
                                {
                                    num = 0;
                                }
                                Game.PirateMgr.SavePirateInfo(build.xIndex, build.yIndex, Level, num);
                            }
                        }
                        else
                        {
                            Level = GetPirateLevel(Game.PirateMgr.Min, Game.PirateMgr.Max);
                            num = GetPirateNum(Level);
                            Game.PirateMgr.SavePirateInfo(build.xIndex, build.yIndex, Level, num);
                        }
                    }
                    else
                    {
                        Level = GetPirateLevel(Game.PirateMgr.Min, Game.PirateMgr.Max);
                        num = GetPirateNum(Level);
                        Game.PirateMgr.SavePirateInfo(build.xIndex, build.yIndex, Level, num);
                    }
                }
            }
            // The kind is clamped to the number of pirate kinds, and a level of 0 falls back to 5,
            // so GetPirateLine always gets usable keys.
            if (num >= Game.PirateMgr.PirateKinds)
            {
                num = 0;
            }

            if (Level == 0)
            {
                Level = 5;
            }

            ExlRow row2 = ExlField_WorldBuilding.GetPirateLine(Level, num);
            string Scale = "0";
            string ro = "0";
            if (row2 != null)
            {
                res = row2.GetRowField(ExlField_WorldBuilding.Res).ToString();
                Scale = row2.GetRowField(ExlField_WorldBuilding.PirateScale).ToString();
                ro = row2.GetRowField(ExlField_WorldBuilding.PirateRotation).ToString();
                Shake(row2.GetRowField(ExlField_WorldBuilding.ShakeAsset).ToString());
                // For pirates the row's X and Y fields are passed as the texture offsets.
                LandColor = int.Parse(row2.GetRowField(ExlField_WorldBuilding.X).ToString());
                LandOrderNum = int.Parse(row2.GetRowField(ExlField_WorldBuilding.Y).ToString());
                float watersacle = float.Parse(row2.GetRowField(ExlField_WorldBuilding.WaterScale).ToString());
                string effectRes = row2.GetRowField(ExlField_WorldBuilding.EffectRes).ToString();
                float scale = float.Parse(row2.GetRowField(ExlField_WorldBuilding.EffectScale).ToString());
                float effectx = float.Parse(row2.GetRowField(ExlField_WorldBuilding.EffectX).ToString());
                float effecty = float.Parse(row2.GetRowField(ExlField_WorldBuilding.EffectY).ToString());
                int layer = int.Parse(row2.GetRowField(ExlField_WorldBuilding.EffectLayer).ToString());
                SetWaterEffect(true, watersacle);
                SetLandEffect(true, effectRes, scale, effectx, effecty, layer);
            }

            // Rally pirates are drawn by LandAnim with the texture hidden; other pirates show
            // their texture, and tiles on even rows are mirrored by setting y rotation to 0.
            if (ExlField_PirateData.IsRallyPirate(Level, num))
            {
                SetTexture(res, LandColor, LandOrderNum, false, false, false, 1f, 1f, true);
                LandAnim.InitLoadAnimation(res, Scale, ro, 0f, false);
                LandAnim.gameObject.SetActive(true);
            }
            else
            {
                SetTexture(res, LandColor, LandOrderNum, false, true, false, 1, 1, false);
                if (worldLandData != null && worldLandData.yIndex % 2 == 0)
                {
                    _CurrRotate = transform.localEulerAngles;
                    _CurrRotate.y = 0;
                    transform.localEulerAngles = _CurrRotate;
                }
            }
            DisplayPirateName(Level, num, IsPirateHappenning);
        }
        else if (build != null && build.Data != null && LandType >= 12 && LandType <= 25)
        {
            // Grouped land types 12 to 25 are drawn once per block: only a unit with x divisible
            // by 8 and y by 16 draws the large texture. For example unit (16,32) draws and (17,32)
            // gets a hidden placeholder.
            if (unit.x % 8 == 0
                && unit.y % 16 == 0)
            {
                for (int i = 0; i < ExlDataMgr.WorldLand.GetRowCount(); i++)
                {
                    int landtype = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.LandType).ToString());
                    if (landtype == LandType)
                    {
                        res = ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Res).ToString();
                        int x = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.X).ToString());
                        int y = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Y).ToString());
                        float landScale = 1f;
                        float scale = float.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.LandScale).ToString());
                        // Arguments are positional, so the table's LandScale value goes into
                        // landScale and multiplies the mesh size, while the 1f goes into the
                        // unused scale.
                        SetTexture(res, x, y, false, true, false, landScale, scale);
                    }
                }
            }
            else
            {
                SetTexture("Textures/WroldLand/BaseLand/SJ-qiancheng", -1, -1, false, false);
            }
        }
        else if (build.Data != null && build.Data != null && LandType >= 41 && LandType <= 52)
        {
            // Deep-sea types 41 to 52 keep the main mesh hidden on the water texture and show the
            // overlay from every matching WorldLand row.
            for (int i = 0; i < ExlDataMgr.WorldLand.GetRowCount(); i++)
            {
                int landtype = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.LandType).ToString());
                if (landtype == LandType)
                {
                    res = ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Res).ToString();
                    int x = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.X).ToString());
                    int y = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Y).ToString());
                    SetTexture("Textures/WroldLand/BaseLand/water", -1, -1, false, false);
                    SetDeepSeaTexture(res, WaterType);
                }
            }
            UnDisplayName();
        }
        else
        {
            // Remaining tiles take the first WorldLand row whose ID equals the water type; tiles
            // with no land data take the very first row.
            for (int i = 0; i < ExlDataMgr.WorldLand.GetRowCount(); i++)
            {
                int waterid = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.ID).ToString());
                float watersacle = float.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.WaterScale).ToString());
                if (build.Data == null || (build.Data != null && waterid == WaterType))
                {
                    res = ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Res).ToString();
                    int x = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.X).ToString());
                    int y = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Y).ToString());
                    // Types other than 1 to 4 are drawn visible with water. Type 4 shows the wall,
                    // visible only when resource data exists. Type 2 adds the deep sea except on
                    // the wall tiles. Types 1 and 3 are drawn hidden.
                    if (build.Data != null && LandType != 1 && LandType != 2 && LandType != 3
                        && LandType != 4)
                    {
                        SetTexture(res, x, y);

                        ToSetBaseTexture(build);
                        SetWaterEffect(true, watersacle);
                    }
                    else if (build.Data != null && LandType == 4) //奇迹类型
                    {
                        ShowQijiWall();
                        if (build.res == null)
                        {
                            SetTexture(res, x, y, true, false);
                        }
                        else
                        {
                            SetTexture(res, x, y, true, true);
                        }
                    }
                    else if (build.Data != null && LandType == 2) //深海中间类型
                    {
                        if (isGreatWall(build.xIndex, build.yIndex))
                        {
                            SetTexture(res, x, y, false, false);
                        }
                        else
                        {
                            SetTexture(res, x, y, false, false);
                            ToSetDeepSeaTexture(build);
                        }

                    }
                    else
                    {
                        if (build.Data != null && LandType == 3)
                        {
                            ShowQijiWall();
                        }
                        SetTexture(res, x, y, false, false);
                    }

                    // A Rotation field of 1 flips the tile 180 degrees around z.
                    int rotation = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Rotation).ToString());
                    if (rotation == 1)
                    {
                        transform.localEulerAngles = new Vector3(90, 180, 180);
                    }
                    else
                    {
                        transform.localEulerAngles = new Vector3(90, 180, 0);
                    }

                    UnDisplayName();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Hands the lock overlay back by deactivating it and dropping the reference.
    /// </summary>
    private void RemoveLockObj()
    {
        if (LockObj != null)
        {
            if (LockObj.gameObject.activeSelf)
            {
                LockObj.gameObject.SetActive(false);
            }
            LockObj = null;
        }
    }

    /// <summary>
    /// In cross-server mode, places the lock overlay on tiles outside the Xmin..Xmax and Ymin..Ymax
    /// window. Tiles without land data take their unit from the parent's pixel position.
    /// </summary>
    private void ShowLockObj()
    {
        if (Game.CrossServerMgr.IsCrossServer && worldLandData != null)
        {
            if (worldLandData.Data != null)
            {
                int x = worldLandData.Data.xIndex;
                int y = worldLandData.Data.yIndex;

                if (x < Game.CrossServerMgr.Xmin || x > Game.CrossServerMgr.Xmax || y < Game.CrossServerMgr.Ymin || y > Game.CrossServerMgr.Ymax)
                {
                    CreatLockLand();
                }
            }
            else
            {
                WorldUnit unit = World.TransfromPixelToUnit(gameObject.transform.parent.localPosition.x, gameObject.transform.parent.localPosition.y);
                int unitx = (int)unit.x;
                int unity = (int)unit.y;

                if (unitx < Game.CrossServerMgr.Xmin || unitx > Game.CrossServerMgr.Xmax || unity < Game.CrossServerMgr.Ymin || unity > Game.CrossServerMgr.Ymax)
                {
                    CreatLockLand();
                }
            }
        }
    }

    /// <summary>
    /// Reuses the lock object when this tile still holds one, otherwise takes one from the World.
    /// </summary>
    private void CreatLockLand()
    {
        if (LockObj != null)
        {
            if (!LockObj.gameObject.activeSelf)
            {
                LockObj.gameObject.SetActive(true);
            }
            LockObj.transform.localPosition = gameObject.transform.parent.localPosition;
        }
        else
        {

            LockObj = World.Instance.GetLockLand();
            LockObj.transform.localPosition = gameObject.transform.parent.localPosition;
        }
    }
    /// <summary>
    /// True for unit (519,1025), or for a unit inside x 507 to 518 and y 1019 to 1031 lying on one
    /// of the diagonals where x + y is 1531, 1532, 1543 or 1544, or y - x is 506, 507, 518 or 519.
    /// For example (510,1022) has sum 1532 and returns true.
    /// </summary>
    private bool isGreatWall(int unitx, int unity)
    {
        if (unitx == 519 && unity == 1025)
        {
            return true;
        }
        else
        {
            if (unitx < 507 || unitx > 518 || unity < 1019 || unity > 1031)
            {
                return false;
            }
            else
            {
                if (unitx + unity == 1532 || unitx + unity == 1531 || unitx + unity == 1544 || unitx + unity == 1543 ||
                    unity - unitx == 518 || unity - unitx == 506 || unity - unitx == 519 || unity - unitx == 507)
                {
                    return true;
                }
            }
        }
        return false;
    }

    // 展示奇迹墙
    private void ShowQijiWall()
    {
        // The wall is a single static object shared by all tiles, created once under the tile's
        // grandparent at a fixed position and only reactivated afterwards; it is never shown in
        // cross-server mode.
        if (Game.CrossServerMgr.IsCrossServer)
        {
            return;
        }
        if (WorldQiji != null)
        {
            WorldQiji.SetActive(true);
            WorldQiji.transform.localPosition = new Vector3(65664, 65472, -107.63f);
        }
        else
        {
            GameObject child = (GameObject)GameAssetCache.LoadPrefab("Prefabs/World/WorldQiJi/WorldQiJi", false, true, true);
            WorldQiji = NGUITools.AddChild(gameObject.transform.parent.parent.gameObject, child);
            WorldQiji.transform.localPosition = new Vector3(65664, 65472, -107.63f);
        }
    }

    /// <summary>
    /// 播放Boss3D动画
    /// </summary>
    /// <param name="state"></param>
    public void PlayBossAnimation(AnimationEnum state)
    {
        TempWorldBossdate = null;
        if (worldLandData != null && worldLandData.res != null)
        {
            int GD = Game.WorldBossMgr.GetGDId(worldLandData.res.wonderId);
            string mate = ExlField_WorldBoss.GetWorldBossMaterial(GD);
            int bossId = ExlField_WorldBoss.GetBossIDById(GD);
            string ani = ExlField_BossAction.GetBossAnimation(bossId, state);
            string effectRes = ExlField_BossAction.GetBossEffect(bossId, state);
            string alter = ExlField_BossAction.GetAlterDispear(bossId, state);
            int matenum = 0;
            if (state == AnimationEnum.Crit)
            {
                matenum = ExlField_BossAction.GetChangeMaterialWhenCrit(bossId);
            }
            if (LandAnim != null)
                LandAnim.PlayBossAnimation(this, state, ani, effectRes, alter, matenum, mate);
        }
    }

    /// <summary>
    /// 设置特殊地块（奇迹）传送的时间。在传送传送源地块的时候 前提是战斗动画播放完
    /// </summary>
    /// <param name="data"></param>
    public void SetWorldBossTransmitOverData(WorldLandData data)
    {
        // Stores the tile to redraw when the transmit animation ends; see WorldBossTransmitOver.
        TempWorldBossdate = data;
    }


    WorldLandData TempWorldBossdate;
    /// <summary>
    /// 播放Boss待机动画
    /// </summary>
    public void PlayBossIdleAnimation()
    {
        PlayBossAnimation(AnimationEnum.Idle);
    }

    /// <summary>
    /// 世界BossTransmit动画结束处理
    /// </summary>
    public void WorldBossTransmitOver()
    {
        if (TempWorldBossdate != null)
        {
            TempWorldBossdate.RemoveLandEffect();
        }
        else if (worldLandData != null)
        {
            worldLandData.RemoveLandEffect();
        }
        else
        {
            // Nothing happens without either data record.
            return;
        }

        if (TempWorldBossdate != null && TempWorldBossdate.worldLandObj != null)
        {
            TempWorldBossdate.worldLandObj.SetTexture(TempWorldBossdate);
        }
        else if (TempWorldBossdate != null)
        {
            SetTexture(TempWorldBossdate);
        }
    }

    /// <summary>
    /// 地块震动
    /// </summary>
    /// <param name="shakeAsset"></param>
    private void Shake(string shakeAsset)
    {
        if (string.IsNullOrEmpty(shakeAsset) || shakeAsset == "0")
        {
            ShakeObj.IsShake = false;
            ShakeObj.SetInitData();
            _IsShake = false;
        }
        else
        {
            _IsShake = true;
            ShakeObj.Shake_bw(shakeAsset);
        }
    }

    /// <summary>
    /// 影子震动
    /// </summary>
    /// <param name="shakeAsset"></param>
    private void Shadow(string shakeAsset, string res = "0", float scale = 0f)
    {
        if (string.IsNullOrEmpty(shakeAsset) || shakeAsset == "0")
        {
            // Stopping before any shadow exists has nothing to reset.
            if (ShadowShakeObj == null)
            {
                return;
            }
            if (ShadowObj != null)
            {
                ShadowObj.gameObject.SetActive(false);
            }
            ShadowShakeObj.IsShake = false;
            ShadowShakeObj.SetInitData();
            _IsShadowShake = false;
        }
        else
        {
            if (ShadowShakeObj == null)
            {
                GameObject prefab = GameAssetCache.LoadPrefab("Prefabs/World/WorldShadow", false, true, true) as GameObject;
                if (prefab != null)
                {
                    GameObject go = NGUITools.AddChild(gameObject, prefab);
                    ShadowObj = go.GetComponent<WorldShadow>();
                    ShadowObj.InitWorldShadow(res, scale);
                    ShadowShakeObj = ShadowObj.ShakeObj;
                }
            }

            if (ShadowObj != null)
            {
                ShadowObj.gameObject.SetActive(true);
            }

            if (ShadowShakeObj != null)
            {
                _IsShadowShake = true;
                ShadowShakeObj.Shake_bw(shakeAsset);
            }
        }
    }

    /// <summary>
    /// Redraws only the base water texture for the tile's water type, without resources or
    /// decorations. WaterType is not read from build here, so it keeps the value from the last
    /// SetTexture(WorldLandData).
    /// </summary>
    public void LoadBaseWorldLandRes(WorldLandData build)
    {
        string res = string.Empty;
        worldLandData = build;
        DisBaseTexture();
        DisDeepSeaTexture();
        for (int i = 0; i < ExlDataMgr.WorldLand.GetRowCount(); i++)
        {
            int waterid = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.ID).ToString());
            if (build.Data != null && waterid == WaterType)
            {
                res = ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Res).ToString();
                int x = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.X).ToString());
                int y = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Y).ToString());
                SetTexture(res, x, y);
                ToSetBaseTexture(build);
                int rotation = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Rotation).ToString());
                if (rotation == 1)
                {
                    transform.localEulerAngles = new Vector3(90, 180, 180);
                }
                else
                {
                    transform.localEulerAngles = new Vector3(90, 180, 0);
                }
                UnDisplayName();
                break;
            }
        }
    }

    /// <summary>
    /// Returns the texture, offsets and rotation of the WorldLand row whose ID equals type. The
    /// last match wins, and null is returned when none matches.
    /// </summary>
    private WorldLandObjStruct GetBaseLandStruct(int type)
    {
        WorldLandObjStruct baseLandStruct = null;
        for (int i = 0; i < ExlDataMgr.WorldLand.GetRowCount(); i++)
        {
            int worldLandType = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.ID).ToString());
            if (worldLandType == type)
            {
                baseLandStruct = new WorldLandObjStruct();

                baseLandStruct.res = ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Res).ToString();
                baseLandStruct.x = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.X).ToString());
                baseLandStruct.y = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Y).ToString());
                baseLandStruct.ro = int.Parse(ExlDataMgr.WorldLand.GetFieldByRowIndexAndFieldIndex(i, ExlField_WorldLand.Rotation).ToString());
            }
        }
        return baseLandStruct;
    }

    /// <summary>
    /// Rolls a pirate level from the comma-separated weights in ExlField_PirateRnd, starting at min
    /// and moving one level per weight, then clamps the result to max. For example weights "1,2,3"
    /// give a total of 6; a roll of 2 minus 1 leaves 1, minus 2 leaves -1, so min + 1 is returned.
    /// With WorldAttackData set, attackLevel is read but min or max is still returned.
    /// </summary>
    public static int GetPirateLevel(int min, int max, bool WorldAttackData = false)
    {
        int attackLevel = 0;
        if (WorldAttackData)
        {
            attackLevel = ExlField_PirateRnd.GetAttackLevel();
        }
        else
        {
            string pro = ExlField_PirateRnd.GetPro();
            string[] weights = pro.Split(',');
            int total = 0;
            for (int i = 0; i < weights.Length; i++)
            {
                total += int.Parse(weights[i]);
            }
            int roll = (int)(UnityEngine.Random.value * total);
            for (int i = 0; i < weights.Length; i++)
            {
                roll -= int.Parse(weights[i]);
                if (roll < 0)
                {
                    if (min < max)
                    {
                        return min;
                    }
                    return max;
                }
                min++;
            }
        }
        if (min < max)
        {
            return min;
        }
        return max;
    }

    /// <summary>
    /// Counts the PirateData rows at this level and returns a random index below that count, so a
    /// level with no rows returns 0.
    /// </summary>
    public static int GetPirateNum(int level)
    {
        int count = 0;
        ExlRow row = null;
        for (int i = 0; i < ExlDataMgr.PirateData.GetRowCount(); i++)
        {
            row = ExlDataMgr.PirateData.GetRowByIndex(i);
            if (row != null && (int)row.GetRowField(ExlField_PirateData.Pirate_LV) == level)
            {
                count++;
            }
        }
        int num = (int)(UnityEngine.Random.value * count);
        return num;
    }

    /// <summary>
    /// In cross-server mode, land types 2, 3, 4 and 11 are drawn as type 1 with water type 1.
    /// </summary>
    private void DetailLandType(WorldLandData build)
    {
        if (Game.CrossServerMgr.IsCrossServer && build != null && build.Data != null && DetailLandForCrossServer(build.Data.landType))
        {
            LandType = 1;
            WaterType = 1;
        }
    }

    public static bool DetailLandForCrossServer(byte landtype)
    {
        if (landtype == 2 || landtype == 3 || landtype == 4 || landtype == 11)
        {
            return true;
        }
        return false;
    }
}
