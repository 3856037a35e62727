/*
 * One equipment offer in the scroll lists. SetData builds an item record from a shop config row,
 * shows the equipment parsed from its item string, the title, the description and a currency icon,
 * and then redraws. UpdateUi fetches this player's buy count, the buy count across all players and
 * the current price from shop data, and marks the item sold out once the overall cap is reached. A
 * click, while allowed, passes the equipment ID and record to the equipment buy dialog and opens
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YJUiShopEquipListItem : MonoBehaviour
{
    public Image bgImg;
    public YJUiEquipItem equipItem;
    public Text nameText;
    public Text descText;
    public Text priceText;
    public Image priceIcon;
    public Button itemBtn;
    public Image overIcon;
    private YJDataShopBuyItem itemData;
    private int equipID;
    private bool isCanClick;

    public void Init()
    {
        equipItem.Init();
        // The listener is added in Init rather than in Clear, so clearing an item does not stack
        // extra click handlers.
        itemBtn.onClick.AddListener(ItemBtnClick);
        Clear();
    }

    private void ItemBtnClick()
    {
        if (isCanClick)
        {
            MyGirl.sound.PlayBtnSound();
            MyGirl.sceneMgr.yj.ui.shop.equipBuy.SetData(equipID, itemData);
            MyGirl.sceneMgr.yj.ui.shop.equipBuy.Open();
        }
    }

    public void Clear()
    {
        equipItem.gameObject.SetActive(false);
        nameText.text = "";
        descText.text = "";
        priceText.text = "";
        overIcon.gameObject.SetActive(false);
        itemData = null;
        equipID = 0;
        // Clear turns clicks back on. Only UpdateUi turns them off.
        isCanClick = true;
    }

    public void UpdateUi()
    {
        if (itemData != null)
        {
            // 该礼包已购买数量
            itemData.buyedCount = MyGirl.sceneMgr.yj.data.shop.GetBuyCount(itemData.ID);

            // 该礼包所有玩家已购买数量
            itemData.allBuyedCount = MyGirl.sceneMgr.yj.data.shop.GetAllBuyCount(itemData.ID);

            // 当前的价格
            priceText.text = MyGirl.sceneMgr.yj.data.shop.GetPrice(itemData).ToString();


            // 如果达到了总购买次数限制
            if (itemData.allBuyMax > 0 && itemData.allBuyedCount >= itemData.allBuyMax)
            {
                // A cap of 0 or less means there is no limit. Example: a cap of 100 with 100 sold
                // shows the sold-out icon. UpdateUi never sets isCanClick back to true, so once
                // sold out the item stays unclickable until Clear.
                isCanClick = false;
                overIcon.gameObject.SetActive(true);
            }
            else
            {
                overIcon.gameObject.SetActive(false);
            }
        }
    }

    public void SetData(ConfigDefYJ.YJShop _data)
    {
        if (_data != null)
        {
            itemData = new YJDataShopBuyItem();
            itemData.ID = _data.id;
            itemData.type = _data.type;
            itemData.equip = _data.shopitems;
            itemData.priceType = _data.subtype;
            itemData.price = _data.price;
            itemData.priceAdd = _data.addprice;
            itemData.priceAddMax = _data.addmaxnum;
            itemData.title = _data.title;
            itemData.desc = _data.desc2;
            itemData.allBuyMax = _data.buycount;

            // The item string is split on commas into ints. At least two values are needed, and
            // only the first becomes the equipment ID: "1001,1" gives ID 1001.
            List<int> equipInfo = MyGirl.utilString.CutStringToInt(itemData.equip, ',');
            if(equipInfo != null && equipInfo.Count >= 2)
            {
                equipID = equipInfo[0];
                ConfigDefYJ.YJEquip cfg = MyGirl.configMgr.yj.GetEquip(equipID);
                // An unknown ID hides the equipment view but keeps equipID, so a click still
                // passes that ID on.
                if(cfg != null)
                {
                    equipItem.SetData(cfg);
                    equipItem.gameObject.SetActive(true);
                }
                else
                {
                    equipItem.gameObject.SetActive(false);
                }
            }
            else
            {
                equipItem.gameObject.SetActive(false);
            }

            nameText.text = itemData.title;
            descText.text = itemData.desc;

            // Diamond and money prices each get their own small icon. Any other price type shows
            // no icon.
            if(itemData.priceType == (int)YJDataShopBuyItem.PriceType.DIAMOND)
            {
                priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("水晶");
                priceIcon.SetNativeSize();
                priceIcon.gameObject.SetActive(true);
            }
            else if(itemData.priceType == (int)YJDataShopBuyItem.PriceType.MONEY)
            {
                priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("金币");
                priceIcon.SetNativeSize();
                priceIcon.gameObject.SetActive(true);
            }
            else
            {
                priceIcon.gameObject.SetActive(false);
            }

            // Redrawing at the end shows the price and sold-out state as soon as the data is set.
            UpdateUi();
        }
    }

    /// <summary>
    /// These sizes come from the background image. The lists read them from the prefab to space
    /// every item.
    /// </summary>
    public float GetWidth()
    {
        return bgImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return bgImg.rectTransform.rect.height;
    }
}
