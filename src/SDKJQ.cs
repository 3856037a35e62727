/*
 * Connects the game to a native Android login and payment SDK through the activity object stored
 * by Init. Login, Logout, ExitOut, Pay and RoleInfo call named Java methods on that activity, and
 * the JQ*CallBack methods react to results by setting flags, forwarding login data, quitting the
 * game or showing a tip. A purchase starts at GetChargeOrder. Guarded by isCanPay, it starts a
 * coroutine that asks the charge server to create an order, parses the JSON reply, looks up the
 * shop item and calls Pay. The guard closes when a request starts and reopens on a pay callback or
 * on any failure while creating the order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SDKJQ : MonoBehaviour
{
    /// <summary>
    /// Activity handle set by Init. Every native call goes through it, so Init must run before
    /// Login, Pay or RoleInfo.
    /// </summary>
    private AndroidJavaObject currentActivity;

    /// <summary>
    /// Init sets this false and JQInitCallBack sets it true; IsInit only reads it.
    /// </summary>
    private bool isInit;
    /// <summary>
    /// Purchase guard: true when a new order may start, false while one is being created or paid.
    /// </summary>
    private bool isCanPay;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(AndroidJavaObject _currentActivity)
    {
        currentActivity = _currentActivity;
        isInit = false;
        // Starts open so that the first GetChargeOrder can go ahead.
        isCanPay = true;
    }
    /// <summary>
    /// 初始化返回
    /// </summary>
    public void JQInitCallBack()
    {
        Debug.Log("JQ InitCallBack");
        isInit = true;
    }
    /// <summary>
    /// 登陆返回
    /// </summary>
    public void JQLoginCallBack(string _data)
    {
        Debug.Log("JQ LoginCallBack : " + _data);
        // The raw login payload goes to the login screen unchanged.
        MyGirl.sceneMgr.login.ui.sdkLogin.SDKLoginComplete(_data);
    }
    /// <summary>
    /// 退出登陆返回
    /// </summary>
    public void JQLogoutCallBack()
    {
        Debug.Log("JQ LogoutCallBack");
        // A logout reported by the SDK quits the game.
        MyGirl.commandMgr.yj.QuitGame();
    }
    /// <summary>
    /// 退出游戏返回
    /// </summary>
    public void JQExitOutCallBack()
    {
        Debug.Log("JQ ExitOutCallBack");
    }
    /// <summary>
    /// 支付返回
    /// </summary>
    public void JQPayCallBack()
    {
        Debug.Log("JQ PayCallBack");
        // A successful payment only reopens the purchase guard.
        isCanPay = true;
    }
    /// <summary>
    /// 支付失败返回
    /// </summary>
    public void JQPayFailCallBack(string _data)
    {
        Debug.Log("JQ PayFailCallBack");
        // The guard reopens before int.Parse runs, so a non-numeric payload that throws still
        // leaves purchases possible.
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
        currentActivity.Call("sdk_login");
    }
    public void Logout()
    {
        currentActivity.Call("sdk_logout");
    }
    public void ExitOut()
    {
        currentActivity.Call("sdk_exit");
    }
    public void Pay(string _orderID,string _productCode,string _amount,string _productName,string _serverID,string _roleName,string _roleLevel,string _extraInfo)
    {
        // The Java sdk_pay call takes these in this order: order ID, product code, product name,
        // amount, role name, the literal "1", then extra info. This is not the parameter order of
        // this method.
        currentActivity.Call("sdk_pay", _orderID, _productCode, _productName, _amount, _roleName, "1", _extraInfo);
    }
    public void RoleInfo()
    {
        string _roleID = "";
        currentActivity.Call("sdk_commit", _roleID, "1");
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
        // While an order is pending, calls are dropped with nothing but the log lines above.
        if (isCanPay) {
            isCanPay = false;
            JQChargeOrder _temp = new JQChargeOrder();
            _temp.price = _price;
            _temp.priceUSD = _priceUSD;
            _temp.equipName = _equipName;
            _temp.buyID = _buyID;
            _temp.payID = _payID;
            // The coroutine is started by its name, so renaming JQGetChargeOrder breaks this
            // without a compile error. _temp is its single argument.
            StartCoroutine("JQGetChargeOrder", _temp);
        }
    }
    IEnumerator JQGetChargeOrder(JQChargeOrder _data)
    {
        if (_data != null)
        {
            string _accountID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();

            string _param = "";
            // Example: account 123, buy ID 5 and price 30 give
            // account_id=123&buy_id=5&sp=<package>&amount=30&gameid=<story ID>.
            _param += "account_id=" + _accountID;
            _param += "&buy_id=" + _data.buyID;
            _param += "&sp=" + MyGirl.dataMgr.login.GetPackageName();
            _param += "&amount=" + _data.price.ToString();
            _param += "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID().ToString();
            Debug.Log("JQ_SDK_GetOrder: " + _param);
            Debug.Log("JQ_SDK_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());
            string _url = "";

            _url = MyGirl.dataMgr.charge.GetChargeAddress() + "/payjq/createorder.php?" + _param;
            Debug.Log("JQ_SDK_GetOrder url : " + _url);
            WWW _www = new WWW(_url);
            // Suspends the coroutine until the request completes, then resumes it on a later
            // frame.
            yield return _www;
            // A transport error or an empty body counts as failure and goes to the else branch,
            // which reopens the guard.
            if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
            {
                JQPrepayInfo _info = new JQPrepayInfo();
                _info.prepay = new JQPrepay();
                ConfigDefYJ.YJShop _sp;
                try
                {
                    // JsonUtility fills fields by matching JSON key names and returns a new
                    // object, which replaces the instance built above.
                    _info = JsonUtility.FromJson<JQPrepayInfo>(_www.text);
                    Debug.Log("JQ_SDK_GetOrder : Success ......");
                    Debug.Log("JQ_SDK_GetOrder : " + _info.server_order_id);
                    Debug.Log("JQ_SDK_GetOrder : " + _info.pay_id);
                    // buy_id comes back as a string, so a missing or non-numeric value throws here
                    // and is handled by the catch.
                    _sp = MyGirl.configMgr.yj.GetShopItem(int.Parse(_info.buy_id));
                }
                catch (System.Exception _e)
                {
                    Debug.Log("JQ_SDK_GetOrder parse error : " + _e.Message);
                    // Reopening the guard lets the player retry after a reply that can't be read.
                    isCanPay = true;
                    yield break;
                }
                Debug.Log("JQ_SDK_GetOrder : " + _sp.priceUSD);
                Debug.Log("JQ_SDK_GetOrder : " + _sp.title);
                string _roleName = "";
                if (MyGirl.dataMgr.stroy.IsYJ())
                {
                    _roleName = MyGirl.sceneMgr.yj.data.role.name;
                }
                // The package name and story ID joined by a comma, e.g. "pkg,3". It is passed as
                // Pay's extra-info argument, and the server-ID slot gets an empty string.
                string _serverID = MyGirl.dataMgr.login.GetPackageName() + "," + MyGirl.dataMgr.stroy.GetStroyID().ToString();
                // The SDK receives the configured shop item's USD price as text, not the price
                // sent to the server. The guard stays closed until a pay callback arrives.
                Pay(_info.server_order_id, _info.pay_id , _sp.priceUSD.ToString(), _sp.title, "", _roleName, "", _serverID);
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
/// Bundles GetChargeOrder's arguments so they fit into the single argument that the coroutine
/// started by name receives.
/// </summary>
public class JQChargeOrder
{
    public string equipName;
    public string payID;
    public int price;
    public float priceUSD;
    public int buyID;
}
/// <summary>
/// Shape of the order server's JSON reply. The field names must match the reply's keys for
/// JsonUtility to fill them.
/// </summary>
public class JQPrepayInfo
{
    public string buy_id;
    public string pay_id;
    public string server_order_id;
    public JQPrepay prepay;
}
/// <summary>
/// Nested object under the reply's prepay key, filled by name in the same way as the outer fields.
/// </summary>
public class JQPrepay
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
