/*
 * Central hub for native SDK events. Init reads the Android activity and always adds and
 * initialises an SDKXDNA component as shanzhu. Each callback method passes its event to at most
 * one SDK component, checking the fields in a fixed priority order, and Charge picks the purchase
 * handler the same way. On channel 1, Charge stores the item and opens a charge tip instead.
 * ConfirmChargeMode then records the chosen mode and requests the order from weiXin, and
 * PayCallBack clears that state through ClearChargeMode. The ad and banner callbacks forward to fb
 * or open a gift bag.
 */
using System;
using UnityEngine;

public class SDKMgr : MonoBehaviour
{
    /// <summary>
    /// Each SDK field stays null unless a component is assigned. In every chain, the first non-null
    /// field receives the event.
    /// </summary>
    public SDKWeiXin weiXin;
    public SDKKC kc;
    public SDKFB fb;
    public SDKGP gp;
    public SDKMYCARD mycard;
    public SDKHUAWEI huawei;
    public SDKXDNA xdna;
    /// <summary>
    /// Has the same type as xdna but is assigned in Init, so after Init it is non-null and is the
    /// last fallback in every chain that lists it.
    /// </summary>
    public SDKXDNA shanzhu;

    AndroidJavaClass unityPlayer;
    /// <summary>
    /// Activity read from UnityPlayer's static currentActivity field and handed to shanzhu's Init.
    /// </summary>
    AndroidJavaObject currentActivity;

    /// <summary>
    /// Pending channel-1 purchase; a non-empty mode marks one as already underway.
    /// </summary>
    SelfShopInfo selfShopInfo = new SelfShopInfo();

