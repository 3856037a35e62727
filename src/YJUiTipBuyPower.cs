/*
 * Offers the configured power (stamina) shop item in a confirm dialog and turns the player's
 * answer into a purchase request. Open reads the shop entry, takes its first listed equipment ID,
 * and fills buyData with price, first-buy flag and buy count. It then hooks BuyPower and
 * CancelBuyPower onto the shared tip's OK and cancel buttons. The purchase result arrives later
 * through BuyComplete or BuyFail. Both act only while buyData is set and its ID matches the
 * result, so Open must run first. On success the bought equipment is used at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiTipBuyPower : MonoBehaviour {
    YJDataShopBuyItem buyData;     //当前购买
    int equipID;
    string tip;     //提示

    #region 对外接口

    public void Init() {
        Close();
    }

    public void Clear() {
        buyData = null;
        equipID = 0;
    }

    public void Open() {
        Clear();
        ConfigDefYJ.YJShop shopData = MyGirl.configMgr.yj.GetShopItem(MyGirl.configMgr.yj.GetBase().powerShopID);
        if (shopData != null) {
            buyData = new YJDataShopBuyItem();
            // The first comma-separated field of shopitems is parsed as the equipment ID. A
            // missing or non-numeric field leaves equipID at 0, and no equipment is then found for
            // it.
            List<string> itemData = MyGirl.utilString.CutString(shopData.shopitems, ',');
            if (itemData != null && itemData.Count >= 1) {
                if (!Int32.TryParse(itemData[0], out equipID)) {
                    equipID = 0;
                }
            }
            ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip(equipID);
            if (equipData != null) {
                buyData.ID = shopData.id;
                buyData.priceType = shopData.type;
                buyData.appleID = shopData.payid;
                buyData.priceAdd = shopData.addprice;
                buyData.priceAddMax = shopData.addmaxnum;
                buyData.priceType = shopData.subtype;
                buyData.price = shopData.price;
                buyData.isFirstBuy = MyGirl.sceneMgr.yj.data.shop.IsFirst(buyData.ID);
                buyData.buyedCount = MyGirl.sceneMgr.yj.data.shop.GetBuyCount(buyData.ID);

                // The price shown comes from the shop data's GetPrice, not from buyData.price
                // directly. Any price type other than diamond or money blanks the tip, which leads
                // to the config error dialog below.
                if (buyData.priceType == (int)YJDataShopBuyItem.PriceType.DIAMOND) {    //水晶
                    tip = "您是否花费" + MyGirl.sceneMgr.yj.data.shop.GetPrice(buyData) + "钻石购买";
                    tip += equipData.value + "体力？";
                }
                else if (buyData.priceType == (int)YJDataShopBuyItem.PriceType.MONEY) {   //金币
                    tip = "您是否花费" + MyGirl.sceneMgr.yj.data.shop.GetPrice(buyData) + "金币购买";
                    tip += equipData.value + "体力？";
                }
                else {
                    tip = "";
                }
            }
        }
        // An empty tip opens a single-button error message instead of the confirm dialog, and no
        // callbacks are set.
        if (String.IsNullOrEmpty(tip)) {
            MyGirl.sceneMgr.yj.ui.tip.Open1("配置表错误", true, true);
        }
        else {
            // The callbacks are assigned before Open2 so the dialog's buttons route back to this
            // class.
            MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = BuyPower;
            MyGirl.sceneMgr.yj.ui.tip.cancelBtnClickFun = CancelBuyPower;
            MyGirl.sceneMgr.yj.ui.tip.Open2(tip, true, true);
        }
    }

    public void Close() {
        Clear();
    }

    //购买
    void BuyPower() {
        MyGirl.commandMgr.yj.ShopBuy(buyData.ID, 1);
    }

    //取消购买
    void CancelBuyPower() {
        Clear();
    }

    public void BuyComplete(Int32 _shopID) {
        if (buyData != null) {
            // Results for other shop IDs are ignored. After Clear, buyData is null, so late or
            // repeated results do nothing.
            if (buyData.ID == _shopID) {
                MyGirl.sceneMgr.yj.ui.tip.Open1("购买体力成功", true, true);
                // equipID is read before Clear resets it to 0.
                MyGirl.commandMgr.yj.UseEquip(equipID, 1);
                Clear();
            }
        }
    }

    public void BuyFail(Int32 _shopID) {
        if (buyData != null) {
            if (buyData.ID == _shopID) {
                // Clear runs before the diamond shop tip opens, so this pending purchase no longer
                // answers later results.
                Clear();
                MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond("购买体力失败：钻石不足", true, true);
            }
        }
    }
    #endregion
}
