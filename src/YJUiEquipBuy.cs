/*
 * Purchase dialog for one shop item. SetData fills the name, stock, description, price and
 * equipment icon, and the add, reduce and input controls change buyCount and the shown total. Buy
 * sends a ShopBuy command with the item ID and count. The reply closes the dialog, and a failure
 * also shows an error while the shop page is open. An equipID of 0, set by Clear and kept when the
 * equipment config is missing, disables add, reduce and buy.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiEquipBuy : MonoBehaviour
{
    public YJUiEquipItem equip;
    public Button closeBtn;
    public Button addBtn;
    public Button reduceBtn;
    public Button buyBtn;
    public Text nameText;
    public Text countText;
    public Text descText;
    public InputField buyInput;
    public Image priceIcon;
    public Text priceText;

    private int equipID;
    private int buyCount;
    private YJDataShopBuyItem itemData;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);
        buyInput.onValueChanged.AddListener(UseInputChange);

        Close();
    }

    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (equipID != 0)
        {
            // An allBuyMax of zero or less means no purchase limit.
            if (itemData.allBuyMax <= 0)
            {
                buyCount = buyCount + 1;
                buyInput.text = buyCount.ToString();
                priceText.text = MyGirl.sceneMgr.yj.data.shop.GetBuyPrice(itemData, buyCount).ToString();
            }
            else
            {
                int alreadyBuy = MyGirl.sceneMgr.yj.data.shop.GetAllBuyCount(itemData.ID);

                // Example: limit 5, 3 already bought and 2 chosen gives 3 + 2 + 1 = 6, over 5, so
                // the tip says 2 more can be bought and the count stays at 2.
                if (alreadyBuy + buyCount + 1 > itemData.allBuyMax)
                {
                    string tipStr = "";
                    tipStr += "此物品只可购买";
                    tipStr += itemData.allBuyMax.ToString();
                    tipStr += "个，你已经购买";
                    tipStr += alreadyBuy.ToString();
                    tipStr += "个，只可再购买";
                    tipStr += (itemData.allBuyMax - alreadyBuy).ToString();
                    tipStr += "个";

                    MyGirl.sceneMgr.yj.ui.tip.Open1(tipStr, true, true);
                }
                else
                {
                    buyCount = buyCount + 1;
                    buyInput.text = buyCount.ToString();
                    priceText.text = MyGirl.sceneMgr.yj.data.shop.GetBuyPrice(itemData, buyCount).ToString();
                }
            }
        }
    }

    private void ReduceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (equipID != 0)
        {
            // The count floors at 0 here; at 0 the buy button sends nothing.
            if ((buyCount - 1) >= 0)
            {
                buyCount = buyCount - 1;
            }
            else
            {
                buyCount = 0;
            }

            buyInput.text = buyCount.ToString();
            priceText.text = MyGirl.sceneMgr.yj.data.shop.GetBuyPrice(itemData, buyCount).ToString();
        }
    }

    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (equipID != 0 && buyCount > 0)
        {
            MyGirl.commandMgr.yj.ShopBuy(itemData.ID, buyCount);
        }
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Close();
    }

    private void UseInputChange(string _input)
    {
        // Empty, unparsable and non-positive input all become 1, and the text is written back so
        // the field shows the value in use.
        if (!string.IsNullOrEmpty(_input))
        {
            int count = 0;

            if (int.TryParse(_input, out count))
            {
                if (count <= 0)
                {
                    buyCount = 1;
                }
                else
                {
                    buyCount = count;
                }

                buyInput.text = buyCount.ToString();
            }
            else
            {
                buyCount = 1;
                buyInput.text = buyCount.ToString();
            }
        }
        else
        {
            buyCount = 1;
            buyInput.text = buyCount.ToString();
        }
    }

    /// <summary>
    /// 清除显示
    /// </summary>
    public void Clear()
    {
        // Only equipID is reset; itemData keeps the last item.
        equipID = 0;
        buyCount = 1;
        nameText.text = "";
        countText.text = "0";
        descText.text = "";
        priceText.text = "0";

        buyInput.text = buyCount.ToString();
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void Open()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_equipID"></param>
    /// <param name="_itemData"></param>
    public void SetData(int _equipID, YJDataShopBuyItem _itemData)
    {
        Clear();

        if (_itemData != null)
        {
            itemData = _itemData;
            // The first price shown comes from GetPrice for the item, before any count change.
            priceText.text = MyGirl.sceneMgr.yj.data.shop.GetPrice(itemData).ToString();

            // Diamond and money prices get their matching icon; any other price type hides the
            // icon.
            if (itemData.priceType == (int)YJDataShopBuyItem.PriceType.DIAMOND)
            {
                priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("水晶");
                priceIcon.SetNativeSize();
                priceIcon.gameObject.SetActive(true);
            }
            else if (itemData.priceType == (int)YJDataShopBuyItem.PriceType.MONEY)
            {
                priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("金币");
                priceIcon.SetNativeSize();
                priceIcon.gameObject.SetActive(true);
            }
            else
            {
                priceIcon.gameObject.SetActive(false);
            }

            ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip(_equipID);
            if (equipData != null)
            {
                // equipID is set only when the equipment config exists, so without it the controls
                // stay disabled.
                equipID = _equipID;
                buyCount = 1;

                nameText.text = equipData.name;
                countText.text = "剩余：" + MyGirl.sceneMgr.yj.data.bag.GetItemCount(_equipID).ToString() + "件";
                descText.text = equipData.des;
                buyInput.text = buyCount.ToString();

                equip.SetData(equipData);
            }
        }
    }

    public void BuyComplete()
    {
        Close();
    }

    public void BuyFail(int _failRes)
    {
        // The error shows only while the shop page is open; the dialog closes either way.
        if (MyGirl.sceneMgr.yj.ui.IsPageShop())
        {
            MyGirl.sceneMgr.yj.ui.errorTip.ShopBuyFail(_failRes);
        }

        Close();
    }
}
