/*
 * Plays a randomly chosen screen effect of one configured type. Start calls Init, which does
 * nothing for None. Otherwise it gathers every ResourcesData row whose Function field equals the
 * EffectType's integer value and may pick one at random. Loading goes through the ResourceMgr on
 * the same object and then places it in the "ScreenEffect" sort layer. Both components are looked
 * up lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ScreenEffectCtl : MonoBehaviour
{
    private ResourceMgr              _Resource;
    private ResourceSortLayer        _ResourceSortLayer;
    public ScreenEffectType          EffectType = ScreenEffectType.None;
    private List<ExlRow>             _AssetList;

    public ScreenEffectCtl()
    {
    }

    private void Start()
    {
        this.Init();
    }

    private void Update()
    {
    }

    public void Init()
    {
        if (this.EffectType == ScreenEffectType.None)
        {
            return;
        }
        if (this._AssetList == null)
        {
            this._AssetList = new List<ExlRow>();
        }
        int num = -10;
        int num2 = (int) this.EffectType;
        // Rows are read with indices 0 to count-1; null rows are skipped.
        for (int i = 0; i < ExlDataMgr.ResourcesData.GetRowCount(); i++)
        {
            ExlRow rowByIndex = ExlDataMgr.ResourcesData.GetRowByIndex(i);
            if (rowByIndex != null)
            {
                // int.Parse throws if the Function field is not numeric.
                num = int.Parse(rowByIndex.GetRowField(ExlField_Resources.Function).ToString());
                if (num == num2)
                {
                    this._AssetList.Add(rowByIndex);
                }
            }
        }
        // Random.Range with ints excludes the maximum, so two extra values select nothing. With 3
        // rows the roll is 0..4: each effect has a 1/5 chance and no effect has 2/5. With 0 rows
        // nothing ever loads.
        int num3 = UnityEngine.Random.Range(0, this._AssetList.Count + 2);
        if (num3 < this._AssetList.Count)
        {
            this.LoadEffectAsset(this._AssetList[num3]);
        }
    }

    public void LoadEffectAsset(int resId)
    {
        // A resId of 0 or below is ignored.
        if (resId > 0)
        {
            this.Resource.SetResAndInit(resId, 0, EResourceState.E_Normal);
            this.SetResourceSortLayer("ScreenEffect");
        }
    }

    public void LoadEffectAsset(ExlRow line)
    {
        if (line != null)
        {
            this.Resource.SetResAndInit(line, 0, EResourceState.E_Normal);
            this.SetResourceSortLayer("ScreenEffect");
        }
    }

    public void SetResourceSortLayer(string tagLayer)
    {
        this.ResSortLayer.InitLayer(tagLayer);
    }

    public ResourceMgr Resource
    {
        get
        {
            // If the component is missing, null is returned and the lookup is retried on the next
            // access.
            if (this._Resource == null)
            {
                this._Resource = base.GetComponent<ResourceMgr>();
            }
            return this._Resource;
        }
    }

    public ResourceSortLayer ResSortLayer
    {
        get
        {
            if (this._ResourceSortLayer == null)
            {
                this._ResourceSortLayer = base.GetComponent<ResourceSortLayer>();
            }
            return this._ResourceSortLayer;
        }
    }
}
