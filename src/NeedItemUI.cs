/*
 * Displays one required item as an icon, a quality background and an owned/needed count, colored
 * by whether enough is held. While enabled, it listens to item updates and redraws the count only
 * for its own item id. Until InitItemInfo runs, HaveItemEnough returns false and the update and
 * tip handlers do nothing.
 */
using UnityEngine;

public class NeedItemUI : MonoBehaviour {
		
		public UITexture IconTex; //物品icon
		public UILabel NumDesLabel;//当前零件/需要零件
		public UISprite BgSprite;
		public Color FulfilColor;
		public Color NoFulfilColor;
		
		private ExlRow _ItemRow;
		protected int _needCount;
		
		void OnEnable()
		{
			Game.Instance.ItemUpdate += ItemS2CUpdate;
		}
		
		void OnDisable()
		{
			Game.Instance.ItemUpdate -= ItemS2CUpdate;
		}
	
		public void InitItemInfo(ExlRow row,int needCount)
		{
			_ItemRow = row;//数据表
			SetIcon(row);
			_needCount = needCount;//需要数量
			SetNumDesLabel(row,needCount);
			SetBgSprite(row);
		}
		
		public void SetIcon(ExlRow row)
		{
			IconTex.mainTexture = GameAssetCache.LoadTexture(row.GetRowField(ExlField_Item.Res).ToString(),true,true,true,true,true);
		}
		
		public void SetNumDesLabel(ExlRow row ,int needCount)
		{
			int itemId = (int)row.GetRowField(ExlField_Item.ItemID);
		  int ownCount = Game.ItemsMgr.ItemOwnCount(itemId);//拥有零件数量
			// For 3 owned and 5 needed, the label reads "3/5" in NoFulfilColor. An equal or larger
			// count uses FulfilColor.
			NumDesLabel.text = FString.Format("{0}/{1}",ownCount.ToString(),needCount.ToString());
			if(ownCount<needCount)
			{
				NumDesLabel.color = NoFulfilColor;	
			}
			else
			{
				NumDesLabel.color = FulfilColor;
			}
		}
		
		public void SetBgSprite(ExlRow row)
		{
			BgSprite.spriteName = Game.CVMgr.ShowQualityItemBackgroundSpr((int)row.GetRowField(ExlField_Item.ItemQuality));
		}
		
		/// <summary>
		/// This reads the live owned count rather than the label, so it is correct even while the
		/// component is disabled and not receiving updates.
		/// </summary>
		public bool HaveItemEnough()
		{
			if(_ItemRow==null)
			{
				return false;
			}
			int itemId = (int)_ItemRow.GetRowField(ExlField_Item.ItemID);
		  int ownCount = Game.ItemsMgr.ItemOwnCount(itemId);//拥有零件数量
			if(ownCount<_needCount)
			{
				return false;
			}
			return true;
		}

		private void ItemS2CUpdate(int itemId)
		{
			if(_ItemRow!=null && itemId == (int)_ItemRow.GetRowField(ExlField_Item.ItemID))
			{
				SetNumDesLabel(_ItemRow,_needCount);
			}
		}
		
		public void ClickPhotoDown()
		{
			if(_ItemRow==null)return;
			string itemName=ExlDataMgr.GetTranslation(_ItemRow.GetRowField(ExlField_Item.ItemName).ToString());
			string itemDes=ExlDataMgr.GetTranslation(_ItemRow.GetRowField(ExlField_Item.ItemDescription).ToString());
			// With no description, the name becomes the tip body under an empty title, shown at a
			// smaller offset with the extra flag false.
			if(itemDes==string.Empty)
			{
				DesTipMgr.OnenTip(string.Empty,itemName,gameObject,new Vector3(10,-30,0),false);
			}
			else
			{
				DesTipMgr.OnenTip(itemName,itemDes,gameObject,new Vector3(0,-50,0));
			}
		}
	
		public void ClickPhotoUp()
		{
			DesTipMgr.CloseTip();
		}

}
