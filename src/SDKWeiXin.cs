/*
 * Connects the game to WeiXin on Android: login, install check, share and payment calls go to Java
 * methods on the activity given to Init, and the CallBack methods act on the strings they receive.
 * A login code goes from WeiXinLoginCallBack to a token request. The token is stored in the
 * account data, then read back to fetch the user info, whose unionid reaches the game server
 * through SDKLogin. A charge request goes to the charge server's createorder.php, and its JSON
 * reply picks the Alipay call, the WeiXin pay call or an error tip.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class SDKWeiXin : MonoBehaviour
{
	/// <summary>
	/// Passed to SaveWeiXin as the day count with every token that the access-token request
	/// returns.
	/// </summary>
	public const int REFRESH_TOKEN_EXPIRES_DAY = 29;
	// 获取本机应用程序activity
	private AndroidJavaObject currentActivity;
	// AppId
	private const string APP_ID = "YOUR_WEIXIN_APP_ID";
	// 密钥
	private const string APP_SECRET = "YOUR_WEIXIN_APP_SECRET";

	// 初始化
	public void Init(AndroidJavaObject _currentActivity)
	{
		// Every Java call in this class goes through this object, so Init must run first; until
		// then currentActivity is null and those calls throw NullReferenceException.
		currentActivity = _currentActivity;
	}

	public void WeiXinLoginCallBack(string _data)
	{
		// "-1" is the one value treated as no authorization code: the wait mask is cleared and no
		// request is sent. Any other string, an empty one included, goes to WeiXinLoginGetToken as
		// the code.
		if (_data == "-1")
		{
			MyGirl.sceneMgr.waitMask.Clear();
        }
        else
        {
			StartCoroutine("WeiXinLoginGetToken", _data);
		}

    }

    public void WeiXinPayCallBack(string _data)
	{
	}

	public void WeiXinInstalledCallBack(string _data)
	{
		// Does nothing while the login scene is not open; otherwise "1" shows the WeiXin
		// quick-login button and any other value hides it.
		if (MyGirl.sceneMgr.login != null)
		{
			if (_data == "1")
			{
				MyGirl.sceneMgr.login.ui.quickLogin.weiXinBtn.gameObject.SetActive(true);
			}
			else
			{
				MyGirl.sceneMgr.login.ui.quickLogin.weiXinBtn.gameObject.SetActive(false);
			}
		}
	}
    public void WeiXinLinkCallBack(string _data)
    {
        
    }
	public void WeiXinShareCallBack(string _data)
	{
		
	}

	IEnumerator WeiXinLoginGetToken(string _data)
	{
		string url = "https://api.weixin.qq.com/sns/oauth2/access_token?appid=" + APP_ID + "&secret=" + APP_SECRET + "&code=" + _data + "&grant_type=authorization_code";
		WWW _www = new WWW(url);
		yield return _www;
		// The token is saved only when the request finished without error and with a non-empty
		// body, but the user-info step below starts either way and uses whatever GetWeiXinToken
		// then returns.
		if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
		{
			WeiXinToken token = new WeiXinToken();
			token = JsonUtility.FromJson<WeiXinToken>(_www.text);
			MyGirl.dataMgr.account.SaveWeiXin(token, REFRESH_TOKEN_EXPIRES_DAY);
			_www.Dispose();
        }
        StartCoroutine("WerXinGetUserInfo");

    }

    IEnumerator WerXinGetUserInfo()
    {
		WeiXinToken token = MyGirl.dataMgr.account.GetWeiXinToken();
		if (token != null)
		{
			string url = "https://api.weixin.qq.com/sns/userinfo?access_token=" + token.access_token + "&openid=" + token.openid;
			WWW _www = new WWW(url);
			yield return _www;
			if (_www.isDone && string.IsNullOrEmpty(_www.error) && !string.IsNullOrEmpty(_www.text))
			{
				WeiXinUserInfo userInfo = new WeiXinUserInfo();
				userInfo = JsonUtility.FromJson<WeiXinUserInfo>(_www.text);
				MyGirl.dataMgr.account.SaveWeiXinUserInfo(userInfo);

				//PackageName
				string packageName = MyGirl.dataMgr.login.GetPackageName();
				//获取设备标识
				string deviceID = MyGirl.dataMgr.login.GetDeviceID();
				//获取版本号
				long version = MyGirl.dataMgr.login.GetVersion();
				//获取渠道号
				int channel = MyGirl.dataMgr.login.GetChannel();

				// The unionid is the account identifier sent to the game server, together with
				// package name, version, device ID and channel from the login data.
				MyGirl.commandMgr.login.SDKLogin(packageName, version, deviceID, channel, userInfo.unionid);
			}
		}
	}
	// 获取充值订单号
	IEnumerator WeiXinGetChargeOrder(WeiXinChargeOrder _data)
	{
		Debug.Log("WeiXinGetChargeOrder : " + _data.payID);
		Debug.Log("url : " + MyGirl.dataMgr.charge.GetChargeAddress());
		if (_data != null)
		{
			// Worked example: buyID 3, price 6 and the default empty mode give
			// "...&buy_id=3&sp=...&mode=&amount=6&...", so an empty mode is still sent as an empty
			// parameter.
			string postData = "account_id=" + MyGirl.sceneMgr.yj.data.role.accountID + "&buy_id=" + _data.buyID + "&sp=" + MyGirl.dataMgr.login.GetPackageName() + "&mode=" + _data.mode + "&amount=" + _data.price + "&buy_name=" + _data.equipName + "&gameid=" + MyGirl.dataMgr.stroy.GetStroyID();

			string url = "";
			// chargeOther is the otherpath value stored by SceneLogin's server check, placed
			// between the charge address and the script name.
			url = MyGirl.dataMgr.charge.GetChargeAddress()+MyGirl.dataMgr.net.chargeOther+"/createorder.php?" + postData;
			Debug.Log("url : " + url);

			UnityWebRequest webRequest = UnityWebRequest.Get(url);
			yield return webRequest.SendWebRequest();

			long responseCode = webRequest.responseCode;
			string data = webRequest.downloadHandler.text;
			string error = string.Empty;
			Debug.Log("data : " + data);
			if (webRequest.isNetworkError || webRequest.isHttpError) 
			{
				error = webRequest.error;
				MyGirl.sceneMgr.tip.OpenTip(error);
			}
			else
			{
				WeiXinPrepayInfo info = new WeiXinPrepayInfo();
				info.prepay = new WeiXinPrepay();
				info = JsonUtility.FromJson<WeiXinPrepayInfo>(data);
				// isalipay takes priority over the prepay block; a WeiXin payment starts only when
				// prepay was present in the reply and reports success, and any other reply shows
				// the server message.
				if (info.isalipay == true)
				{
					AliPay(info);
				}
				else if (info.prepay != null && info.prepay.success == true)
				{
					Pay(info);
				}
				else
				{
					MyGirl.sceneMgr.tip.OpenTip(info.msg);
				}
				// Reached for every reply that arrives without a network or HTTP error, whichever
				// branch ran, but not on the error path above.
				MyGirl.sdkMgr.ClearChargeMode();				
				
			}
		}
	}

    // 微信登录
    public void Login()
    {
        currentActivity.Call("_WXLogin");
    }

	// 微信绑定
	public void Link()
	{
        currentActivity.Call("_WXLink");
    }

    // 分享
    public void Share()
	{
		currentActivity.Call("_WXShare");
	}

	// 检查是否已安装
	public void IsInstalled()
	{
		currentActivity.Call("_IsWXAppInstalled");
	}
	// 获取充值订单
	public void GetChargeOrder(string _payID, int _price, string _equipName, int _buyID, string _mode = "")
	{
		Debug.Log("GetChargeOrder ::" + _mode);
		WeiXinChargeOrder weiXinChargeOrder = new WeiXinChargeOrder();
		weiXinChargeOrder.price = _price;
		weiXinChargeOrder.equipName = _equipName;
		weiXinChargeOrder.payID = _payID;
		weiXinChargeOrder.buyID = _buyID;
		weiXinChargeOrder.mode = _mode;
		StartCoroutine("WeiXinGetChargeOrder", weiXinChargeOrder);
	}

	//=====================================================
	private void Pay(WeiXinPrepayInfo _info)
	{
        if (_info.prepay.success == true)
        {
            string prepayID = _info.prepay.prepayid;
            string nonceStr = _info.prepay.noncestr;
            string pay_sign = _info.prepay.sign;
            string timeStamp = _info.prepay.timestamp;
            // The four prepay strings reach the Java _WXPay method by position, so this order must
            // match its parameters.
            currentActivity.Call("_WXPay", prepayID, nonceStr, pay_sign, timeStamp);
        }

    }

	private void AliPay(WeiXinPrepayInfo _info)
	{
        if (_info.isalipay == true)
        {
			currentActivity.Call("_Alipay", _info.alipay);
        }
        
    }

}

public class WeiXinToken
{
	public string openid;
	public string access_token;
	public int access_token_expires_in;
	public string refresh_token;
	public int refresh_token_expires_in;
}

public class WeiXinUserInfo
{
	public string nickname;
	public string unionid;
}

public class WeiXinChargeOrder
{
	public string equipName;
	public string payID;
	public int price;
	public int buyID;
	public string mode;
}

public class WeiXinPrepayInfo
{
	public string buy_id;
	public string pay_id;
	public string server_order_id;
	public WeiXinPrepay prepay;
	public string alipay;
	public bool isalipay;
	public string msg;
}

/// <summary>
/// JsonUtility only fills nested custom-class fields whose type is marked Serializable, so this
/// attribute lets the prepay field of WeiXinPrepayInfo be read from the reply.
/// </summary>
[Serializable]
public class WeiXinPrepay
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
