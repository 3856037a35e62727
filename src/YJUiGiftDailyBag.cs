/*
 * Detail popup for type-4 gifts. Open finds the gift by type 4 and the shop ID, loads the shop
 * item's icon, and shows the popup. Buying charges through the SDK for subtype 1, or sends a
 * one-unit shop purchase otherwise. The success and failure callbacks react only when their shop
 * ID matches the gift opened last; they show a tip and close.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiGiftDailyBag : MonoBehaviour
{
    public Button closeBtn;
    public Button buyBtn;
    public RawImage icon;

    /// <summary>
    /// The type-4 gift found by the last Open. The buy handler and both result callbacks read it,
    /// and all of them do nothing while it is null.
    /// </summary>
    private ConfigDefYJ.YJGift giftConfig;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);

        Close();
    }


    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Close();
    }

    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (giftConfig != null)
        {
            ConfigDefYJ.YJShop config = MyGirl.configMgr.yj.GetShopItem(giftConfig.shopid);
            if (config != null)
            {
                // Subtype 1 is a paid charge through the SDK; any other subtype goes through the
                // in-game shop command with a quantity of 1.
                if (config.subtype == 1)
                {
                    MyGirl.sdkMgr.Charge(config.payid, config.price, config.priceUSD, config.title, config.id, 0, 0);
                }
                else
                {
                    MyGirl.commandMgr.yj.ShopBuy(config.id, 1);
                }
            }
        }
    }


    public void Run(float _time)
    {

    }


    public void Clear()
    {

    }


    public void UpdateUi()
    {

    }


    public void Open(int _shopID)
    {
        // Type 4 is looked up here; the other popups use types 1, 2 and 3 with the same shop ID.
        giftConfig = MyGirl.configMgr.yj.GetGift(4, _shopID);
        if (giftConfig != null)
        {
            ConfigDefYJ.YJShop config = MyGirl.configMgr.yj.GetShopItem(giftConfig.shopid);
            if (config != null)
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(config.icon);
                icon.SetNativeSize();
            }
        }

        // The popup is shown even when the lookup failed.
        gameObject.SetActive(true);
    }


    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }


    /// <summary>
    /// 购买礼包完成
    /// </summary>
    /// <param name="_giftBagShopID"></param>
    /// <param name="_giftBagName"></param>
    public void BuyGiftBagComplete(int _giftBagShopID, string _giftBagName)
    {
        if (giftConfig != null)
        {
            if (giftConfig.shopid == _giftBagShopID)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("购买成功", true, true);

                Close();
            }
        }
    }


    /// <summary>
    /// 购买礼包失败
    /// </summary>
    /// <param name="_giftBagShopID"></param>
    /// <param name="_failRes"></param>
    public void BuyGiftBagFail(int _giftBagShopID, int _failRes)
    {
        // _failRes is not read, so any failure for the matching gift shows the same tip.
        if (giftConfig != null)
        {
            if (giftConfig.shopid == _giftBagShopID)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("购买失败", true, true);

                Close();
            }
        }
    }
}
