/*
 * One slot on the buy page. SetData copies a shop config row into a new item record, loads the
 * icon and redraws the slot. UpdateUi reads first-buy and bought-count state from the shop data,
 * then fills in the description, the reward amount and the price. A click starts an SDK charge for
 * RMB items or sends a shop-buy command for diamond items. The price text has two saved positions:
 * one next to the price icon, and one used when the icon is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiShopBuyPageItem : MonoBehaviour
{
    public Button itemBtn;
    public RawImage icon;
    public Image firstIcon;
    public Text priceText;
    public Image priceIcon;
    public Text valueText;
    public Text descText;

    private Vector3 priceTextPos;
    private Vector3 priceTextPosRMB;
    private YJDataShopBuyItem itemData;

    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);
        firstIcon.gameObject.SetActive(false);
        priceIcon.gameObject.SetActive(false);
        priceText.text = "0";
        valueText.text = "0";
        descText.text = "";

        // Both positions are captured from the current layout. priceTextPosRMB puts the text at
        // the icon's x plus half the icon's width, keeping the original y and z.
        priceTextPos = priceText.transform.localPosition;
        priceTextPosRMB = new Vector3(priceIcon.transform.localPosition.x + priceIcon.rectTransform.rect.width / 2, 
            priceTextPos.y, priceTextPos.z);

        // Until SetData supplies a record, UpdateUi draws nothing.
        itemData = null;
    }

    // 购买按钮回调
    private void ItemBtnClick()
    {
        // 如果购买类型为 充值
        if (itemData.priceType == (int)YJDataShopBuyItem.PriceType.RMB)
        {
            // RMB items go to the SDK charge with both the CNY and USD prices, the title and the
            // item ID.
            MyGirl.sdkMgr.Charge(itemData.appleID, itemData.price, itemData.priceUSD, itemData.title, itemData.ID, 0, 0);
        }
        // 如果购买类型为 钻石
        else if (itemData.priceType == (int)YJDataShopBuyItem.PriceType.DIAMOND)
        {
            // Each click buys a count of 1.
            MyGirl.commandMgr.yj.ShopBuy(itemData.ID, 1);
        }
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    // 刷新界面
    public void UpdateUi()
    {
        // Both purchase flags are read again from shop data on every call, so each redraw shows
        // the current purchase state rather than the state at SetData time.
        if(itemData != null)
        {
            // 判断是否为首次购买  更新界面显示
            itemData.isFirstBuy = MyGirl.sceneMgr.yj.data.shop.IsFirst(itemData.ID);

            // 更新已购买数量
            itemData.buyedCount = MyGirl.sceneMgr.yj.data.shop.GetBuyCount(itemData.ID);

            // 首次购买
            if (itemData.isFirstBuy && itemData.firstAdd > 0)
            {
                // 描述 显示首次购买文本
                descText.text = itemData.descFirst;

                // 给首次购买图标显示
                firstIcon.gameObject.SetActive(true);
            }
            else
            {
                // 描述 显示普通购买文本
                descText.text = itemData.desc;

                // 隐藏普通购买图标显示
                firstIcon.gameObject.SetActive(false);
            }

            // Diamonds take priority over gold, so a row with both shows only the diamond amount.
            // The first-buy bonus is added to whichever amount is shown. Example: prizeDiamond 60
            // with firstAdd 6 shows 66 on a first buy. A bonus of 0 or less is ignored.
            if (itemData.prizeDiamond > 0)
            {
                // 如果首次购买
                if (itemData.isFirstBuy && itemData.firstAdd > 0)
                {
                    valueText.text = (itemData.prizeDiamond + itemData.firstAdd).ToString();
                }
                else
                {
                    valueText.text = itemData.prizeDiamond.ToString();
                }
            }
            else if (itemData.prizeMoney > 0)
            {
                // 如果首次购买
                if (itemData.isFirstBuy && itemData.firstAdd > 0)
                {
                    valueText.text = (itemData.prizeMoney + itemData.firstAdd).ToString();
                }
                else
                {
                    valueText.text = itemData.prizeMoney.ToString();
                }
            }
            else
            {
                valueText.text = "0";
            }

            // 如果购买类型为 充值
            if (itemData.priceType == (int)YJDataShopBuyItem.PriceType.RMB)
            {
                // Both channel checks show the USD price with a dollar sign. Every other channel
                // shows the CNY price.
                if(MyGirl.dataMgr.login.IsJQDaLuChannel())
                {
                    priceText.text = (itemData.priceUSD).ToString() + " $";
                }
                else if (MyGirl.dataMgr.login.IsKCDaLuChannel())
                {
                    priceText.text = (itemData.priceUSD).ToString() + " $";
                }
                else
                {
                    priceText.text = (itemData.price).ToString() + " ¥";
                }
                priceIcon.gameObject.SetActive(false);
                // RMB items hide the price icon, so the text moves to the position saved for that
                // layout.
                priceText.transform.localPosition = priceTextPosRMB;
            }
            // 如果购买类型为 钻石
            else if (itemData.priceType == (int)YJDataShopBuyItem.PriceType.DIAMOND)
            {
                priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("钻石");
                priceIcon.SetNativeSize();
                priceIcon.gameObject.SetActive(true);
                // Restores the original position, since this slot may have shown an RMB item
                // before.
                priceText.transform.localPosition = priceTextPos;
                priceText.text = itemData.price.ToString();
            }
        }
    }

    /// <summary>
    /// A null row is ignored and the previous record stays. In the mapping, desc2 becomes the
    /// normal description, desc becomes the first-buy text, and subtype becomes the price type.
    /// </summary>
    public void SetData(ConfigDefYJ.YJShop _data)
    {
        if(_data != null)
        {
            itemData = new YJDataShopBuyItem();
            itemData.ID = _data.id;
            itemData.appleID = _data.payid;
            itemData.googleID = _data.googlepayid;
            itemData.prizeDiamond = _data.diamond;
            itemData.prizeMoney = _data.gold;
            itemData.firstAdd = _data.firstblood;

            itemData.priceType = _data.subtype;

            itemData.price = _data.price;
            itemData.priceAdd = _data.addprice;
            itemData.priceUSD = _data.priceUSD;
            itemData.priceUSDAdd = _data.addpriceUSD;
            itemData.priceAddMax = _data.addmaxnum;
            
            itemData.icon = _data.icon;
            itemData.title = _data.title;
            itemData.desc = _data.desc2;
            itemData.descFirst = _data.desc;

            // The icon is loaded here rather than in UpdateUi, so later redraws do not load the
            // texture again.
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(itemData.icon);
            icon.SetNativeSize();

            UpdateUi();
        }
    }
}
