/*
 * Connects the game to a login and payment SDK reached through the Java object given to Init, and
 * to the game's charge server over HTTP. Login runs from the Java ShanZhuLogin call to
 * OnLoginCallback, which splits the returned string and sends the user ID to the game server.
 * Payment needs two steps in order: GetChargeOrder caches the order in _charge and starts the
 * order request, then a successful reply goes with that cached order to the Java ShanZhuPay call.
 * isCanPay gates new orders, and GetUserInfoXdna serves bind queries by choosing a server script
 * from its first argument.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class SDKXDNA : MonoBehaviour
{
    // 获取本机应用程序activity
    private AndroidJavaObject currentClass;

    /// <summary>
    /// Filled with the reply message by the checkhoneyp branch of GetUserInfoXdna.
    /// </summary>
    private string user_honeyp = string.Empty;
    private string user_token = string.Empty;

    // 能否支付
    private bool isCanPay;
    // 充值订单
    private XDNAChargeOrder _charge;
    // 支付信息
    private XDNAPrepayInfo _payinfo;

    /// <summary>
    /// Set by Init and InitCallback; Login only calls into Java while it is true.
    /// </summary>
    private bool isInit;
    /// <summary>
    /// Set by SetNewPlayer, where 1 is the only value that counts as new, and sent as the last
    /// argument of the Java setUserInfo call.
    /// </summary>
    private bool isNewPlayer;

    private bool isGKBindPlayer;
    /// <summary>
    /// Set from the checkbind reply: true only when its message is "1".
    /// </summary>
    private bool isGameBindPlayer;

    private const string xdna_game_id = "24";

    private bool open_pay_back;

    public void Init(AndroidJavaObject _currentClass)
    {
        // A null argument keeps the previous Java object but still marks the SDK as initialized
        // and allows payment.
        if (_currentClass != null)
        {
            currentClass = _currentClass;
        }
        isInit = true;
        isCanPay = true;
    }

    public void InitCallback()
    {
        isInit = true;
    }

    public bool IsInit()
    {
        return isInit;
    }

    public bool IsBind()
    {
        return isGKBindPlayer;
    }

    public void Login()
    {
        Debug.Log("shanzhu - Login");
        if (isInit)
        {
            Debug.Log("shanzhu - OpenLogin");
            currentClass.Call("ShanZhuLogin");
        }
        else
        {
            Debug.Log("shanzhu hasn't init");
        }
    }

    public void OnLoginCallback(string _data)
    {
        Debug.Log("shanzhu - LoginCallback :: " + _data);
        if (!string.IsNullOrEmpty(_data))
        {
            // The string must hold at least three '|'-separated fields in the order name, user ID,
            // token, or the indexing throws IndexOutOfRangeException; for "name|42|abc" the user
            // ID is "42", the name "name" and the token "abc". Null or empty input is ignored.
            string[] allData = _data.Split(new char[] { '|' });
            string user_id = allData[1];
            string user_name = allData[0];
            string user_token = allData[2];

            SDKLogin(user_id, user_name, user_token);
        }
    }

    public void BindAccount()
    {
        Debug.Log("xdna - Bind");
        if (isInit)
        {
            Debug.Log("xdna - OpenBind");
        }
        else
        {
            Debug.Log("xdna hasn't init");
        }
    }

    public void OnAccountBindGameCallback()
    {
        Debug.Log("xdna - BindCallback");
    }

    public void SDKLogin(string _uid, string _acount, string _token)
    {
        //PackageName
        string packageName = MyGirl.dataMgr.login.GetPackageName();
        //获取设备标识
        string deviceID = MyGirl.dataMgr.login.GetDeviceID()+"|sz:"+ _acount;
        //获取版本号
        long version = MyGirl.dataMgr.login.GetVersion();
        //获取渠道号
        int channel = MyGirl.dataMgr.login.GetChannel();

        // The device ID sent here carries the account name after a "|sz:" marker, so device "D1"
        // and account "name" give "D1|sz:name"; _uid is the identifier that unionid is in the
        // WeiXin login.
        MyGirl.commandMgr.login.SDKLogin(packageName, version, deviceID, channel, _uid);
    }

    public void SetNewPlayer(int _isNewPlayer)
    {
        if (_isNewPlayer == 1)
        {
            isNewPlayer = true;
        }
        else
        {
            isNewPlayer = false;
        }
    }

    public void SetUserInfo()
    {
        string userID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
        string userName = MyGirl.sceneMgr.yj.data.role.name;
        string serverID = MyGirl.dataMgr.net.serverID.ToString();
        string serverName = MyGirl.dataMgr.net.serverName;
        string money = MyGirl.sceneMgr.yj.data.role.money.ToString();

        currentClass.Call("setUserInfo", userID, userName, serverID, serverName, money, isNewPlayer);

        CheckGameBindInfo();
    }

    public void SetUser()
    {
        string userID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
        currentClass.Call("SetUser", userID);
        CheckGameBindInfo();
    }

    public void SetName()
    {
        // The role's playerID, not its name, is what the Java SetName method receives.
        string roleID = MyGirl.sceneMgr.yj.data.role.playerID.ToString();
        currentClass.Call("SetName", roleID);
    }

    public void CheckGameBindInfo()
    {

    }

    public void NeedBindGameAccount()
    {
    }

    public void GKBindGameAccount(string _ouid, string _buid)
    {
        // The first element picks both the PHP script and the reply branch in GetUserInfoXdna, the
        // second becomes uid and the third buid.
        string[] value = new string[] { "editbind", _ouid, _buid };
        StartCoroutine("GetUserInfoXdna", value);
    }

    public void Logout()
    {
        Debug.Log("shanzhu Logout :: ");
        currentClass.Call("ShanZhuLogout");
    }

    public void OnLogoutCallback(string _data)
    {
        Debug.Log("shanzhu OnLogoutCallback :: ");
        // Only the exact string "success" quits and logs in again; any other value, null included,
        // just clears the wait mask.
        if (_data == "success")
        {
            QuitGameReLogin();
        }
        else
        {
            MyGirl.sceneMgr.waitMask.Clear();
        }
    }

    // 退出并重新登录
    public void QuitGameReLogin()
    {
        MyGirl.commandMgr.yj.QuitGame();
    }

    /// Pay

    public void PayCallBack(string _data)
    {
        Debug.Log("shanzhu PayCallBack :: " + _data);
    }
    public void PayFailCallBack(string _data)
    {
        Debug.Log("shanzhu PayFailCallBack :: " + _data);
        isCanPay = true;
        // The reply text replaces the built-in failure message only when it is non-empty; isCanPay
        // is reopened first so another order can be requested.
        string error = "支付失败";
        if (!string.IsNullOrEmpty(_data))
        {
            error = _data;
        }
        MyGirl.sceneMgr.tip.OpenTip(error);
    }

    public bool GetOpenPayBack()
    {
        return open_pay_back;
    }

    //购买
    public void Pay(SZSDKChargeOrder _sz)
    {
        string userID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
        string userName = MyGirl.sceneMgr.yj.data.role.name;
        string serverID = MyGirl.dataMgr.net.serverID.ToString();
        string serverName = MyGirl.dataMgr.net.serverName;
        string money = MyGirl.sceneMgr.yj.data.role.money.ToString();

        // Server order fields and the cached _charge are mixed here, so _charge must already hold
        // the order from GetChargeOrder; equipName fills two consecutive positions, and the Java
        // side takes every value by position.
        currentClass.Call("ShanZhuPay",
            _sz.Orderid,
            _sz.goodsId,
            _charge.equipName,
            _charge.equipName,
            userID,
            userName,
            serverID,
            serverName,
            _sz.Amount,
            _sz.msg,
            _sz.linkurl
            );

    }

    //获取充值订单
    public void GetChargeOrder(string _payID, int _price, float _priceUSD, string _equipName, int _buyID, int _priceTWD, int _priceHKD)
    {
        Debug.Log("GetOrder : Start ......");
        Debug.Log("isCanPay : " + isCanPay.ToString());
        if (isCanPay)
        {
            isCanPay = false;

            // Worked example: price 30, priceUSD 4.99 and priceTWD 150 stored here later appear in
            // the query as amount=30, usd=4.99 and twd=150; the int TWD and HKD prices are kept in
            // float fields.
            _charge = new XDNAChargeOrder();
            _charge.price = _price;
            _charge.priceUSD = _priceUSD;
            _charge.priceTWD = _priceTWD;
            _charge.priceHKD = _priceHKD;
            _charge.equipName = _equipName;
            _charge.buyID = _buyID;
            _charge.payID = _payID;

            StartCoroutine("GPGetChargeOrder");
            isCanPay = true;
        }
    }


    /// <summary>
    /// GP
    /// </summary>

    //获取充值订单
    IEnumerator GPGetChargeOrder()
    {
        if (_charge != null)
        {
            string userID = MyGirl.sceneMgr.yj.data.role.accountID.ToString();
            // Compared with the WeiXin order request, this one adds the appid stored by
            // SceneLogin's server check and the three foreign-currency prices, and sends no mode.
            string postData = "account_id=" + userID + "&buy_id=" + _charge.buyID + "&sp=" + MyGirl.dataMgr.login.GetPackageName() + "&amount=" + _charge.price
                + "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID()+ "&appid=" + MyGirl.dataMgr.net.appid +
                "&usd="+ _charge.priceUSD+ "&twd=" + _charge.priceTWD+ "&hkd=" + _charge.priceHKD;
            Debug.Log("GP_GetOrder: "+ postData);
            Debug.Log("GP_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());
            string url = MyGirl.dataMgr.charge.GetChargeAddress()+ MyGirl.dataMgr.net.chargeOther+"/createorder.php?" + postData;
            Debug.Log("GP_GetOrder url : " + url);

            UnityWebRequest webRequest = UnityWebRequest.Get(url);
            yield return webRequest.SendWebRequest();

            long responseCode = webRequest.responseCode;
            string data = webRequest.downloadHandler.text;
            string error = string.Empty;
            // A network or HTTP error only shows its text; isCanPay is still reset at the end, as
            // after a parsed reply.
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                error = webRequest.error;
                MyGirl.sceneMgr.tip.OpenTip(error);
            }
            else
            {
                Debug.Log(data);
                SZSDKChargeOrder info = new SZSDKChargeOrder();
                // JsonUtility throws on malformed JSON; this path logs, reopens payment and leaves
                // early, so neither Pay nor the message tip runs.
                try
                {
                    info = JsonUtility.FromJson<SZSDKChargeOrder>(data);
                }
                catch (System.Exception _e)
                {
                    Debug.Log("GP_GetOrder parse error : " + _e.Message);
                    isCanPay = true;
                    yield break;
                }

                Debug.Log("GP_GetOrder : Success ......");
                Debug.Log("GP_GetOrder : " + info.Orderid);
                Debug.Log("GP_GetOrder : " + info.goodsId);

                if (MyGirl.dataMgr.stroy.IsYJ())
                {
                    string account = MyGirl.sceneMgr.yj.data.role.name;
                }

                // Code "0" is the only success value: the order then goes straight to the Java pay
                // call; otherwise the server message is shown.
                if (info.code == "0")
                {
                        Pay(info);
                }
                else
                {
                    MyGirl.sceneMgr.tip.OpenTip(info.msg);
                }

            }
            isCanPay = true;
        }
        
    }

    //检测充值订单
    private void CheckChargeOrder(string _data)
    {

    }

    IEnumerator GetUserInfoXdna(string[] _data)
    {
        // hptk is always sent empty, and buid is appended only when a third non-null element
        // exists; {"editbind", "7", "9"} requests
        // ".../editbind.php?uid=7&sp=...&gameid=...&hptk=&buid=9".
        string postData = "uid=" + _data[1] + "&sp=" + MyGirl.dataMgr.login.GetPackageName() + "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID()+"&hptk=";
        if (_data.Length > 2)
        {
            if (_data[2]!= null)
            {
                postData = postData + "&buid=" + _data[2];
            }
        }

        Debug.Log("GP_GetOrder: " + MyGirl.dataMgr.charge.GetChargeAddress());
        string url = MyGirl.dataMgr.charge.GetChargeAddress()+ MyGirl.dataMgr.net.chargeOther + "/" + _data[0] + ".php?" + postData;
        Debug.Log("GP_GetOrder url : " + url);

        UnityWebRequest webRequest = UnityWebRequest.Get(url);
        yield return webRequest.SendWebRequest();

        long responseCode = webRequest.responseCode;
        string data = webRequest.downloadHandler.text;
        string error = string.Empty;
        if (webRequest.isNetworkError || webRequest.isHttpError)
        {
            error = webRequest.error;
            MyGirl.sceneMgr.tip.OpenTip(error);
            isCanPay = true;
        }
        else
        {
            Debug.Log(data);
            XDNAPrepayInfo info = new XDNAPrepayInfo();
            info = JsonUtility.FromJson<XDNAPrepayInfo>(data);
            // Replies with any code other than "0" pass without a message or state change.
            if (info.code == "0")
            {
                switch (_data[0])
                {
                    case "checkbind":
                        // A message other than "1" counts as unbound and calls
                        // NeedBindGameAccount.
                        isGameBindPlayer = (info.msg == "1") ? true : false;
                        if (!isGameBindPlayer)
                        {
                            NeedBindGameAccount();
                        }
                        break;
                    case "checkhoneyp":
                        user_honeyp = info.msg;
                        break;
                    case "editbind":
                        {
                            // QuitGameReLogin is handed to the tip as its OK handler before the
                            // message opens, so it runs from the tip rather than right away.
                            MyGirl.sceneMgr.tip.okBtnClickFun = QuitGameReLogin;
                            MyGirl.sceneMgr.tip.OpenTip(info.msg);
                        }
                        break;
                }
            }
        }
        yield break;
    }


}

/// <summary>
/// In-memory order built by GetChargeOrder; it is never parsed from JSON.
/// </summary>
public class XDNAChargeOrder
{
    public string equipName;
    public string payID;
    public int price;
    public float priceUSD;
    public float priceTWD;
    public float priceHKD;
    public int buyID;
    public string mode;
}

/// <summary>
/// Parsed from GetUserInfoXdna replies, where only code and msg are read.
/// </summary>
public class XDNAPrepayInfo
{
    public string buy_id;
    public string pay_id;
    public string server_order_id;
    public int amount;
    public string ctype;
    public string mode;
    public string payurl;
    public string code;
    public string msg;
    public string linkurl;
}

/// <summary>
/// Field names must equal the order reply's JSON keys, letter case included, because JsonUtility
/// maps by name; a missing key leaves its default value.
/// </summary>
public class SZSDKChargeOrder
{
    public string code;
    public string msg;
    public string linkurl;
    public string Amount;
    public string Gamename;
    public string GameServer;
    public string GameServerID;
    public string RoleId;
    public string Rolename;
    public int UserLevel;
    public string Orderid;
    public string Currencyname;
    public double Proportion;
    public bool isCustomPrice;
    public string CustomText;
    public string goodsId;
    public int goodsCount;
    public string goodsCurrency;
}
