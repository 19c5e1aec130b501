/*
 * Manages one displayed resource made of pooled ResourceItem children. SetRes and its variants
 * take a resource ID or a table row, hide the current items, apply depth and then activate the
 * detail items. SetResDetail looks up the details for a resource ID, scanning the ResourcesDetail
 * table on first use and caching the (detail id, type) pairs per resource ID afterwards.
 * GetFreeResItem reuses an item with the same detail ID, then an idle item of matching type and
 * particle name, and otherwise instantiates a new child. The remaining setters apply state,
 * colour, scale, rotation or visibility to the pooled items, mostly only to those marked Working.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class ResourceMgr : MonoBehaviour
{
    /// <summary>
    /// Pool of child items. Items are reused rather than destroyed, except when DestroyAll or a
    /// resource change in SetRes(int) clears them.
    /// </summary>
    private List<ResourceItem> _ResourceItemList = new List<ResourceItem>();
    /// <summary>
    /// Cache from resource ID to its detail entries. It is filled on the first SetResDetail for an
    /// ID and cleared only by DestroyAll.
    /// </summary>
    private Dictionary<int, List<SResourceDetail>> _detailIdList = new Dictionary<int, List<SResourceDetail>>();
    /// <summary>
    /// Last scale passed to SetScale, returned by GetCurrScale; starts at 1.
    /// </summary>
    private float _CurrScale = 1f;

    public bool IsSortRender;

    private UIPanel _UIPanel;

    private int _ResId;

    private UISortBehavior _SortBehavior;
    /// <summary>
    /// State stamped onto items through SetResource; SetColor and SetResAllItemsActive filter items
    /// by it.
    /// </summary>
    private EResourceState _ResState = EResourceState.E_None;

    #region
    private void Start()
    {

    }

    private void Update()
    {
    }
    #endregion

    public int ResId
    {
        get
        {
            return _ResId;
        }
    }

    /// <summary>
    /// The state is stored before the same-ID check, so calling again with the current ID updates
    /// _ResState but rebuilds nothing. A different ID destroys all child objects and empties the
    /// pool before loading, but the detail cache is kept.
    /// </summary>
    public void SetRes(int resId, int depth,EResourceState resState=EResourceState.E_Normal)
    {
        if (resId <= 0)
        {
            return;
        }
        _ResState = resState;
        if (_ResId == resId)
        {
            return;
        }

        _ResId = resId;

        if (transform.childCount > 0)
        {
            NGUITools.DestroyChildren(transform);

            if (_ResourceItemList != null)
                _ResourceItemList.Clear();
        }
        SetRes(ExlDataMgr.ResourcesData.GetRowById(resId), depth, _ResState);
    }
    /// <summary>
    /// Unlike SetRes(int), this reloads even when the ID is unchanged and does not destroy existing
    /// children, so the current pool is reused.
    /// </summary>
    public void SetResAndInit(int resId, int depth, EResourceState resState = EResourceState.E_Normal)
    {

        if (resId <= 0)
        {
            return;
        }
        _ResState = resState;
        _ResId = resId;
        SetRes(ExlDataMgr.ResourcesData.GetRowById(resId), depth, _ResState);
    }
    public void SetResAndInit(ExlRow line, int depth, EResourceState resState = EResourceState.E_Normal)
    {
        if (line == null)
        {
            return;
        }
        _ResState = resState;
        // The row's ID is parsed from its text form, so a non-numeric field throws here.
        _ResId = int.Parse(line.GetRowField(ExlField_Resources.ID).ToString());
        SetRes(line, depth, _ResState);
    }

    /// <summary>
    /// Steps run in this order: hide every item, set depth from the row, mark all items idle, then
    /// activate only the details of this resource. Items that SetResDetail does not reclaim stay
    /// hidden and idle and can be reused.
    /// </summary>
    public void SetRes(ExlRow row, int depth, EResourceState resState = EResourceState.E_Normal)
    {
        if (row == null)
        {
            return;
        }
        _ResState = resState;
        SetResItemsActive(false);
        SetProperty(row, depth);
        SetWalkingAll(false);
        SetResDetail(int.Parse(row.GetRowField(ExlField_Resources.ID).ToString()), depth);

        if (IsSortRender && SortBehavior != null)
        {
            SortBehavior.ReUpdate();
        }
    }

    /// <summary>
    /// Adds the details of another resource on top of the current ones without clearing them first;
    /// _ResId is left unchanged.
    /// </summary>
    public void AddRes(int resId, int depth)
    {
        if (resId <= 0)
        {
            return;
        }
        SetResDetail(resId, depth);
    }
    /// <summary>
    /// Matching items become idle and hidden, which makes them candidates for reuse through the
    /// idle-item search in GetFreeResItem.
    /// </summary>
    public void RemoveRes(int resId)
    {
        if (_ResourceItemList != null)
        {
            lock (_ResourceItemList)
            {
                foreach (ResourceItem item in _ResourceItemList)
                {
                    if (item != null)
                    {
                        if (resId == item.ResId)
                        {
                            item.Working = false;
                            item.Active = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Cached path: replays the stored (id, type) pairs. First-use path: scans every
    /// ResourcesDetail row for this resource ID and records each entry that got an item. For
    /// example, if three rows match but one yields no item, only two entries are cached, and later
    /// calls will not try the third again.
    /// </summary>
    public void SetResDetail(int resId, int depth)
    {
        if (_detailIdList.ContainsKey(resId))
        {
            int tempCount = _detailIdList[resId].Count;
            List<SResourceDetail> tempList = _detailIdList[resId];
            for (int i = 0; i < tempCount; i++)
            {
                SResourceDetail tempRes = tempList[i];
                ResourceItem resItem = GetFreeResItem(tempRes.Id, tempRes.ResourceType);
                if (resItem == null)
                {
                    continue;
                }

                // Particle items are restarted after SetResource so the effect plays again on
                // reuse.
                resItem.Active = true;
                resItem.SetResource(tempRes.Id, depth, _ResState);
                if (resItem.ResourceType == EResourceType.E_RES_PARTICLE_EFFECT)
                {
                    resItem.ParticlePlay();
                }
                resItem.Working = true;
                resItem.ResId = resId;
            }
        }
        else
        {
            int tempCount = ExlDataMgr.ResourcesDetail.GetRowCount();
            List<SResourceDetail> tempList = new List<SResourceDetail>();
            for (int i = 0; i < tempCount; i++)
            {
                ExlRow row = ExlDataMgr.ResourcesDetail.GetRowByIndex(i);
                if (row != null)
                {
                    if (int.Parse(row.GetRowField(ExlField_ResourcesDetail.ResourcesId).ToString()) == resId)
                    {
                        ResourceItem resItem = GetFreeResItem(row);
                        if (resItem == null)
                        {
                            continue;
                        }
                        SResourceDetail temp;
                        temp = new SResourceDetail();
                        temp.Id = (int)(row.GetRowField(ExlField_ResourcesDetail.ID));
                        temp.ResourceType = (EResourceType)(int)row.GetRowField(ExlField_ResourcesDetail.ResourcesType);

                        resItem.Working = true;
                        resItem.Active = true;
                        resItem.SetResource(temp.Id, depth, _ResState);
                        if (resItem.ResourceType == EResourceType.E_RES_PARTICLE_EFFECT)
                        {
                            resItem.ParticlePlay();
                        }
                        resItem.ResId = resId;
                        tempList.Add(temp);
                    }
                }

            }
            // Add throws if the key already exists, but this branch runs only when the key is
            // absent.
            _detailIdList.Add(resId, tempList);
        }
    }

    /// <summary>
    /// The copy is created as a child but is not added to _ResourceItemList, so the pool-wide
    /// setters here never reach it.
    /// </summary>
    public ResourceItem CopyResItemDetail(ResourceItem item)
    {
        if (item == null) {
            return null;
        }
        var temp = CreateResItem();
        temp.SetResource(item.ResDetailId, 1);
        temp.ResId = item.ResId;
        return temp;
    }

    #region 其他属性设置

    public void SetProperty(ExlRow row, int defaultDepth)
    {
        if (row == null)
        {
            return;
        }
        // A table depth of zero or less falls back to the caller's value. For example, row depth 0
        // with defaultDepth 5 gives 5.
        int depth = int.Parse(row.GetRowField(ExlField_Resources.Depth).ToString());
        if (depth <= 0)
        {
            depth = defaultDepth;
        }
        SetDepth(depth);
    }

    /// <summary>
    /// The depth is written to the panel and to the local z position. Every pooled item except
    /// particle and plane-texture items also receives it, whether working or not.
    /// </summary>
    public void SetDepth(int depth)
    {
        if (ResourceUIPanel != null && ResourceUIPanel.depth != depth)
        {
            ResourceUIPanel.depth = depth;
        }

        Vector3 temp = gameObject.transform.localPosition;
        temp.z = depth;
        gameObject.transform.localPosition = temp;

        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item.ResourceType != EResourceType.E_RES_PARTICLE_EFFECT && item.ResourceType != EResourceType.E_RES_PLANE_TEXTURE)
            {
                item.SetDepth(depth);
            }
        }
    }

    public UIPanel ResourceUIPanel
    {
        get
        {
            if (_UIPanel == null)
            {
                _UIPanel = GetComponent<UIPanel>();
            }
            return _UIPanel;
        }
    }
    #endregion

    /// <summary>
    /// Parses the detail ID and type from the row's text and then applies the same reuse rules as
    /// the overload below.
    /// </summary>
    private ResourceItem GetFreeResItem(ExlRow row)
    {
        if (row == null)
        {
            return null;
        }
        int id = int.Parse(row.GetRowField(ExlField_ResourcesDetail.ID).ToString());
        EResourceType type = (EResourceType)int.Parse(row.GetRowField(ExlField_ResourcesDetail.ResourcesType).ToString());
        return GetFreeResItem(id, type);
    }
    /// <summary>
    /// Lookup order: an item already bound to this detail ID, even if it is working; then an idle
    /// item of the same type whose non-empty ParticleName equals the atlas name for the detail;
    /// otherwise a new child. Detail IDs below 1 return null.
    /// </summary>
    private ResourceItem GetFreeResItem(int detailId, EResourceType type)
    {
        lock (_ResourceItemList)
        {
            if (detailId < 1)
            {
                return null;
            }
            ResourceItem freeitem = GetResItem(detailId);
            if (freeitem != null)
            {
                return freeitem;
            }

            string tempName = string.Empty;
            foreach (ResourceItem item in _ResourceItemList)
            {
                if (item != null && item.Working == false)
                {
                    // Depends only on detailId, so the same value is computed again on each loop
                    // pass.
                    tempName = ExlField_ResourcesDetail.GetAtlasName(detailId);
                    if (item.ResourceType == type && item.ParticleName == tempName && !string.IsNullOrEmpty(item.ParticleName))
                    {
                        return item;
                    }
                }
            }
            freeitem = CreateResItem();
            if (freeitem != null)
            {
                // New items are pooled here so later calls can find and reuse them.
                _ResourceItemList.Add(freeitem);
            }

            return freeitem;
        }
    }

    public ResourceItem GetResItem(int detailId)
    {
        if (detailId < 1)
        {
            return null;
        }
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item != null && item.ResDetailId == detailId)
            {
                return item;
            }
        }
        return null;
    }

    /// <summary>
    /// Linear search comparing each item's clipName; the first match wins.
    /// </summary>
    public ResourceItem GetResItemByResName(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item != null && item.clipName == name)
            {
                return item;
            }
        }
        return null;
    }

    private ResourceItem CreateResItem()
    {
        // The layer is set on the loaded prefab before AddChild, so the new child is created on
        // this object's layer.
        GameObject resItemObj = GameAssetCache.LoadPrefab("Prefabs/ResourceMgr/ResourceItem", false, true, true) as GameObject;
        resItemObj.layer = gameObject.layer;
        GameObject obj = NGUITools.AddChild(gameObject, resItemObj);
        return (ResourceItem)obj.GetComponent<ResourceItem>();
    }

    /// <summary>
    /// Only hiding is acted on. Passing true returns at once, so items are never shown through this
    /// method.
    /// </summary>
    public void SetResItemsActive(bool active)
    {
        if (active)
        {
            return;
        }
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item != null && item.Active != active)
            {
                item.Active = active;
            }
        }
    }

    /// <summary>
    /// Shows or hides only items that match both the current state and the current resource ID.
    /// </summary>
    public void SetResAllItemsActive(bool active)
    {
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item != null && item.Active != active && item._ItemState == _ResState && item.ResId == _ResId)
            {
                item.Active = active;
            }
        }
    }

    public bool Active
    {
        get
        {
            return gameObject.activeSelf;
        }
        // Because SetResItemsActive ignores true, setting Active to true shows only the
        // GameObject, and items keep whatever active flag they had.
        set
        {
            SetResItemsActive(value);
            if ( gameObject.activeSelf != value)
            {
                gameObject.SetActive(value);
            }
        }
    }

    public void SetActive(EResourceState state, bool active)
    {
        ResourceItem item;
        for (int i = 0; i < _ResourceItemList.Count; i++)
        {
            item = _ResourceItemList[i];
            if (item != null && item._ItemState == state && item.Active != active)
            {
                item.Active = active;
            }
        }
    }

    public void SetDir(Vector3 dir)
    {
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item == null || !item.Working)
            {
                continue;
            }
            // The direction vector is written straight into localScale, so a negative component
            // mirrors the item.
            item.transform.localScale = dir;
        }
    }

    public void SetColor(Color color)
    {
        foreach (ResourceItem item in _ResourceItemList)
        {
            // Only working items in the Normal state are tinted.
            if (item == null || !item.Working || item._ItemState != EResourceState.E_Normal)
            {
                continue;
            }
            item.SetColor(color);
        }
    }

    public void PlayParticle()
    {
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item == null || !item.Working || item.ResourceType != EResourceType.E_RES_PARTICLE_EFFECT)
            {
                continue;
            }
            item.ParticlePlay();
        }
    }

    public void SetRotation(float rotation)
    {
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item.Working)
            {
                item.SetRotation(rotation);
            }
        }
    }

    /// <summary>
    /// Rotates this whole object, whereas the float overload rotates each working item on its own.
    /// </summary>
    public void SetRotation(Vector3 vRotation)
    {
        transform.localEulerAngles = vRotation;
    }

    public float GetCurrScale()
    {
        return _CurrScale;
    }

    /// <summary>
    /// The value is stored even when no item is working, so GetCurrScale reports it afterwards.
    /// </summary>
    public void SetScale(float scale)
    {
        _CurrScale = scale;
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item.Working)
            {
                item.SetScale(scale);
            }
        }
    }

    /// <summary>
    /// Changes only the Working flag; active state is left as it is.
    /// </summary>
    public void SetWalkingAll(bool walking)
    {
        foreach (ResourceItem item in _ResourceItemList)
        {
            if (item == null)
            {
                continue;
            }
            item.Working = walking;
        }
    }

    /// <summary>
    /// Destroys every item, empties the pool and the detail cache, and resets _ResId to 0 so that
    /// any later positive ID passed to SetRes(int) loads again.
    /// </summary>
    public void DestroyAll()
    {
        int count = _ResourceItemList.Count;
        for (int i = 0; i < count; i++)
        {
            ResourceItem item = _ResourceItemList[i];
            if (item != null)
            {
                item.DestroyAll();
                item = null;
            }
        }
        _ResourceItemList.Clear();

        _detailIdList.Clear();
        _ResId = 0;
    }

    /// <summary>
    /// Looked up once with GetComponent and cached; it stays null if the object has no
    /// UISortBehavior, and SetRes then skips the re-sort.
    /// </summary>
    public UISortBehavior SortBehavior
    {
        get
        {
            if (_SortBehavior == null)
            {
                _SortBehavior = GetComponent<UISortBehavior>();
            }
            return _SortBehavior;
        }
    }
}
