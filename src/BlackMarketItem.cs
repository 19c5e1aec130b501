/*
 * Shows one black market offer and sends its purchase. InitBlackMarketItem reads the BlackGoods
 * row and the Item row it points to. It then fills the name, icon, quality frame, plain or
 * discounted price and buy-button style, and lights the quality effect half a second later. The
 * price and currency type it stores are what ClickBuyBtn checks against the player's holdings
 * before it sends the offer's 1-based slot index to the server. refreshBlackMarket keeps a cloned
 * sibling in Temp, so the old offer slides out to the right while the new one slides in from the
 * left.
 */
using UnityEngine;
using net_pb;

public class BlackMarketItem : MonoBehaviour
{
    public UITexture Icon;
    public UISprite IconBg;
    public UILabel ItemName;
    public UILabel ItemNum;
    public UILabel Price;
    public UILabel OrialPrice;
    public UILabel DiscountPrice;
    public UIButton BuyBtn;

    public GameObject DiscountObj;
    public GameObject PriceObj;
    public UISprite QualityBack;
    public UISprite BlueKuang;
    public UITexture YellowKuang;
    public GameObject OverFlow;
    public GameObject Effect;

    public GameObject[] QualityEffect;


    public UISprite[] ResSprs;

    private int BlackGoodsID;
    private int ItemID;

    private BlackMarketItem Temp;

    private int BlackItemIndex = 0;//黑市的商品序号，从1开始

    /// <summary>
    /// Both are set by InitBlackMarketItem; ClickBuyBtn reads them to choose and run the
    /// affordability check.
    /// </summary>
    private int CostNum;
    private int CostType;
    
    /// <summary>
    /// Quality comes from the BlackGoods row. It picks the frame colors and which QualityEffect
    /// entry is lit.
    /// </summary>
    private int Quality;
    /// <summary>
    /// namedes holds the description formatted with the owned count, and Dec holds the raw
    /// translated description or empty; ClickPhotoDown chooses between them.
    /// </summary>
    string namedes = string.Empty;
    string Dec = string.Empty;
    /// <summary>
    /// Color1 to Color5 tint QualityBack, and Color11 to Color55 tint BlueKuang or YellowKuang, one
    /// of each per quality from 1 to 5.
    /// </summary>
    private static Color Color1 = new Color(1f,1f, 1f , 1f);
    private static Color Color2 = new Color(8f/255f, 1f, 101f / 255f, 1f);
    private static Color Color3 = new Color(17f/255f, 125f/255f, 251f / 255f, 1f);
    private static Color Color4 = new Color(229f/255f, 17f/255f, 251f / 255f, 1f);
    private static Color Color5 = new Color(255f/255f, 215f/255f, 0f, 1f);
    private static Color Color11 = new Color(161f / 255f, 161f / 255f, 161f / 255f, 1f);
    private static Color Color22 = new Color(16f / 255f, 242f / 255f, 36f / 255f, 1f);
    private static Color Color33 = new Color(16f / 255f, 139f / 255f, 242f / 255f, 1f);
    private static Color Color44 = new Color(157f / 255f, 0f , 1f, 1f);
    private static Color Color55 = new Color(1f, 1f, 1f, 1f);

