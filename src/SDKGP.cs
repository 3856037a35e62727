/*
 * Declares plain order and response classes, which JsonUtility fills by matching field names. It
 * also declares SDKGP, which runs one store purchase at a time. GetChargeOrder closes isCanPay and
 * starts GPGetChargeOrder. That coroutine gets a server order ID from the charge address and
 * passes it, with the payID, to the Java GooglePay method. PayCallBack posts the purchase data to
 * the callback endpoint for verification, and PayFailCallBack reopens the gate. SDKGP also
 * forwards tracking events to Java, skipping AdjustPush and AdjustLink values already saved in
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// GP支付資訊
/// </summary>
public class GPChargeOrder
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

/// <summary>
/// GP預支付資訊
/// </summary>
public class GPPrepayInfo
{
    /// <summary>
    /// These field names must match the keys in the server's createorder JSON, because JsonUtility
    /// maps fields by name.
    /// </summary>
    public string buy_id;
    public string pay_id;
    public string server_order_id;
}

/// <summary>
/// FB支付資訊
/// </summary>
public class FBChargeOrder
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

/// <summary>
/// FB預支付資訊
/// </summary>
public class FBPrepayInfo
{
    /// <summary>
    /// SDKFB treats code 0 together with a non-empty server_order_id as success. On any other
    /// response it shows msg to the player.
    /// </summary>
    public int code;
    public string msg;
    public string buy_id;
    public string pay_id;
    public string server_order_id;
}

/// <summary>
/// FB CALLBACK資訊
/// </summary>
public class FBCallbackInfo
{
    /// <summary>
    /// FreeIadEndCallback shows msg as a tip.
    /// </summary>
    public int code;
    public string msg;
}

public class SDKGP : MonoBehaviour
{
    /// <summary>
    /// Java bridge object set by Init. Every purchase and tracking call goes through it, so Init
    /// must come first.
    /// </summary>
    private AndroidJavaObject currentClass;
    /// <summary>
    /// Purchase gate. While it is false, GetChargeOrder ignores new requests and gives the player
    /// no message.
    /// </summary>
    private bool isCanPay;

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
    /// 支付回調
    /// </summary>
    /// <param name="_data">回調資料</param>
    public void PayCallBack(string _data)
    {
        Debug.Log("gp PayCallBack");
        // Verification runs as a coroutine, so this returns before the server has answered.
        CheckChargeOrder(_data);
    }

    /// <summary>
    /// 支付失敗回調
    /// </summary>
    /// <param name="_data">回調資料</param>
    public void PayFailCallBack(string _data)
    {
        Debug.Log("JQ PayFailCallBack");
        isCanPay = true;
        string _msg = "支付失败";
        // A non-empty _data replaces the default failure text. Null or empty data keeps the
        // default.
        if (string.IsNullOrEmpty(_data) == false)
        {
            _msg = _data;
        }

        MyGirl.sceneMgr.tip.OpenTip(_msg);
    }

    /// <summary>
    /// 支付
    /// </summary>
    /// <param name="_orderID">訂單號碼</param>
    /// <param name="_productCode">計費點</param>
    public void Pay(string _orderID, string _productCode)
    {
        // Argument order for the Java side is the server order ID first, then the product code.
        currentClass.Call("GooglePay", _orderID, _productCode);
    }

    /// <summary>
    /// 請求GP支付訂單號
    /// </summary>
    /// <param name="_payID">計費點</param>
    /// <param name="_price">台幣</param>
    /// <param name="_priceUSD">美金</param>
    /// <param name="_equipName">商品名稱</param>
    /// <param name="_buyID">購買代號</param>
    public void GetChargeOrder(string _payID, int _price, float _priceUSD, string _equipName, int _buyID)
    {
        Debug.Log("GP_GetOrder : Start ......");
        Debug.Log("GP_isCanPay : " + isCanPay);
        // A second purchase while one is pending is dropped without notice, so the caller cannot
        // tell it was ignored.
        if (isCanPay)
        {
            isCanPay = false;
            GPChargeOrder _co = new GPChargeOrder();

            _co.price = _price;
            _co.priceUSD = _priceUSD;
            _co.equipName = _equipName;
            _co.buyID = _buyID;
            _co.payID = _payID;
            StartCoroutine("GPGetChargeOrder", _co);
        }
    }

    /// <summary>
    /// 請求GP支付訂單號
    /// </summary>
    /// <param name="_data">支付訂單資訊</param>
    /// <returns>IEnumerator</returns>
    IEnumerator GPGetChargeOrder(GPChargeOrder _data)
    {
        if (_data != null)
        {
            string _packageName = MyGirl.dataMgr.login.GetPackageName();
            string _account = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
            // The amount is the integer price, not priceUSD. For example, account 100, buyID 5 and
            // price 30 give "account_id=100&buy_id=5&sp=<pkg>&amount=30&gameid=<story>".
            string _data1 = "account_id=" + _account + "&buy_id=" + _data.buyID + "&sp=" + _packageName + "&amount=" + _data.price.ToString() + "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID().ToString();

            Debug.Log("GP_GetOrder: " + _data1);
            Debug.Log("GP_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());
            string _orderURL = MyGirl.dataMgr.charge.GetChargeAddress() + "/gppay/createorder.php?" + _data1;
            Debug.Log("GP_GetOrder url : " + _orderURL);
            WWW _www = new WWW(_orderURL);
            yield return _www;
            // After a successful request, the gate stays closed until verification finishes or
            // PayFailCallBack runs.
            if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
            {
                GPPrepayInfo _info = new GPPrepayInfo();
                try
                {
                    _info = JsonUtility.FromJson<GPPrepayInfo>(_www.text);
                }
                catch (System.Exception _e)
                {
                    Debug.Log("GP_GetOrder parse error : " + _e.Message);
                    isCanPay = true;
                    yield break;
                }
                Debug.Log("GP_GetOrder : Success ......");
                Debug.Log("GP_GetOrder : " + _info.server_order_id);
                Debug.Log("GP_GetOrder : " + _info.pay_id);
                // The server's order ID is paired with the client's own payID; the server's pay_id
                // is only logged.
                Pay(_info.server_order_id, _data.payID);
            }
            else
            {
                Debug.Log("GP_GetOrder error : " + _www.error);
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
        StartCoroutine("GPCheckChargeOrder", _data);
    }

    /// <summary>
    /// 驗證訂單
    /// </summary>
    /// <param name="_data">驗證資料</param>
    /// <returns>IEnumerator</returns>
    IEnumerator GPCheckChargeOrder(string _data)
    {
        string _checkURL = MyGirl.dataMgr.charge.GetChargeAddress() + "/gppay/callback.php";
        WWWForm _form = new WWWForm();
        _form.AddField("order_info", _data);
        // serverId is "<package>,<storyID>", for example "p,2".
        _form.AddField("serverId", (MyGirl.dataMgr.login.GetPackageName() + "," + MyGirl.dataMgr.stroy.GetStroyID().ToString()));
        Debug.Log("GP_GetOrder url : " + _checkURL);
        WWW _www = new WWW(_checkURL, _form);
        yield return _www;
        // Any request error starts another verification with the same data. This repeats for as
        // long as the error persists, and each attempt reopens the gate.
        if (_www.isDone && string.IsNullOrEmpty(_www.error) == false)
        {
            CheckChargeOrder(_data);
        }

        // Reopened after every verification attempt, whether it succeeded or not.
        isCanPay = true;
    }

    /// <summary>
    /// 發送 AdjustEvent
    /// </summary>
    /// <param name="_tag">AdjustEvent機制</param>
    /// <param name="_price">金額</param>
    public void PayAdjustEvent(string _tag, float _price, string _type, string _orderID)
    {
        AdjustEvent(_tag, _price, _type, _orderID);
    }

    /// <summary>
    /// 發送 AdjustEvent
    /// </summary>
    /// <param name="_tag">歸屬</param>
    /// <param name="_price">金額</param>
    private void AdjustEvent(string _tag, float _price, string _type, string _orderID)
    {
        Debug.Log("AdjustEvent ::" + _tag);

        currentClass.Call("AdjustEvent", _tag, _price, _type, _orderID);
    }

    /// <summary>
    /// 發送 AdjustPush
    /// </summary>
    /// <param name="_token">歸屬</param>
    public void AdjustPush(string _token)
    {
        // The token is forwarded the first time and again only when it changes. PlayerPrefs.Save
        // writes it to disk, so the check holds across restarts.
        if (PlayerPrefs.HasKey("AdjustPush"))
        {
            if (PlayerPrefs.GetString("AdjustPush") != _token)
            {
                currentClass.Call("AdjustPush", _token);
                PlayerPrefs.SetString("AdjustPush", _token);
                PlayerPrefs.Save();
            }
        }
        else
        {
            currentClass.Call("AdjustPush", _token);
            PlayerPrefs.SetString("AdjustPush", _token);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 發送 AdjustLink
    /// </summary>
    /// <param name="_account">歸屬</param>
    public void AdjustLink(string _account)
    {
        // Also tries to show the banner, with the per-account check, whenever the FB component
        // exists.
        if (MyGirl.sdkMgr.fb != null)
        {
            MyGirl.sdkMgr.fb.ShowBannerIad();
        }

        // Same store-if-changed rule as AdjustPush, but under the "AdjustLink" key.
        if (PlayerPrefs.HasKey("AdjustLink"))
        {
            if (PlayerPrefs.GetString("AdjustLink") != _account)
            {
                currentClass.Call("AdjustLink", _account);
                PlayerPrefs.SetString("AdjustLink", _account);
                PlayerPrefs.Save();
            }
        }
        else
        {
            currentClass.Call("AdjustLink", _account);
            PlayerPrefs.SetString("AdjustLink", _account);
            PlayerPrefs.Save();
        }
    }
}