    #region -------------------- 初始化与基本操作 --------------------
    public void Init()
    {
        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        if (MyGirl.dataMgr.login.GetChannel() != 1)
        {
            MyGirl.dataMgr.login.IsKCDaLuChannel();
        }
        // AddComponent runs on every call, so calling Init twice attaches a second SDKXDNA and
        // replaces the reference.
        shanzhu = gameObject.AddComponent<SDKXDNA>();
        shanzhu.Init(currentActivity);
    }
    public void SDKInitCallBack(string _data)
    {
        Debug.Log("SDK InitCallBack : " + _data);
        // kc is checked first, so shanzhu receives the init callback only when no kc component is
        // set.
        if (kc != null)
        {
            kc.KCInitCallBack();
        }
        else if (shanzhu != null)
        {
            shanzhu.InitCallback();
        }
   }
    public void LoginCallBack(string _data)
    {
        Debug.Log("SDK LoginCallBack : " + _data);

        // The receiver is chosen in this order: weiXin, kc, fb, huawei, then shanzhu.
        if (weiXin != null)
        {
            weiXin.WeiXinLoginCallBack(_data);
        }
        else if (kc != null)
        {
            kc.KCLoginCallBack(_data);
        }
        else if (fb != null)
        {
            fb.LoginCallBack(_data);
        }
        else if(huawei != null)
        {
            huawei.LoginCallBack(_data);
        }
        else if (shanzhu != null)
        {
            shanzhu.OnLoginCallback(_data);
        }
   }
    public void LogoutCallBack(string _data)
    {
        Debug.Log("SDK LogoutCallBack : " + _data);
        if (kc != null)
        {
            kc.KCLogoutCallBack();
        }
        else if(huawei != null)
        {
            huawei.LogoutCallBack();
        }
        else if (shanzhu != null)
        {
            shanzhu.OnLogoutCallback(_data);
        }
    }
    public void ExitOutCallBack(string _data)
    {
        Debug.Log("SDK ExitOutCallBack : " + _data);
        // Only kc handles exit; without it the event is only logged.
        if (kc != null)
        {
            kc.KCExitOutCallBack();
        }
    }
    public void PayCallBack(string _data)
    {
        Debug.Log("SDK PayCallBack : " + _data);
        if (weiXin != null)
        {
            weiXin.WeiXinPayCallBack(_data);
        }
        else if (kc != null)
        {
            kc.KCPayCallBack();
        }
        else if (gp != null)
        {
            gp.PayCallBack(_data);
        }
        else if(mycard != null)
        {
            mycard.PayCallBack(_data);
        }
        else if (huawei != null)
        {
            huawei.PayCallBack(_data);
        }
        else if (shanzhu != null)
        {
            shanzhu.PayCallBack(_data);
        }
        // Runs after every pay success, whichever component handled it, so channel 1 can start
        // another purchase.
        ClearChargeMode();
    }
    public void PayFailCallBack(string _data)
    {
        Debug.Log("SDK PayFailCallBack : " + _data);
        // weiXin is not part of this chain, and the pending purchase state is left as it is.
        if (kc != null)
        {
            kc.KCPayFailCallBack(_data);
        }
        else if (gp != null)
        {
            gp.PayFailCallBack(_data);
        }
        else if (mycard != null)
        {
            mycard.PayFailCallBack(_data);
        }
        else if (huawei != null)
        {
            huawei.PayFailCallBack(_data);
        }
        else if (shanzhu != null)
        {
            shanzhu.PayFailCallBack(_data);
        }
    }
    /// <summary>
    /// 获得苹果的价格
    /// </summary>
    public void IosPriceCallBack(string _data)
    {
        Debug.Log("SDK IosPriceCallBack : " + _data);
        // The raw string is stored by the charge data manager.
        MyGirl.dataMgr.charge.SaveIosPrice(_data);
    }
    public void InstalledCallBack(string _data)
    {
        Debug.Log("InstalledCallBack : " + _data);
        if (weiXin != null)
        {
            weiXin.WeiXinInstalledCallBack(_data);
        }
    }
    public void LinkCallBack(string _data)
    {
        if (weiXin != null)
        {
            weiXin.WeiXinLinkCallBack(_data);
        }
    }
    public void ShareCallBack(string _data)
    {
        if (weiXin != null)
        {
            weiXin.WeiXinShareCallBack(_data);
        }
    }
    public bool IsSDKInit()
    {
        // Only kc reports an init state; any other setup answers false.
        if (kc != null)
        {
            return kc.IsInit();
        }
        return false;
    }
    public void SDKInit()
    {
        if (kc != null)
        {
            kc.SDKInit();
        }
    }
    #endregion