    /// <summary>
    /// index is the 0-based slot and is stored only when it is non-negative. refreshBlackMarket
    /// omits it, so the slot keeps its earlier index. If the BlackGoods row is missing, only the
    /// button, ID and click handler are updated.
    /// </summary>
    public void InitBlackMarketItem(int id, int index = -1)
    {
        // Re-enables the button that ClickBuyBtn disabled while a purchase was pending.
        BuyBtn.isEnabled = true;
        if (index >= 0)
        {
            BlackItemIndex = index;
            // The index is stored 1-based: slot 0 becomes 1, and that is the value ClickBuyBtn
            // sends.
            BlackItemIndex++;
        }
        this.BlackGoodsID = id;
        // The handler is assigned rather than added, so calling init again never stacks click
        // handlers.
        UIEventListener.Get(BuyBtn.gameObject).onClick = ClickBuyBtn;

        ExlRow row = ExlDataMgr.BlackGoods.GetRowById(id);
        if (row != null)
        {
            ItemID = (int)row.GetRowField(ExlField_BlackGoods.ItemID);
            ExlRow exlRow = ExlDataMgr.Item.GetRowById(ItemID);
            if(exlRow != null)
            {
                try{

                // The translated description is used as a format string, with the owned count as
                // argument {0} written through ToQianFenHaoString. A malformed format throws and
                // is logged, and namedes then keeps its earlier value.
                namedes = string.Format(ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_Item.ItemDescription).ToString()), GameCoinUtil.ToQianFenHaoString(Game.ItemsMgr.ItemOwnCount(ItemID)));
                }
                catch
                {
                    GameDebug.Log("有异常了     ItemId: " + ItemID,"MyDebug=");
                }
                Dec = ExlDataMgr.GetTranslation(exlRow.GetRowField(ExlField_Item.ItemDescription).ToString());
                // A translation of "0" means the item has no description.
                if (Dec == "0")
                {
                    Dec = string.Empty;
                }

            }


            int ItemNum = (int)row.GetRowField(ExlField_BlackGoods.ItemNUM);
            ExlField_Item.GetSaleItemName(ItemName, this.ItemNum, ItemID, ItemNum);
            Icon.mainTexture = GameAssetCache.LoadTexture(ExlField_Item.GetItemRes(ItemID));
            Quality = (int)row.GetRowField(ExlField_BlackGoods.Quality);

            SetQualityBg(Quality);
            // The icon background follows the item's own quality, which can differ from the
            // offer's Quality used for the frame.
            int temp = ExlField_Item.GetItemQua(ItemID);
            IconBg.spriteName = GameAssetCache.GetQualityTipBg(temp);
            SetOverFlow((int)row.GetRowField(ExlField_BlackGoods.IFShow) == 1);

            CostType = (int)row.GetRowField(ExlField_BlackGoods.CostType);

            SetBuyBtn(CostType);
            // CostNUM is stored as the price ClickBuyBtn checks. Original decides whether a
            // struck-out price is shown.
            SetDiscount((int)row.GetRowField(ExlField_BlackGoods.CostNUM), (int)row.GetRowField(ExlField_BlackGoods.Original));

