/*
 * Handles login and purchases through a Java class. Login reuses a stored union_id when the saved
 * user info passes the expiry check, and otherwise calls HWLogin. LoginCallBack then exchanges the
 * returned code at the public OAuth token endpoint, saves the token, and GetUserInfo reads the
 * token's info, saves it and calls SDKLogin. A purchase runs GetChargeOrder, then
 * GPGetChargeOrder, which creates a server order under the chargeOther path, then HWPay. After
 * that, PayCallBack and HWCheckChargeOrder verify the purchase, and a result of 0 leads to Consume
 * and ConsumeCallBack. isCanPay allows one purchase at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// HW登入Token資訊
/// </summary>
public class HuaWeiToken
{
    /// <summary>
    /// JsonUtility fills these fields from the token response, so they must match its keys.
    /// GetUserInfo uses access_token.
    /// </summary>
    public string token_type;
    public string access_token;
    public string scope;
    public string refresh_token;
    public int expires_in;
    public string id_token;
}

/// <summary>
/// HW使用者資訊
/// </summary>
public class HuaWeiUserInfo
{
    /// <summary>
    /// Login compares expire_in with the current system second. union_id is the ID that SDKLogin
    /// sends.
    /// </summary>
    public string client_id;
    public int expire_in;
    public string union_id;
    public string open_id;
    public string scope;
}

/// <summary>
/// HW支付資訊
/// </summary>
public class HUAWEIChargeOrder
{

    /// <summary>
    /// 商品名稱
    /// </summary>
    public string equipName;

    /// <summary>
    /// 計費點
    /// </summary>
    public string payID;

    /// <summary>
    /// 金額
    /// </summary>
    public int price;

    /// <summary>
    /// 美金
    /// </summary>
    public float priceUSD;

    /// <summary>
    /// 購買代號
    /// </summary>
    public int buyID;
}

public class SDKHUAWEI : MonoBehaviour
{
    private AndroidJavaObject currentClass;
    private bool isCanPay;

    /// <summary>
    /// Sent as client_id and client_secret in the authorization-code exchange.
    /// </summary>
    private const string APP_ID = "YOUR_APP_ID";
    private const string APP_SECRET = "YOUR_APP_SECRET";

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_currentClass">AndroidJavaObject</param>
    public void Init(AndroidJavaObject _currentClass)
    {
        currentClass = _currentClass;

        isCanPay = true;
    }

    /// <summary>
    /// SDKLogin
    /// </summary>
    public void Login()
    {
        Debug.Log("SDKLogin");
        HuaWeiUserInfo _userInfo = MyGirl.dataMgr.account.GetHuaWeiUserInfo();
        // The stored union_id is reused only when the info exists, union_id is non-empty and
        // expire_in is below the current second. Otherwise the Java login runs.
        if (_userInfo != null && !string.IsNullOrEmpty(_userInfo.union_id) && _userInfo.expire_in < (int)MyGirl.utilTime.GetSystemSecond())
        {
            Debug.Log("HAS union_id : " + _userInfo.union_id);
            SDKLogin(_userInfo.union_id);
        }
        else
        {
            Debug.Log("CALL HWLogin : ");

            currentClass.Call("HWLogin");
        }
    }

    /// <summary>
    /// SDKLogin回調
    /// </summary>
    /// <param name="_data">_data</param>
    public void LoginCallBack(string _data)
    {
        Debug.Log("HW LoginCallBack : " + _data);

        // The callback data is used directly as the authorization code.
        StartCoroutine("LoginGetToken", _data);
    }

    /// <summary>
    /// SDKLogout
    /// </summary>
    public void Logout()
    {
        Debug.Log("CALL HWLogin : ");
        currentClass.Call("HWLoginout");
    }

    /// <summary>
    /// SDKLogout回調
    /// </summary>
    public void LogoutCallBack()
    {
        MyGirl.commandMgr.yj.QuitGame();
    }

    /// <summary>
    /// SDKConsume
    /// </summary>
    /// <param name="_data">_data</param>
    public void Consume(string _data)
    {
        Debug.Log("CALL Consume : " + _data);
        currentClass.Call("HWConsumeItem", _data);
    }

    /// <summary>
    /// SDKConsume回調
    /// </summary>
    /// <param name="_data">_data</param>
    public void ConsumeCallBack(string _data)
    {
        Debug.Log("ConsumeCallBack : " + _data);
        // Only the exact string "0" counts as success; any other value, including null, shows the
        // failure tip.
        if (_data == "0")
        {
            MyGirl.sceneMgr.tip.OpenTip("订单处理成功");
        }
        else
        {
            MyGirl.sceneMgr.tip.OpenTip("订单处理失败");
        }
    }

    /// <summary>
    /// 支付回調
    /// </summary>
    /// <param name="_data">回調資料</param>
    public void PayCallBack(string _data)
    {
        Debug.Log("hw PayCallBack");

        CheckChargeOrder(_data);
    }

    /// <summary>
    /// 支付失敗回調
    /// </summary>
    /// <param name="_data">回調資料</param>
    public void PayFailCallBack(string _data)
    {
        Debug.Log("hw PayFailCallBack : " + _data);
        isCanPay = true;
        string _msg = "支付失败";

        // "-2" and "-3" get their own tips; every other code shows the generic failure. The gate
        // has already been reopened in every case.
        switch (_data)
        {
            case "-2":
                MyGirl.sceneMgr.tip.OpenTip("支付取消");
                return;

            case "-3":
                MyGirl.sceneMgr.tip.OpenTip("漏单处理中，请稍后");
                return;

            default:
                MyGirl.sceneMgr.tip.OpenTip(_msg);
                return;
        }
    }

    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="product_id">計費點</param>
    /// <param name="order_id">訂單號碼</param>
    /// <param name="gid">遊戲代號</param>
    public void Pay(string product_id, string order_id, string gid)
    {
        // Argument order here is product ID, order ID, game ID, which differs from SDKGP.Pay.
        currentClass.Call("HWPay", product_id, order_id, gid);
    }

    /// <summary>
    /// 請求HW支付訂單號
    /// </summary>
    /// <param name="_payID">計費點</param>
    /// <param name="_price">台幣</param>
    /// <param name="_priceUSD">美金</param>
    /// <param name="_equipName">商品名稱</param>
    /// <param name="_buyID">購買代號</param>
    public void GetChargeOrder(string _payID, int _price, float _priceUSD, string _equipName, int _buyID)
    {
        Debug.Log("hw order : Start ......");
        Debug.Log("hw_isCanPay : " + isCanPay);
        if (isCanPay)
        {
            isCanPay = false;
            HUAWEIChargeOrder _co = new HUAWEIChargeOrder();

            _co.price = _price;
            _co.priceUSD = _priceUSD;
            _co.equipName = _equipName;
            _co.buyID = _buyID;
            _co.payID = _payID;
            // Starts this class's own GPGetChargeOrder coroutine by its string name.
            StartCoroutine("GPGetChargeOrder", _co);
        }
    }

    /// <summary>
    /// 請求HW支付訂單號
    /// </summary>
    /// <param name="_data">支付訂單資訊</param>
    /// <returns>IEnumerator</returns>
    IEnumerator GPGetChargeOrder(HUAWEIChargeOrder _data)
    {
        if (_data != null)
        {
            string _account = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
            // Unlike SDKGP, the amount is priceUSD, and buy_name carries the item name.
            string _data1 = "account_id=" + _account + "&buy_id=" + _data.buyID + "&sp=" + MyGirl.dataMgr.login.GetPackageName() + "&amount=" + _data.priceUSD.ToString() + "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID().ToString() + "&buy_name=" + _data.equipName;

            Debug.Log("hw_order: " + _data1);
            Debug.Log("hw_order: " + MyGirl.dataMgr.charge.GetChargeAddress());
            // The endpoint folder comes from net.chargeOther. For example, the value "x" gives
            // <chargeAddress>/x/createorder.php.
            string _orderURL = MyGirl.dataMgr.charge.GetChargeAddress() + "/" + MyGirl.dataMgr.net.chargeOther + "/createorder.php?" + _data1;
            Debug.Log("hw_order url : " + _orderURL);
            WWW _www = new WWW(_orderURL);
            yield return _www;
            if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
            {
                HUAWEIPrepayInfo _info = new HUAWEIPrepayInfo();
                try
                {
                    _info = JsonUtility.FromJson<HUAWEIPrepayInfo>(_www.text);
                }
                catch (System.Exception _e)
                {
                    Debug.Log("hw_order parse error : " + _e.Message);
                    isCanPay = true;
                    yield break;
                }
                Debug.Log("hw_order : Success ......");
                Debug.Log("hw_order : " + _info.server_order_id);
                Debug.Log("hw_order : " + _info.pay_id);
                // The server's pay_id is overwritten with the client's payID before HWPay is
                // called.
                _info.pay_id = _data.payID;
                Debug.Log("real hw_order : " + _info.pay_id);
                Pay(_info.pay_id, _info.server_order_id, MyGirl.dataMgr.stroy.GetStroyID().ToString());
            }
            else
            {
                Debug.Log("hw_order error : " + _www.error);
                isCanPay = true;
            }
        }
    }

    /// <summary>
    /// 驗證訂單
    /// </summary>
    /// <param name="_data">驗證資料</param>
    private void CheckChargeOrder(string _data)
    {
        StartCoroutine("HWCheckChargeOrder", _data);
    }

    /// <summary>
    /// 驗證訂單
    /// </summary>
    /// <param name="_data">驗證資料</param>
    /// <returns>IEnumerator</returns>
    IEnumerator HWCheckChargeOrder(string _data)
    {
        string _checkURL = MyGirl.dataMgr.charge.GetChargeAddress() + "/" + MyGirl.dataMgr.net.chargeOther + "/callback.php";
        WWWForm _form = new WWWForm();
        // _data must contain '|'. The first part is posted as the purchase data and the second as
        // its signature.
        string[] _splitData = _data.Split('|');
        _form.AddField("purches_data", _splitData[0]);
        _form.AddField("purches_sign", _splitData[1]);
        _form.AddField("sp", MyGirl.dataMgr.login.GetPackageName());
        _form.AddField("gid", MyGirl.dataMgr.stroy.GetStroyID().ToString());
        Debug.Log("hw_order url : " + _checkURL);
        WWW _www = new WWW(_checkURL, _form);
        yield return _www;
        // Only a non-empty body is checked, not the error text, so any body that is returned gets
        // parsed.
        if (_www.isDone && string.IsNullOrEmpty(_www.text) == false)
        {
            Debug.Log(_www.responseHeaders.Keys);
            HUAWEISendInfo _sinfo = JsonUtility.FromJson<HUAWEISendInfo>(_www.text);
            Debug.Log("hw_order si : " + _www.text);
            // Result 0 consumes the item using the purchase data the server sent back. Any other
            // result shows the server's msg.
            if (_sinfo.result == 0)
            {
                Consume(_sinfo.purches_data);
            }
            else
            {
                MyGirl.sceneMgr.tip.OpenTip(_sinfo.msg);
            }
        }

        // Reopened once verification is done, even before Consume reports back.
        isCanPay = true;
    }

    /// <summary>
    /// Exchanges the authorization code at the OAuth token endpoint. On failure it only logs, and
    /// it still goes on to GetUserInfo, which then reads whatever token was saved before.
    /// </summary>
    IEnumerator LoginGetToken(string _code)
    {
        WWWForm _form = new WWWForm();
        _form.AddField("grant_type", "authorization_code");
        _form.AddField("client_id", APP_ID);
        _form.AddField("client_secret", APP_SECRET);
        _form.AddField("code", _code);
        _form.AddField("redirect_uri", "http://pay.example/huawei/logincallback.php");

        string _loginAuth = "https://oauth-login.cloud.huawei.com/oauth2/v3/token";

        WWW _www = new WWW(_loginAuth, _form);
        yield return _www;
        if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
        {
            Debug.Log("ok");
            HuaWeiToken _token = JsonUtility.FromJson<HuaWeiToken>(_www.text);

            MyGirl.dataMgr.account.SaveHuaWeiToken(_token);
        }
        else
        {
            Debug.Log(_www.error);
            Debug.Log(_www.text);
        }
        // Disposing the request frees it before the next request starts.
        _www.Dispose();

        StartCoroutine("GetUserInfo");
    }

    IEnumerator GetUserInfo()
    {
        HuaWeiToken _token = MyGirl.dataMgr.account.GetHuaWeiToken();
        // With no saved token, nothing is sent and login does not go on.
        if (_token != null)
        {
            WWWForm _form = new WWWForm();
            _form.AddField("access_token", _token.access_token);
            // open_id is sent as the literal "OPENID".
            _form.AddField("open_id", "OPENID");

            string _loginAuth = "https://api.cloud.huawei.com/rest.php?nsp_fmt=JSON&nsp_svc=huawei.oauth2.user.getTokenInfo";

            WWW _www = new WWW(_loginAuth, _form);
            yield return _www;
            if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
            {
                Debug.Log("ok :" + _www.text);
                HuaWeiUserInfo _userInfo = JsonUtility.FromJson<HuaWeiUserInfo>(_www.text);

                MyGirl.dataMgr.account.SaveHuaWeiUserInfo(_userInfo);
                // Saves the returned info before logging in, so a later Login call can reuse
                // union_id without a new OAuth round.
                SDKLogin(_userInfo.union_id);
            }
            else
            {
                Debug.Log(_www.error);
                Debug.Log(_www.text);
            }
            _www.Dispose();
        }
    }

    public void SDKLogin(string _uid)
    {
        string _packageName = MyGirl.dataMgr.login.GetPackageName();
        string _deviceID = MyGirl.dataMgr.login.GetDeviceID();
        long _version = MyGirl.dataMgr.login.GetVersion();
        // The channel comes from the login data, unlike the fixed 7 in SDKFB. The device ID is
        // sent without an appended account part.
        int _channel = MyGirl.dataMgr.login.GetChannel();

        MyGirl.commandMgr.login.SDKLogin(_packageName, _version, _deviceID, _channel, _uid, "");
    }
}
