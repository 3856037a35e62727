/*
 * Runs a card-payment purchase in three steps. GetChargeOrder closes the isCanPay guard and starts
 * a coroutine that creates an order on the charge server. The order reply's auth_code is passed to
 * the Java MyCardEPay method together with a sandbox setting. When the SDK reports success,
 * PayCallBack posts the payment data to the server's callback endpoint, and the guard reopens only
 * after that post finishes. A reported failure reopens the guard and shows the SDK's message. The
 * adjust region only logs event tags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SDKMYCARD : MonoBehaviour
{
    /// <summary>
    /// Java object given to Init; MyCardEPay is the only method called on it.
    /// </summary>
    private AndroidJavaObject currentClass;

    /// <summary>
    /// Purchase guard. It stays closed from order creation until the server callback post has
    /// finished.
    /// </summary>
    private bool isCanPay;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(AndroidJavaObject _currentClass)
    {
        currentClass = _currentClass;
        isCanPay = true;
    }
    /// <summary>
    /// 支付返回
    /// </summary>
    public void PayCallBack(string _data)
    {
        Debug.Log("gp PayCallBack");
        // Success does not reopen the guard here; GPCheckChargeOrder reopens it after the post
        // completes.
        CheckChargeOrder(_data);
    }
    /// <summary>
    /// 支付失败返回
    /// </summary>
    public void PayFailCallBack(string _data)
    {
        Debug.Log("JQ PayFailCallBack");
        isCanPay = true;
        string _msg = "支付失败";
        // Shows the SDK's text when there is any, otherwise the default failure message.
        if (!string.IsNullOrEmpty(_data))
        {
            _msg = _data;
        }
        MyGirl.sceneMgr.tip.OpenTip(_msg, true);
    }
    #region -------------------- private --------------------
    public void Pay(string _mycard_auth_code)
    {
        // The chargeMyCardSandBox value from the net data manager is passed ahead of the auth code
        // from the order reply.
        currentClass.Call("MyCardEPay", MyGirl.dataMgr.net.chargeMyCardSandBox, _mycard_auth_code);
    }
    #endregion
    #region -------------------- 充值 --------------------
    /// <summary>
    /// 发消息给服务器获取支付订单
    /// </summary>
    public void GetChargeOrder(string _payID, int _price, float _priceUSD, string _equipName, int _buyID)
    {
        Debug.Log("mycard_order : Start ......");
        Debug.Log("GP_isCanPay : " + isCanPay);
        if (isCanPay)
        {
            isCanPay = false;
            MYCARDChargeOrder _temp = new MYCARDChargeOrder();
            _temp.price = _price;
            _temp.priceUSD = _priceUSD;
            _temp.equipName = _equipName;
            _temp.buyID = _buyID;
            _temp.payID = _payID;
            // The coroutine is started by name, so GPGetChargeOrder must keep that exact spelling.
            StartCoroutine("GPGetChargeOrder", _temp);
        }
    }
    IEnumerator GPGetChargeOrder(MYCARDChargeOrder _data)
    {
        if (_data != null)
        {
            string _accountID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();

            string _param = "";
            _param += "account_id=" + _accountID;
            _param += "&buy_id=" + _data.buyID;
            _param += "&sp=" + MyGirl.dataMgr.login.GetPackageName();
            // Unlike the other SDK classes, the amount here is the USD price, e.g. 4.99 gives
            // amount=4.99. The item name is added as buy_name.
            _param += "&amount=" + _data.priceUSD.ToString();
            _param += "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID().ToString();
            _param += "&buy_name=" + _data.equipName;
            Debug.Log("mycard_order: " + _param);
            Debug.Log("mycard_order: " + MyGirl.dataMgr.charge.GetChargeAddress());
            string _url = "";

            // The endpoint folder comes from chargeOther, so this request and callback.php use the
            // same folder.
            _url = MyGirl.dataMgr.charge.GetChargeAddress() + "/" + MyGirl.dataMgr.net.chargeOther + "/createorder.php?" + _param;
            Debug.Log("mycard_order url : " + _url);
            WWW _www = new WWW(_url);
            yield return _www;
            if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
            {
                MYCARDPrepayInfo _info = new MYCARDPrepayInfo();
                try
                {
                    // Only the parse is inside the try. A reply that parses goes on to the logs
                    // and Pay.
                    _info = JsonUtility.FromJson<MYCARDPrepayInfo>(_www.text);
                }
                catch (System.Exception _e)
                {
                    Debug.Log("mycard_order parse error : " + _e.Message);
                    isCanPay = true;
                    yield break;
                }
                Debug.Log("mycard_order : Success ......");
                Debug.Log("mycard_order : " + _info.server_order_id);
                Debug.Log("mycard_order : " + _info.pay_id);
                // Only auth_code from the reply is sent to the SDK.
                Pay(_info.auth_code);
            }
            else
            {
                Debug.Log("mycard_order error : " + _www.error);
                isCanPay = true;
            }
        }
    }
    /// <summary>
    /// 发消息给服务器发起各种事件
    /// </summary>
    private void CheckChargeOrder(string _data)
    {
        // Runs the server report as a coroutine so that the callback returns at once.
        StartCoroutine("GPCheckChargeOrder" , _data);
    }
    IEnumerator GPCheckChargeOrder(string _data)
    {
        string _url = MyGirl.dataMgr.charge.GetChargeAddress() + "/" + MyGirl.dataMgr.net.chargeOther + "/callback.php";
        WWWForm _form = new WWWForm();
        // The SDK's success payload is forwarded unchanged as order_info, with serverId set to
        // "package,storyID".
        _form.AddField("order_info", _data);
        _form.AddField("serverId", MyGirl.dataMgr.login.GetPackageName() + "," + MyGirl.dataMgr.stroy.GetStroyID().ToString());
        Debug.Log("mycard_order url : " + _url);
        WWW _www = new WWW(_url,_form);
        yield return _www;
        // The guard reopens once the post ends, whatever the response, which is never read.
        isCanPay = true;
    }
    #endregion
    #region -------------------- adjust --------------------
    public void PayAdjustEvent(string _tag, float _price, string _type, string _orderID)
    {
        // Forwards to AdjustEvent, which writes only the tag to the log.
        AdjustEvent(_tag, _price, _type, _orderID);
    }
    private void AdjustEvent(string _tag,float _price,string _type,string _orderID)
    {
        Debug.Log("AdjustEvent ::" + _tag);
    }
    /// <summary>
    /// push通知
    /// </summary>
    public void AdjustPush(string _token)
    {
    }
    /// <summary>
    /// 关联第三方用户
    /// </summary>
    public void AdjustLink(string _account)
    {
    }
    #endregion
}
public class MYCARDChargeOrder
{
    public string equipName;
    public string payID;
    public int price;
    public float priceUSD;
    public int buyID;
}
/// <summary>
/// Order reply shape; auth_code is the value passed to Pay.
/// </summary>
public class MYCARDPrepayInfo
{
    public string buy_id;
    public string pay_id;
    public string server_order_id;
    public string auth_code;
    public string sp_order_id;
}