            SetQualityEffect();
        }
    }

    /// <summary>
    /// Qualities 1 to 3 use the tinted BlueKuang frame, and 4 and 5 use the YellowKuang texture.
    /// Any other value changes nothing, so the previous offer's look stays.
    /// </summary>
    private void SetQualityBg( int quality )
    { 
        switch ( quality )
        { 
            case 1:
                QualityBack.color = Color1; 
                BlueKuang.color = Color11;
                BlueKuang.gameObject.SetActive(true);
                YellowKuang.gameObject.SetActive(false);
                break;
            case 2:
                QualityBack.color = Color2;
                BlueKuang.color = Color22;
                BlueKuang.gameObject.SetActive(true);
                YellowKuang.gameObject.SetActive(false);
                break;
            case 3:
                QualityBack.color = Color3;
                BlueKuang.color = Color33;
                BlueKuang.gameObject.SetActive(true);
                YellowKuang.gameObject.SetActive(false);
                break;
            case 4:
                QualityBack.color = Color4;
                YellowKuang.color = Color44;
                BlueKuang.gameObject.SetActive(false);
                YellowKuang.gameObject.SetActive(true);
                break;
            case 5:
                QualityBack.color = Color5;
                YellowKuang.color = Color55;
                BlueKuang.gameObject.SetActive(false);
                YellowKuang.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    //设置物品展示特效
    public void SetQualityEffect()
    {
        // The effect is delayed by 0.5 s. SetQualityEffect2 reads Quality when it runs, so a
        // re-init inside that window shows the newer quality.
        this.Invoke("SetQualityEffect2", 0.5f);
    }
    public void SetQualityEffect2()
    {
        // Lights only the entry at Quality - 1 (quality 3 lights element 2) and turns the rest
        // off. Null slots are skipped, and a quality outside the array turns every entry off.
        for (int i = 0; i < QualityEffect.Length; i++)
        {
            if (i == Quality - 1)
            {
                if (QualityEffect[i])
                {
                    QualityEffect[i].SetActive(true);
                }
            }
            else
            {
                if (QualityEffect[i])
                {
                    QualityEffect[i].SetActive(false);
                }
            }
        }
    } 

    /// <summary>
    /// Temp must be given the current BlackGoodsID before InitBlackMarketItem overwrites it with
    /// newblackId. The first call clones this object as a sibling, so the clone already shows the
    /// old offer. Later calls re-show the kept clone and re-init it.
    /// </summary>
    public void refreshBlackMarket(int newblackId, float delaytime = 0.0f)
    {
        //二次拷贝
        if (Temp == null)
        {
            GameObject ee1 = NGUITools.AddChild(gameObject.transform.parent.gameObject, this.gameObject);
            Temp = ee1.GetComponent<BlackMarketItem>();
        }
        else
        {
            Temp.gameObject.SetActive(true);
            Temp.InitBlackMarketItem(BlackGoodsID);
        }

        //获取新的位置，重新设置数据，先展示
        InitBlackMarketItem(newblackId);
        // This item moves from x = -640 to 0 while Temp moves from 0 to 640 at the same height.
        // Both start after delaytime and take 0.5 s.
        TweenPosition(gameObject, new Vector3(-640, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z), new Vector3(0, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z), delaytime);
        TweenPosition(Temp.gameObject, new Vector3(0, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z ), new Vector3(640, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z), delaytime);
    }

    void TweenPosition(GameObject obj, Vector3 ori, Vector3 tar, float delay)
    {
        // The object snaps to the start position first, so the tween begins there even if an
        // earlier tween left it elsewhere. An existing TweenPosition component is reused.
        obj.transform.localPosition = ori;
        TweenPosition tp = obj.GetComponent<TweenPosition>();
        if (tp == null)
        {
            tp = obj.AddComponent<TweenPosition>();
        }
        tp.from = ori;
        tp.to = tar;
        tp.delay = delay;
        tp.duration = 0.5f;
        tp.ResetToBeginning();
        tp.PlayForward();
    }

    /// <summary>
    /// Currency type 1 gets the yellow button, with the same sprite in every state. Every other
    /// type gets the blue button, which has its own pressed and disabled sprite.
    /// </summary>
    private void SetBuyBtn( int resType = 0 )
    {
        if (resType == 1)
        {
            BuyBtn.normalSprite = "TY-ANhuang_da_01";
            BuyBtn.hoverSprite = "TY-ANhuang_da_01";
            BuyBtn.pressedSprite = "TY-ANhuang_da_01";
            BuyBtn.disabledSprite = "TY-ANhuang_da_01";
            SetResIcon(resType);
        }
        else
        {
            BuyBtn.normalSprite = "TY-ANlan_da_01";
            BuyBtn.hoverSprite = "TY-ANlan_da_01";
            BuyBtn.pressedSprite = "TY-ANlan_da_02";
            BuyBtn.disabledSprite = "TY-ANlan_da_02";
            SetResIcon(resType);

        }
    }

    private void SetResIcon(int resType = 0)
    {
        // Every resource sprite is shown and given the sprite that the store manager maps to
        // resType.
        for (int i = 0; i < ResSprs.Length; i++)
        { 
            if (!ResSprs[i].gameObject.activeSelf)
            {

                ResSprs[i].gameObject.SetActive(true);
            }
            ResSprs[i].spriteName = Game.StoreMgr.GetResSprName(resType);
        }
    }

    private void SetOverFlow( bool temp )
    {
        // SetActive is called only when the state actually changes.
        if(OverFlow.activeSelf != temp)
        {
            OverFlow.SetActive(temp);
        }
    }

    private void SetDiscount( int costNum, int original)
    {
        CostNum = costNum;
        // An original of 0 means there is no original price. For example, cost 800 with original
        // 1000 shows both in the discount block, while cost 1000 with original 1000 shows the
        // plain price.
        if (original != 0 && costNum != original)
        {
            DiscountObj.SetActive(true);
            PriceObj.SetActive(false);
            SetDiscountPrice(costNum, original);
        }
        else
        {
            DiscountObj.SetActive(false);
            PriceObj.SetActive(true);
            SetPrice(costNum); 
        }
    }

    private void SetDiscountPrice( int costNum, int original )
    {
        OrialPrice.text = GameCoinUtil.ToQianFenHaoString(original);
        DiscountPrice.text = GameCoinUtil.ToQianFenHaoString(costNum);
    }

    private void SetPrice( int price )
    {
        Price.text = GameCoinUtil.ToQianFenHaoString(price); 
    }




    #region 按钮

    /// <summary>
    /// Type 1 is checked against gold in the role info, and types 2 to 4 against silver, wood and
    /// stone from the local resource manager. When the player is short, it pushes that type's
    /// message and returns without sending. Other types skip the check.
    /// </summary>
    private void ClickBuyBtn(GameObject obj)
    {
        switch ( CostType )
        { 
            case 1:
                if ( CostNum > Singleton<Game>.Instance.ClientRoleInfo.gold )
                {
                    Singleton<MessageTotalMgr>.Instance.PushMessage(-10100, false);
                    return;
                }
                break;
            case 2:
                if (CostNum > Game.LocalResMgr.GetLocalSilver() )
                {
                    Singleton<MessageTotalMgr>.Instance.PushMessage(-10101, false);
                    return;
                }
                break;
            case 3:
                if (CostNum > Game.LocalResMgr.GetLocalWood() )
                {
                    Singleton<MessageTotalMgr>.Instance.PushMessage(-10102, false);
                    return;
                }
                break;
            case 4:
                if (CostNum > Game.LocalResMgr.GetLocalStone())
                {
                    Singleton<MessageTotalMgr>.Instance.PushMessage(-10103, false);
                    return;
                }
                break;
            default:
                break;
                
        }

        // On success it sends the slot index, records the pending item, shows a 3-second loading
        // cover, and disables the button until the next init.
        GameSendMsg.C2SBuyBlackItem(BlackItemIndex);
        GetRes();
        LittleLoading.Open(3.0f);
        BuyBtn.isEnabled = false;
    }

    void CloseBackpanel()
    {
        BackPanel.Close();
    }
    private void GetRes()
    {
        // Replaces any earlier pending entry with this item's ID, and uses the Effect object as
        // both parent and position.
        Game.ItemsMgr.UpdataItem = new UpdataItem();
        Game.ItemsMgr.UpdataItem.ItemID = ItemID;
        Game.ItemsMgr.UpdataItem.ItemParent = Effect.gameObject;
        Game.ItemsMgr.UpdataItem.ItemPos = Effect.gameObject;
    }

    /// <summary>
    /// With no Dec, it opens a body-only tip showing namedes, or the item name when namedes is "0".
    /// With a Dec, it opens a titled tip whose body prefers namedes.
    /// </summary>
    public void ClickPhotoDown()
    { 
        if (Dec == string.Empty)
        {
            if (namedes != "0")
            {
                DesTipMgr.OnenTip(string.Empty, namedes, this.gameObject, new Vector3(10, -30, 0));
            }
            else
            {
                DesTipMgr.OnenTip(string.Empty, ItemName.text, this.gameObject, new Vector3(10, -30, 0));
            }
        }
        else
        {
            DesTipMgr.OnenTip(ItemName.text, (namedes != string.Empty) ? namedes : Dec, this.gameObject, new Vector3(0, -50, 0), true);
        }

    } 

    public void ClickPhotoUp()
    {
        // Releasing the icon closes whichever tip is open.
        DesTipMgr.CloseTip();
    }

    #endregion
}
