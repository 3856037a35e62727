/*
 * Manages the gift bag offer on the idle screen: a button visible only while the role's giftBagID
 * is 0, and a page showing the offer's icon and price. Opening the page turns off the menu love
 * effect and the power button effect, and closing it makes both re-check. Buying closes the page
 * and then sends either an SDK charge or a shop purchase command, depending on the shop item's
 * subtype.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//待机界面礼包
public class YKQUiIndexGiftBag : MonoBehaviour
{
    public Button gifeBagBtn;
    public GameObject gifeBagPage;
    public Button gifeBagPageBuyBtn;
    public Button gifeBagPageCloseBtn;
    public RawImage gifeBagPageIcon;
    public Text priceText;

    public void Init()
    {
        gifeBagBtn.onClick.AddListener(GifeBagBtnClick);
        gifeBagPageBuyBtn.onClick.AddListener(GifeBagPageBuyBtnClick);
        gifeBagPageCloseBtn.onClick.AddListener(GifeBagPageCloseBtnClick);

        priceText.text = "";
        CreatePrice();

        // Hide closes the page, which reaches the menu and girl info panels through the index
        // screen. UpdateUi then restores the button from giftBagID.
        Hide();

        UpdateUi();
    }

    private void CreatePrice()
    {
        // The price comes from the shop item named by the base config's giftBagShopID. The text
        // stays empty if either config is missing.
        ConfigDefYKQ.YKQBase config = MyGirl.configMgr.ykq.GetYKQBase();
        if (config != null)
        {
            ConfigDefYKQ.YKQShop config2 = MyGirl.configMgr.ykq.GetShopItem(config.giftBagShopID);
            if (config2 != null)
            {
                if (MyGirl.dataMgr.login.GetChannel() == 11)
                {
                    priceText.text = config2.priceUSD.ToString() + "$";
                }
                else
                {
                    priceText.text = config2.price.ToString() + "¥";
                }

                priceText.text = config2.price.ToString() + "¥";
            }
        }
    }

    /// <summary>
    /// Show only re-evaluates the button; the page stays closed.
    /// </summary>
    public void Show()
    {
        UpdateUi();
    }

    public void Hide()
    {
        gifeBagBtn.gameObject.SetActive(false);
        CloseGifeBagPage();
    }

    public void UpdateUi()
    {
        if (MyGirl.sceneMgr.ykq.data.role.giftBagID == 0)
        {
            gifeBagBtn.gameObject.SetActive(true);
        }
        else
        {
            gifeBagBtn.gameObject.SetActive(false);
        }
    }

    private void OpenGifeBagPage()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        gifeBagPage.SetActive(true);

        ConfigDefYKQ.YKQBase config = MyGirl.configMgr.ykq.GetYKQBase();
        if (config != null)
        {
            ConfigDefYKQ.YKQShop config2 = MyGirl.configMgr.ykq.GetShopItem(config.giftBagShopID);
            if (config2 != null)
            {
                gifeBagPageIcon.texture = MyGirl.resourcesMgr.load.GetIconResources(config2.icon);
                gifeBagPageIcon.SetNativeSize();
            }
        }
    }

    private void CloseGifeBagPage()
    {
        gifeBagPage.SetActive(false);
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect();
    }

    private void GifeBagBtnClick()
    {
        OpenGifeBagPage();
    }

    private void GifeBagPageBuyBtnClick()
    {
        CloseGifeBagPage();

        ConfigDefYKQ.YKQBase config = MyGirl.configMgr.ykq.GetYKQBase();
        if (config != null)
        {
            ConfigDefYKQ.YKQShop config2 = MyGirl.configMgr.ykq.GetShopItem(config.giftBagShopID);
            if (config2 != null)
            {
                // Subtype 1 goes through the platform SDK charge; any other subtype is sent as a
                // shop purchase command.
                if (config2.subtype == 1)
                {
                    MyGirl.sdkMgr.Charge(config2.payid, config2.price, config2.priceUSD, config2.title, config2.id, 0, 0);
                }
                else
                {
                    MyGirl.commandMgr.ykq.ShopBuy(config2.id, 1);
                }
            }
        }
    }

    private void GifeBagPageCloseBtnClick()
    {
        CloseGifeBagPage();
    }

    public void BuyGiftBagComplete(int _giftBagShopID, string _giftBagName)
    {
        ConfigDefYKQ.YKQBase config = MyGirl.configMgr.ykq.GetYKQBase();
        if (config != null)
        {
            // Completion for other shop items is ignored. For the gift bag, a tip with its name is
            // shown and the button is hidden without waiting for giftBagID to change.
            if (config.giftBagShopID == _giftBagShopID)
            {
                List<string> arr2 = new List<string>();
                arr2.Add(_giftBagName);
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Shop(2, arr2), true);
                gifeBagBtn.gameObject.SetActive(false);
            }
        }
    }
}
