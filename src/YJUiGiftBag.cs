/*
 * Shows the detail popup for a type-1 gift. Open looks up the gift by type 1 and the shop ID, then
 * CreateBag loads the shop item's icon and price. Buy either starts an SDK charge or sends a shop
 * purchase command, depending on the shop item's subtype. The result arrives later through
 * BuyGiftBagComplete or BuyGiftBagFail, which act only when the reported shop ID matches the gift
 * being shown, then show a tip and close.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiGiftBag : MonoBehaviour
{
    public Button closeBtn;
    public Button buyBtn;

    public Text priceText;

    public RawImage iconImg;

    /// <summary>
    /// Set by Open. It is null when no type-1 gift matches, and then both buying and CreateBag do
    /// nothing.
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
                // Subtype 1 goes through the payment SDK with the shop config's pay ID, both
                // prices, title and ID. Any other subtype is bought with a quantity of 1 through
                // the game command.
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


    private void CreateBag()
    {
        if (giftConfig != null)
        {
            ConfigDefYJ.YJShop config = MyGirl.configMgr.yj.GetShopItem(giftConfig.shopid);
            if (config != null)
            {
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(config.icon);
                // SetNativeSize resizes the image to the loaded texture, so the layout follows
                // each icon's own size.
                iconImg.SetNativeSize();

                if (MyGirl.dataMgr.login.IsKCDaLuChannel())
                {
                    priceText.text = config.price.ToString() + "￥";
                }
                else
                {
                    priceText.text = config.price.ToString() + "￥";
                }
                
                priceText.text = config.price.ToString() + "￥";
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
        // Overwrites giftConfig on every Open, and the purchase callbacks match against this
        // latest value.
        giftConfig = MyGirl.configMgr.yj.GetGift(1, _shopID);

        CreateBag();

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
        // Results can arrive for any gift. The null check and the ID check keep this popup from
        // reacting when nothing is open or when another gift was bought.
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
