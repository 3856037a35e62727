/*
 * Runs a purchase dialog for one equipment shop item. SetData loads the name, description and
 * owned count, shows a zero-count item when none is owned, and resets the quantity to 1. SetData
 * has to come before any quantity change, because every price update reads buyData. The input
 * field and the plus and minus buttons change buyCount and recompute the price with GetPrice.
 * Buying sends ShopBuy with the item ID and quantity; buying and closing both call closeClickFun,
 * which the owner sets to close the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// My Girl 装备购买组件
/// </summary>

public class YKQUiEquipBuyPage : MonoBehaviour
{
    public Text nameText;//名字
    public Text countText;//拥有数量

    public Text descText;//描述
    public Text priceText;//价格
    public InputField buyInput;//购买数量输入框

    public Button closeBtn;//关闭按钮
    public Button buyBtn;//购买按钮
    public Button addBtn;//并购按钮
    public Button reduceBtn;//减购按钮

    public Image rmbIcon;//RMB图标
    public Image moneyIcon;//金币图标
    public Image diamondIcon;//钻石图标

    public YKQUiEquipItem equipItem;//装备挂件

    private int buyCount;//购买数量
    private YKQDataShopBuyItem buyData;//购买数据
    private YKQDataEquipItem equipData;//装备数据
    
    public delegate void PageBtnClick();
    /// <summary>
    /// Set by the owner; the dialog never hides itself, so without this handler closing and buying
    /// leave it open.
    /// </summary>
    public PageBtnClick closeClickFun;
    /// <summary>
    /// Digit images made by CreatePriceNum; each call destroys the previous ones before building
    /// new ones.
    /// </summary>
    private List<Image> priceNumberList = new List<Image>();

    //初始化
    public void Init()
    {
        nameText.text = "";
        countText.text = "";
        descText.text = "";
        priceText.text = "";
        buyInput.text = "";
        buyInput.onValueChanged.AddListener(BuyInpuChange);
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);
        rmbIcon.gameObject.SetActive(false);
        moneyIcon.gameObject.SetActive(false);
        diamondIcon.gameObject.SetActive(false);

        equipItem.Init();
        equipItem.gameObject.SetActive(false);
        equipItem.SetIsShowCount(false);

        buyCount = 1;
    }

    //购买输入框改变
    private void BuyInpuChange(string _input)
    {
        // Empty input, or a parsed value of 0 or less, becomes 1. The field text is then rewritten
        // to the stored count and the price is recomputed.
        int count = 0;
        if (!string.IsNullOrEmpty(_input))
        {
            if (int.TryParse(_input, out count))
            {
                if (count <= 0)
                {
                    count = 1;
                }
            }
        }
        else
        {
            count = 1;
        }

        buyCount = count;
        buyInput.text = buyCount.ToString();
        CreatePrice(buyCount);
    }

    //关闭按钮点击
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (closeClickFun != null)
        {
            closeClickFun();
        }
    }

    //购买按钮点击
    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (buyData != null)
        {
            //发送购买命令
            MyGirl.commandMgr.ykq.ShopBuy(buyData.ID, buyCount);
        }

        if (closeClickFun != null)
        {
            closeClickFun();
        }
    }

    //购买加按钮
    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        buyCount++;
        buyInput.text = buyCount.ToString();
        CreatePrice(buyCount);
    }

    //购买减按钮
    private void ReduceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The minus button never takes the quantity below 1.
        if (buyCount - 1 >= 1)
        {
            buyCount--;
            buyInput.text = buyCount.ToString();
            CreatePrice(buyCount);
        }
    }

    //设置数据
    public void SetData(YKQDataShopBuyItem _data)
    {
        if (_data != null)
        {
            // Every new item starts at a quantity of 1, whatever was chosen for the previous item.
            buyCount = 1;
            buyData = _data;
            ConfigDefYKQ.YKQEquip eqData = MyGirl.configMgr.ykq.GetEquip(buyData.equipID);
            equipData = MyGirl.sceneMgr.ykq.data.equip.GetEquip(buyData.equipID);
            if (eqData != null)
            {
                nameText.text = eqData.name;
                descText.text = eqData.des;
                equipItem.gameObject.SetActive(true);
            }
            buyInput.text = buyCount.ToString();

            if (equipData != null)
            {
                List<string> param = new List<string>();
                param.Add(equipData.count.ToString());
                countText.text = MyGirl.language.ykq.Equip(2, param);
                equipItem.SetData(equipData);
            }
            else
            {
                countText.text = MyGirl.language.ykq.Equip(1);
                equipData = new YKQDataEquipItem();
                equipData.ID = buyData.equipID;
                equipData.count = 0;
                equipItem.SetData(equipData);
            }

            CreatePrice(buyCount);
        }
    }

    //创建价格
    private void CreatePrice(int _buyCount)
    {
        // Only the diamond and money price types update the icon and text; for any other type,
        // both stay as they were.
        if (buyData.priceType == (int)YKQDataRole.PriceType.DIAMOND)
        {
            diamondIcon.gameObject.SetActive(true);
            moneyIcon.gameObject.SetActive(false);
            priceText.text = GetPrice(_buyCount).ToString();
        }
        else if (buyData.priceType == (int)YKQDataRole.PriceType.MONEY)
        {
            moneyIcon.gameObject.SetActive(true);
            diamondIcon.gameObject.SetActive(false);
            priceText.text = GetPrice(_buyCount).ToString();
        }
    }

    //获取价格
    private int GetPrice(int _buyCount)
    {
        // With addPrice above 0, each unit costs price plus addPrice times a step count that
        // starts at buyData.buyCount, grows by 1 per extra unit and stops at addPriceMax. For
        // example, with a price of 10, addPrice 2, addPriceMax 3, buyCount 1 and 3 units, the cost
        // is 12+14+16=42. Without addPrice, it is price times the quantity, so 10 times 3 gives
        // 30.
        int price = 0;
        int count = buyData.buyCount;
        if (buyData.addPrice > 0)
        {
            if (buyData.buyCount > buyData.addPriceMax)
            {
                price += buyData.price + (buyData.addPrice * buyData.addPriceMax);
            }
            else
            {
                price += buyData.price + (buyData.addPrice * buyData.buyCount);
            }

            for (int i = 0; i < _buyCount - 1; i++)
            {
                if (count + 1 > buyData.addPriceMax)
                {
                    price += buyData.price + (buyData.addPrice * buyData.addPriceMax);
                }
                else
                {
                    count++;
                    price += buyData.price + (buyData.addPrice * count);
                }
            }
        }
        else
        {
            price = buyData.price * _buyCount;
        }
        return price;
    }

    //创建价格数字节点
    private void CreatePriceNum(Vector3 _pos, int _price)
    {
        // Removes the digit images from the previous call, so that only one price is shown at a
        // time.
        for (int i = 0; i < priceNumberList.Count; i++)
        {
            GameObject.DestroyImmediate(priceNumberList[i].gameObject);
        }
        priceNumberList.Clear();
        string priceStr = _price.ToString();
        if (MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            for (int i = 0; i < priceStr.Length; i++)
            {
                GameObject tNode = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform);
                tNode.transform.localScale = Vector3.one;
                Image tImg = tNode.GetComponent<Image>();
                tImg.sprite = MyGirl.sceneMgr.ykq.resources.GetShopMoneyNumberSprite(priceStr.Substring(i, 1));
                tImg.SetNativeSize();
                // Each digit is placed half its width past the running x position, and x then
                // moves past it by the other half, so the digits sit side by side from _pos. For
                // example, widths of 20 and 24 from x=0 put the centres at 10 and 32.
                _pos.x += tImg.rectTransform.rect.width / 2;
                tImg.transform.localPosition = _pos;
                _pos.x += tImg.rectTransform.rect.width / 2;
                priceNumberList.Add(tImg);
            }
        }
    }
}
