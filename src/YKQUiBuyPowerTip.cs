/*
 * Runs the confirm-and-buy flow for power. Open reads the current story's power shop entry, takes
 * the first item of its list as the equipment to grant, and builds a price prompt. Confirming
 * sends a shop purchase and shows a wait mask. BuyComplete then uses the bought equipment at once,
 * while BuyFail or cancelling discards the pending purchase. The pending purchase in buyData is
 * shared between these steps, and the index button effects are restored when the flow ends.
 */
using System.Collections.Generic;

public class YKQUiBuyPowerTip
{
    /// <summary>
    /// Holds the pending purchase; non-null from Open until completion, failure or cancel, which is
    /// how BuyComplete and BuyFail know that the result belongs to this flow.
    /// </summary>
    private YKQDataShopBuyItem buyData = null;

    public void Init()
    {
        buyData = null;
    }

    public void Open()
    {
        buyData = new YKQDataShopBuyItem();
        ConfigDefYKQ.YKQShop _shopConfig = MyGirl.configMgr.ykq.GetShopItem(MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID()).powerShopID);
        if(_shopConfig != null)
        {
            // The shop entry's items field is a comma-separated list; only the first value is
            // used, as an equipment ID.
            List<string> _equipStrList = MyGirl.utilString.CutString(_shopConfig.items, ',');
            if (_equipStrList != null)
            {
                if (_equipStrList.Count >= 1)
                {
                    if (!int.TryParse(_equipStrList[0], out buyData.equipID))
                    {
                        // A value that cannot be parsed falls back to ID 0, which must then
                        // resolve to an equipment config for the prompt to open.
                        buyData.equipID = 0;
                    }
                }
            }
            ConfigDefYKQ.YKQEquip _equipConfig = MyGirl.configMgr.ykq.GetEquip(buyData.equipID);
            if(_equipConfig != null)
            {
                MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
                MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
                buyData.ID = _shopConfig.id;
                buyData.shopType = _shopConfig.type;
                buyData.payID = _shopConfig.payid;
                buyData.addPrice = _shopConfig.addprice;
                buyData.addPriceMax = _shopConfig.addmaxnum;
                buyData.priceType = _shopConfig.subtype;
                buyData.price = _shopConfig.price;
                buyData.isFirst = MyGirl.sceneMgr.ykq.data.shop.IsFirst(buyData.ID);
                buyData.buyCount = MyGirl.sceneMgr.ykq.data.shop.GetBuyCount(buyData.ID);
                MyGirl.sound.PlayBtnSound();
                // The prompt is built from the localized text, the computed price, a currency
                // label chosen by the price type, the equipment's value and a closing localized
                // word.
                string _content = MyGirl.language.ykq.BuyPower(1) + GetPrice(buyData);
                if (_shopConfig.subtype == (int)YKQDataRole.PriceType.MONEY)
                {
                    _content += MyGirl.language.ykq.BuyPower(2);
                }
                else if (_shopConfig.subtype == (int)YKQDataRole.PriceType.DIAMOND)
                {
                    _content += MyGirl.language.ykq.BuyPower(3);
                }
                else if (_shopConfig.subtype == (int)YKQDataRole.PriceType.RMB)
                {
                    _content += MyGirl.language.ykq.BuyPower(4);
                }
                _content += _equipConfig.value + MyGirl.language.General(22) + "？";
                MyGirl.sceneMgr.tip.OpenTip1(_content, false);
                // The tip's callbacks are assigned after OpenTip1, so they apply to the tip just
                // opened.
                MyGirl.sceneMgr.tip.okBtnClickFun = BuyPower;
                MyGirl.sceneMgr.tip.cancelBtnClickFun = CancelBuyPower;
            }
        }
        else
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.BuyPower(5));
        }
    }

    private void BuyPower()
    {
        if(buyData != null)
        {
            MyGirl.sceneMgr.tip.SetIsClear(true);
            MyGirl.sceneMgr.waitMask.Open(MyGirl.language.ykq.BuyPower(6));
            // Always buys a quantity of 1; the wait mask stays up until BuyComplete or BuyFail
            // clears it.
            MyGirl.commandMgr.ykq.ShopBuy(buyData.ID, 1);
        }
    }

    private void CancelBuyPower()
    {
        MyGirl.sceneMgr.tip.SetIsClear(true);
        buyData = null;
        CheckIndexLoveBtnEffect();
    }

    /// <summary>
    /// The markup grows with each earlier purchase up to a cap: price 50, addPrice 10, cap 5 gives
    /// 80 after 3 purchases and 100 once the count exceeds 5; with no markup, the base price
    /// applies.
    /// </summary>
    private int GetPrice(YKQDataShopBuyItem _buyItem)
    {
        int _price = 0;
        if (_buyItem.addPrice > 0)
        {
            if (_buyItem.buyCount > _buyItem.addPriceMax)
            {
                _price += _buyItem.price + _buyItem.addPrice * _buyItem.addPriceMax;
            }
            else
            {
                _price += _buyItem.price + _buyItem.addPrice * _buyItem.buyCount;
            }
        }
        else
        {
            _price = _buyItem.price;
        }
        return _price;
    }

    public void BuyComplete(int _shopID)
    {
        if (buyData != null)
        {
            MyGirl.sceneMgr.waitMask.Clear();
            if (_shopID == buyData.ID)
            {
                // The bought equipment is used straight away, so the player receives power rather
                // than an item; a result for another shop ID only closes the flow.
                MyGirl.commandMgr.ykq.UseEquip(buyData.equipID, 1);
            }
            buyData = null;
            CheckIndexLoveBtnEffect();
        }
    }

    /// <summary>
    /// Returns whether this flow had a purchase pending, so the caller can tell whether the failure
    /// belonged to it.
    /// </summary>
    public bool BuyFail()
    {
        if(buyData != null)
        {
            MyGirl.sceneMgr.waitMask.Clear();
            buyData = null;
            CheckIndexLoveBtnEffect();
            return true;
        }
        return false;
    }

    private void CheckIndexLoveBtnEffect()
    {
        // When the story line, calendar or daily panel is open, only the love button effect is
        // rechecked with false; otherwise the power button effect is restored as well.
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf || MyGirl.sceneMgr.ykq.ui.calendar.gameObject.activeSelf || MyGirl.sceneMgr.ykq.ui.daily.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(false);
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
            MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
        }
    }
}