    #region -------------------- 充值 --------------------
    /// <summary>
    /// 发消息给服务器获取支付订单
    /// </summary>
    public void Charge(string _payID, int _price, float _priceUSD, string _equipName, int _buyID , int _priceTWD = 0, int _priceHKD = 0)
    {
        // Channel 1 defers the order: it stores the item, shows a charge tip with the price, and
        // waits for ConfirmChargeMode.
        if (MyGirl.dataMgr.login.GetChannel() == 1)
        {
            // A non-empty mode means a purchase is already in progress, so the call does nothing
            // until ClearChargeMode runs.
            if (string.IsNullOrEmpty(selfShopInfo.mode))
            {
                selfShopInfo.buyID = _buyID;
                selfShopInfo.equipName = _equipName;
                MyGirl.sceneMgr.tip.OpenTipCharge(_price,true);
            }
        }
        else
        {
            // The first non-null of weiXin, kc, gp, mycard, huawei, xdna and shanzhu handles the
            // charge. weiXin gets an empty mode and no USD price. Only xdna and shanzhu receive
            // the TWD and HKD prices, which default to 0.
            if (weiXin != null)
            {
                weiXin.GetChargeOrder(_payID, _price, _equipName , _buyID , "");
            }
            else if (kc != null)
            {
                kc.GetChargeOrder(_payID, _price , _priceUSD , _equipName , _buyID);
            }
            else if (gp != null)
            {
                gp.GetChargeOrder(_payID, _price, _priceUSD, _equipName, _buyID);
            }
            else if (mycard != null)
            {
                mycard.GetChargeOrder(_payID, _price, _priceUSD, _equipName, _buyID);
            }
            else if (huawei != null)
            {
                huawei.GetChargeOrder(_payID, _price, _priceUSD, _equipName, _buyID);
            }
            else if (xdna != null)
            {
                xdna.GetChargeOrder(_payID, _price, _priceUSD, _equipName, _buyID , _priceTWD, _priceHKD);
            }
            else if (shanzhu != null)
            {
                shanzhu.GetChargeOrder(_payID, _price, _priceUSD, _equipName, _buyID, _priceTWD, _priceHKD);
            }
        }
    }
    public void ConfirmChargeMode(string _mode)
    {
        // Setting the mode makes later channel-1 Charge calls do nothing until PayCallBack clears
        // it.
        selfShopInfo.mode = _mode;
        Debug.Log("ConfirmChargeMode ::" + _mode);
        if (weiXin != null)
        {
            // Uses the fields stored in selfShopInfo, not fresh arguments.
            weiXin.GetChargeOrder(selfShopInfo.payID, selfShopInfo.price, selfShopInfo.equipName , selfShopInfo.buyID , selfShopInfo.mode);
        }
    }
    public void ClearChargeMode()
    {
        // A fresh record has a null mode, which reopens Charge on channel 1.
        selfShopInfo = null;
        selfShopInfo = new SelfShopInfo();
    }
    #endregion
    #region -------------------- 微信 --------------------
    public void CreateWX()
    {
        // Adds a new component on each call. weiXin then comes first in the login, pay-success and
        // Charge chains.
        weiXin = gameObject.AddComponent<SDKWeiXin>();
    }
    #endregion
    #region -------------------- FB --------------------
    public void InitFB()
    {
    }
    #endregion

    //google 推送Token回调
    public void onNewToken(string _token)
    {
        // Null or empty tokens are ignored; otherwise only gp receives the token.
        if (!String.IsNullOrEmpty(_token))
        {
            Debug.Log(" AdjustPush ::" + _token);
            if (gp != null)
            {
                gp.AdjustPush(_token);
            }
        }
    }

    public void ADLoadCallBack(string _data)
    {
        Debug.Log("ADLoadCallBack");
    }
    public void ADLoadFailCallBack(string _data)
    {
        Debug.Log("ADLoadFailCallBack");
        // Only fb reacts to an ad load failure.
        if (fb != null)
        {
            fb.SDKCallbackFail();
        }
    }

    public void ADClickCallBack(string _data)
    {
    }

    public void ADSuccessCallBack()
    {
        Debug.Log("ADSuccessCallBack");
    }
    public void ADCloseCallBack(string _data)
    {
        if (fb != null)
        {
            // The close data goes to fb, if present, before the log line.
            fb.FreeIadEnd(_data);
        }
        Debug.Log("ADCloseCallBack");
    }

    public void BannerClickCallBack(string _data)
    {
        Debug.Log("BannerClickCallBack");
        if (fb != null)
        {
            fb.TopIadCount();
        }
    }
    public void BannerRemoveCallBack(string _data)
    {
        Debug.Log("BannerRemoveCallBack");
        // The gift bag opens only on the index page, with an ID chosen by story: 401 for YJ and
        // 19402 for YKQ. Any other story opens nothing.
        if (MyGirl.sceneMgr.yj.ui.IsPageIndex())
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                MyGirl.sceneMgr.yj.ui.index.gift.giftBag.Open(401);
            }
            else if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                MyGirl.sceneMgr.yj.ui.index.gift.giftBag.Open(19402);
            }
        }
        else
        {
            // Away from the index page, a tip asks the player to try again from the main screen.
            MyGirl.sceneMgr.tip.OpenTip("请在请在主界面再次尝试" , true);
        }
    }
}
