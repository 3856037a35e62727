/*
 * Connects the game to a second native Android login and payment SDK, using the same pattern as
 * the JQ class but different Java method names and a different order endpoint. Init stores the
 * activity, and the KC*CallBack methods set the init flag, forward login data, quit on logout and
 * reopen the purchase guard. GetChargeOrder closes the isCanPay guard and starts a coroutine. The
 * coroutine requests an order from the kcpay endpoint, parses the reply, looks up the shop item
 * and calls Pay. Pay adds the current account ID and sends the shop price scaled by 100 as an
 * integer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SDKKC : MonoBehaviour
{
    /// <summary>
    /// Activity from Init; every GameLogin, GameSDKPay and similar call goes through it, so Init
    /// must come first.
    /// </summary>
    private AndroidJavaObject currentActivity;

    /// <summary>
    /// False after Init and true after KCInitCallBack; SDKMgr reads it through IsInit.
    /// </summary>
    private bool isInit;
    /// <summary>
    /// Purchase guard: a new order may start only while this is true.
    /// </summary>
    private bool isCanPay;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(AndroidJavaObject _currentActivity)
    {
        currentActivity = _currentActivity;
        isInit = false;
        // Starts open so that the first purchase is allowed.
        isCanPay = true;
    }
    /// <summary>
    /// 初始化返回
    /// </summary>
    public void KCInitCallBack()
    {
        Debug.Log("JQ InitCallBack");
        isInit = true;
    }
    /// <summary>
    /// 登陆返回
    /// </summary>
    public void KCLoginCallBack(string _data)
    {
        Debug.Log("JQ LoginCallBack : " + _data);
        // The login payload is passed to the login screen as received.
        MyGirl.sceneMgr.login.ui.sdkLogin.SDKLoginComplete(_data);
    }
    /// <summary>
    /// 退出登陆返回
    /// </summary>
    public void KCLogoutCallBack()
    {
        Debug.Log("JQ LogoutCallBack");
        // A logout from the SDK quits the game.
        MyGirl.commandMgr.yj.QuitGame();
    }
    /// <summary>
    /// 退出游戏返回
    /// </summary>
    public void KCExitOutCallBack()
    {
        Debug.Log("JQ ExitOutCallBack");
    }
    /// <summary>
    /// 支付返回
    /// </summary>
    public void KCPayCallBack()
    {
        Debug.Log("JQ PayCallBack");
        // A successful payment only reopens the guard.
        isCanPay = true;
    }
    /// <summary>
    /// 支付失败返回
    /// </summary>
    public void KCPayFailCallBack(string _data)
    {
        Debug.Log("JQ PayFailCallBack");
        // The guard reopens before int.Parse, so a non-numeric payload that throws still leaves
        // purchases possible.
        isCanPay = true;
        int _code = int.Parse(_data);
        string _msg = "支付失败";
        if (string.IsNullOrEmpty(_msg))
        {
            _msg = _data;
        }
        MyGirl.sceneMgr.tip.OpenTip(_msg, true);
    }
    #region -------------------- private --------------------
    public void SDKInit()
    {
    }
    public void Login()
    {
        Debug.Log("GameLogin");
        currentActivity.Call("GameLogin");
    }
    public void Logout()
    {
        currentActivity.Call("GameSDKLogout");
    }
    public void ExitOut()
    {
        currentActivity.Call("GameExit");
    }
    public void Pay(string _orderID,string _productCode,int _amount,string _productName,string _serverID,string _roleName,string _roleLevel,string _extraInfo,string _productDesc)
    {
        string _accountID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
        // GameSDKPay receives account ID, order ID, integer amount, product name, description,
        // product code and extra info, in that order. The account ID is read from the current role
        // here rather than passed in.
        currentActivity.Call("GameSDKPay", _accountID, _orderID, _amount, _productName, _productDesc , _productCode , _extraInfo);
    }
    public void RoleInfo()
    {
        string _roleID = "";
        // Outside the YJ story an empty role ID is sent.
        if(MyGirl.dataMgr.stroy.IsYJ())
        {
            _roleID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
        }
        currentActivity.Call("GameSDKEnterGame", _roleID);
    }
    /// <summary>
    /// 是否初始化
    /// </summary>
    public bool IsInit()
    {
        return isInit;
    }
    #endregion
    #region -------------------- 充值 --------------------
    /// <summary>
    /// 发消息给服务器获取支付订单
    /// </summary>
    public void GetChargeOrder(string _payID,int _price, float _priceUSD, string _equipName, int _buyID)
    {
        Debug.Log("JQ_SDK_GetOrder : Start ......");
        Debug.Log("JQ_SDK_isCanPay : " + isCanPay);
        // Requests made while an order is pending are dropped, leaving only the log lines.
        if (isCanPay) {
            isCanPay = false;
            KCChargeOrder _temp = new KCChargeOrder();
            _temp.price = _price;
            _temp.priceUSD = _priceUSD;
            _temp.equipName = _equipName;
            _temp.buyID = _buyID;
            _temp.payID = _payID;
            // The coroutine is started by its name, so KCGetChargeOrder must keep that exact name.
            StartCoroutine("KCGetChargeOrder", _temp);
        }
    }
    IEnumerator KCGetChargeOrder(KCChargeOrder _data)
    {
        if (_data != null)
        {
            string _accountID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();

            string _param = "";
            _param += "account_id=" + _accountID;
            _param += "&buy_id=" + _data.buyID;
            _param += "&sp=" + MyGirl.dataMgr.login.GetPackageName();
            // The server gets the integer price argument, not priceUSD.
            _param += "&amount=" + _data.price.ToString();
            _param += "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID().ToString();
            Debug.Log("JQ_SDK_GetOrder: " + _param);
            Debug.Log("JQ_SDK_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());
            string _url = "";

            _url = MyGirl.dataMgr.charge.GetChargeAddress() + "/kcpay/createorder.php?" + _param;
            Debug.Log("JQ_SDK_GetOrder url : " + _url);
            WWW _www = new WWW(_url);
            // Waits for the request to complete before the reply is checked.
            yield return _www;
            // An error or an empty body goes to the else branch, which reopens the guard.
            if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
            {
                KCPrepayInfo _info = new KCPrepayInfo();
                _info.prepay = new KCPrepay();
                ConfigDefYJ.YJShop _sp;
                try
                {
                    // JsonUtility maps the reply by key name onto a new KCPrepayInfo object.
                    _info = JsonUtility.FromJson<KCPrepayInfo>(_www.text);
                    Debug.Log("JQ_SDK_GetOrder : Success ......");
                    Debug.Log("JQ_SDK_GetOrder : " + _info.server_order_id);
                    Debug.Log("JQ_SDK_GetOrder : " + _info.pay_id);
                    // A missing or non-numeric buy_id throws here, so the catch reopens the guard
                    // and ends the coroutine.
                    _sp = MyGirl.configMgr.yj.GetShopItem(int.Parse(_info.buy_id));
                }
                catch (System.Exception _e)
                {
                    Debug.Log("JQ_SDK_GetOrder parse error : " + _e.Message);
                    isCanPay = true;
                    yield break;
                }
                Debug.Log("JQ_SDK_GetOrder : " + _sp.price);
                Debug.Log("JQ_SDK_GetOrder : " + _sp.title);
                string _roleName = "";
                if (MyGirl.dataMgr.stroy.IsYJ())
                {
                    _roleName = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
                }
                string _serverID = MyGirl.dataMgr.login.GetPackageName() + "," + MyGirl.dataMgr.stroy.GetStroyID().ToString();
                // The amount is the shop item's price times 100, so a price of 6 is sent as 600.
                // The reply's buy_id goes in the product-code slot, the comma-joined package and
                // story ID go in extra info, and the shop description goes last.
                Pay(_info.server_order_id, _info.buy_id , _sp.price * 100, _sp.title, "", _roleName, "", _serverID , _sp.desc);
            }
            else
            {
                Debug.Log("JQ_SDK_GetOrder error : " + _www.error);
                isCanPay = true;
            }
        }
    }
    #endregion
}
/// <summary>
/// Carries GetChargeOrder's arguments into the coroutine as its single argument.
/// </summary>
public class KCChargeOrder
{
    public string equipName;
    public string payID;
    public int price;
    public float priceUSD;
    public int buyID;
}
/// <summary>
/// Order reply shape; the field names must match the JSON keys.
/// </summary>
public class KCPrepayInfo
{
    public string buy_id;
    public string pay_id;
    public string server_order_id;
    public KCPrepay prepay;
}
/// <summary>
/// Nested object under the reply's prepay key.
/// </summary>
public class KCPrepay
{
    public bool success;
    public string noncestr;
    public string prepayid;
    public string appid;
    public string package;
    public string partnerid;
    public string timestamp;
    public string sign;
    public string return_msg;
}
