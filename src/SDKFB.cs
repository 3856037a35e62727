/*
 * Connects game code to an Android activity object for one login channel, for reward-video ads and
 * for banner ads. The reward flow runs in this order: GetFreeIAD closes the isCanPay gate,
 * GetFreeIADOrder asks the charge server for an order and keeps it in freeIadInfo, CallGetFreeIAD
 * asks the activity to play the video, and FreeIadEnd reports the outcome using freeIadInfo and
 * reopens the gate. SDKCallbackFail also reopens the gate. isShowBanner tracks banner state, so
 * LoadAdView and CloseAdView are not called twice in a row. Init must run first, because every
 * Java call goes through currentActivity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SDKFB : MonoBehaviour
{
    private AndroidJavaObject currentActivity;
    private bool isInit;
    /// <summary>
    /// One free-ad order at a time. Cleared by GetFreeIAD; set again on a request or parse failure,
    /// a server refusal, SDKCallbackFail, or after FreeIadEndCallback.
    /// </summary>
    private bool isCanPay;
    /// <summary>
    /// Holds the last parsed createorder response. FreeIadEndCallback reads buy_id and
    /// server_order_id from it, so FreeIadEnd must follow a GetFreeIADOrder that has finished.
    /// </summary>
    FBPrepayInfo freeIadInfo;
    /// <summary>
    /// True while a banner has been requested and not yet closed. It keeps repeated show or hide
    /// calls from reaching Java again.
    /// </summary>
    private bool isShowBanner;

    public void Init(AndroidJavaObject _act)
    {
        currentActivity = _act;

        isInit = false;
        isCanPay = true;
        isShowBanner = false;
    }

    private void InitCallback()
    {
    }

    /// <summary>
    /// 登出FB
    /// </summary>
    public void LogOutFB()
    {
    }

    /// <summary>
    /// FB登入
    /// </summary>
    public void Login()
    {
        currentActivity.Call("FBLogin");
    }

    /// <summary>
    /// FB登入Local
    /// </summary>
    void LoginWithFB()
    {
        Debug.Log("FBunionid :: " + "public_profile");
    }

    /// <summary>
    /// FB登入Local
    /// </summary>
    void LoginWithFBLocal()
    {
    }

    /// <summary>
    /// FB登入回調
    /// </summary>
    /// <param name="_data">_data</param>
    public void LoginCallBack(string _data)
    {
        Debug.Log("FB LoginCallBack : " + _data);
        string _packageName = MyGirl.dataMgr.login.GetPackageName();
        string _deviceID = MyGirl.dataMgr.login.GetDeviceID();
        long _version = MyGirl.dataMgr.login.GetVersion();

        // The channel is fixed at 7 for this login path, while SDKHUAWEI reads its channel from
        // the login data.
        int _channel = 7;
        // _data needs at least two '|'-separated parts. For example, "a|b" sends "<deviceID>|a" as
        // the device field and "b" as the account, and "b" is also saved as the FB info.
        string[] _splitData = _data.Split('|');

        MyGirl.commandMgr.login.SDKLogin(_packageName, _version, _deviceID + "|" + _splitData[0], _channel, _splitData[1], "");

        // 存入FB帳號
        MyGirl.dataMgr.account.SaveFBInfo(_splitData[1]);
    }

    /// <summary>
    /// 請求免費廣告資訊
    /// </summary>
    public void GetFreeIAD()
    {
        Debug.Log("Free_IAD_GetOrder : Start ......");
        if (isCanPay)
        {
            isCanPay = false;
            FBChargeOrder _co = new FBChargeOrder();

            // Worked case: GetStroyID returning 1 gives buyID 19701, and any other story ID gives
            // 701.
            _co.buyID = (MyGirl.dataMgr.stroy.GetStroyID() == 1 ? 19701 : 701);
            // The coroutine is started by its name as a string, so renaming GetFreeIADOrder would
            // stop it from running without any compile error.
            StartCoroutine("GetFreeIADOrder", _co);
        }
    }

    /// <summary>
    /// 請求免費廣告資訊
    /// </summary>
    /// <param name="_data">_data</param>
    /// <returns>IEnumerator</returns>
    IEnumerator GetFreeIADOrder(FBChargeOrder _data)
    {
        if (_data != null)
        {
            string _account = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
            // For example, account 100, buy ID 701, package "p" and story 2 give
            // "account_id=100&buy_id=701&sp=p&gameid=2".
            string _datestring = "account_id=" + _account + "&buy_id=" + _data.buyID + "&sp=" + MyGirl.dataMgr.login.GetPackageName() + "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID().ToString();
            Debug.Log("JQ_SDK_GetOrder: " + _datestring);
            Debug.Log("JQ_SDK_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());
            string _orderURL = "";

            _orderURL = MyGirl.dataMgr.charge.GetChargeAddress() + "/freeiad/createorder.php?" + _datestring;

            Debug.Log("JQ_SDK_GetOrder url : " + _orderURL);
            WWW _www = new WWW(_orderURL);
            yield return _www;
            // Success needs a finished request, no error text and a non-empty body. Any other
            // result only logs and reopens the gate.
            if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
            {
                freeIadInfo = new FBPrepayInfo();
                try
                {
                    freeIadInfo = JsonUtility.FromJson<FBPrepayInfo>(_www.text);
                }
                catch (System.Exception _e)
                {
                    Debug.Log("JQ_SDK_GetOrder parse error : " + _e.Message);
                    isCanPay = true;
                    yield break;
                }
                Debug.Log("JQ_SDK_GetOrder : Success ......");
                Debug.Log("JQ_SDK_GetOrder : " + _www.text);
                // A code of 0 and a non-empty server_order_id lead to the video request, and the
                // gate stays closed until FreeIadEnd or SDKCallbackFail. Anything else shows the
                // server's msg and reopens the gate.
                if (freeIadInfo.code == 0 && !string.IsNullOrEmpty(freeIadInfo.server_order_id))
                {
                    // The order's buy_id is passed as the second argument, next to the player ID.
                    CallGetFreeIAD(MyGirl.sceneMgr.yj.data.role.playerID.ToString(), freeIadInfo.buy_id);
                }
                else
                {
                    MyGirl.sceneMgr.tip.OpenTip(freeIadInfo.msg);
                    isCanPay = true;
                }
            }
            else
            {
                Debug.Log("JQ_SDK_GetOrder error : " + _www.error);
                isCanPay = true;
            }
        }
    }

    /// <summary>
    /// 觀看影片
    /// </summary>
    public void CallGetFreeIAD(string _playerid, string _sp)
    {
        Debug.Log("call  : GetRewardVideo");
        MyGirl.sceneMgr.tip.OpenTip2("正在加载广告，请稍后...");

        // Forwards the player ID and the buy_id to the activity's GetRewardVideo method.
        currentActivity.Call("GetRewardVideo", _playerid, _sp);
    }

    /// <summary>
    /// 請求免費廣告資訊
    /// </summary>
    public void FreeIadEnd(string _isclick)
    {
        StartCoroutine("FreeIadEndCallback", _isclick);
    }

    /// <summary>
    /// 請求免費廣告資訊
    /// </summary>
    /// <param name="_isclick">_isclick</param>
    /// <returns>IEnumerator</returns>
    IEnumerator FreeIadEndCallback(string _isclick)
    {
        string _account = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
        // Same query as the create-order request, plus the stored server order ID and the click
        // value passed in by the caller.
        string _datestring = "account_id=" + _account + "&buy_id=" + freeIadInfo.buy_id + "&sp=" + MyGirl.dataMgr.login.GetPackageName() + "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID().ToString() + "&orderid=" + freeIadInfo.server_order_id + "&click=" + _isclick;
        Debug.Log("JQ_SDK_GetOrder: " + _datestring);
        Debug.Log("JQ_SDK_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());
        string _orderURL = "";

        _orderURL = MyGirl.dataMgr.charge.GetChargeAddress() + "/freeiad/callback.php?" + _datestring;

        Debug.Log("JQ_SDK_GetOrder url : " + _orderURL);
        WWW _www = new WWW(_orderURL);
        yield return _www;
        if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
        {
            FBCallbackInfo _callInfo = new FBCallbackInfo();
            _callInfo = JsonUtility.FromJson<FBCallbackInfo>(_www.text);
            Debug.Log("_callInfo : Success ......");
            MyGirl.sceneMgr.tip.OpenTip(_callInfo.msg);
        }

        // The gate is reopened whether or not the callback request succeeded.
        isCanPay = true;
    }

    /// <summary>
    /// 看廣告出問題
    /// </summary>
    public void SDKCallbackFail()
    {
        isCanPay = true;
        string _msg = "廣告要求错误，请重試。";
        MyGirl.sceneMgr.tip.OpenTip(_msg);
    }

    /// <summary>
    /// Free 廣告點擊
    /// </summary>
    public void FreeIadClick()
    {
    }

    /// <summary>
    /// 顯示 Banner 廣告
    /// </summary>
    /// <param name="_check">bool</param>
    public void ShowBannerIad(bool _check = true)
    {
        // When topIadShow is false, no banner is shown at all, not even with _check false.
        if (MyGirl.dataMgr.net.topIadShow == false)
        {
            return;
        }

        // With _check false, the per-account flag is skipped and the banner is shown once if not
        // already shown.
        if (_check == false)
        {
            if (isShowBanner == false)
            {
                isShowBanner = true;
                Debug.Log("call  : LoadAdView 0");
                currentActivity.Call("LoadAdView");
            }
            return;
        }

        // The PlayerPrefs key starts with the user name, or with the FB uid when the user name is
        // empty.
        string _acc = (string.IsNullOrEmpty(MyGirl.dataMgr.account.GetUser())) ? MyGirl.dataMgr.account.GetFBUid() : MyGirl.dataMgr.account.GetUser();

        if (MyGirl.dataMgr.stroy.IsYJ())
        {
            // For example, account "u1" reads the key "u1401". A stored value of 1 suppresses the
            // banner for this story.
            if (PlayerPrefs.GetInt(_acc + "401", 0) == 1)
            {
                return;
            }

            if (isShowBanner == false)
            {
                isShowBanner = true;
                Debug.Log("call  : LoadAdView 2");
                currentActivity.Call("LoadAdView");
            }
        }
        else if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            // The YKQ story uses a different suffix. For example, "u1" reads "u119402".
            if (PlayerPrefs.GetInt(_acc + "19402", 0) == 1)
            {
                return;
            }

            if (isShowBanner == false)
            {
                isShowBanner = true;
                Debug.Log("call  : LoadAdView 1");
                currentActivity.Call("LoadAdView");
            }
        }
    }

    /// <summary>
    /// 隱藏 Banner 廣告
    /// </summary>
    public void HideBannerIad()
    {
        Debug.Log("call  : CloseAdView");
        // CloseAdView is called only when a banner was shown, so extra calls are harmless.
        if (isShowBanner)
        {
            isShowBanner = false;
            currentActivity.Call("CloseAdView");
        }
    }

    /// <summary>
    /// Free 廣告點擊
    /// </summary>
    public void TopIadCount()
    {
        StartCoroutine("TopIadCountCallback");
    }

    /// <summary>
    /// Free 廣告點擊 Callback
    /// </summary>
    /// <returns>IEnumerator</returns>
    IEnumerator TopIadCountCallback()
    {
        // Sends the player ID as pid, not the account ID used by the other requests.
        string _account = MyGirl.sceneMgr.yj.data.role.playerID.ToString();
        string _datestring = "pid=" + _account + "&sp=" + MyGirl.dataMgr.login.GetPackageName() + "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID().ToString();
        Debug.Log("JQ_SDK_GetOrder: " + _datestring);
        Debug.Log("JQ_SDK_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());
        string _orderURL = "";

        _orderURL = MyGirl.dataMgr.charge.GetChargeAddress() + "/freeiad/iadclick.php?" + _datestring;

        Debug.Log("JQ_SDK_GetOrder url : " + _orderURL);
        WWW _www = new WWW(_orderURL);
        // The response is waited on but never read, and isCanPay is not touched.
        yield return _www;
    }
}
