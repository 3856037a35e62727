/*
 * Drives the login scene: Init resets the data stores and starts the SDK if needed, and
 * CheckServer fetches the server configuration over HTTP, stores it and then connects to the login
 * server. Once connected, a session is opened when none exists. SessionOpen and LoginComplete both
 * dispatch on loginType, which a LoginType setter must set beforehand, to the matching UI login
 * and completion steps. After login the game list decides which scene opens next.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoginDWDLL;

/// <summary>
/// 登录场景
/// </summary>
public class SceneLogin : MonoBehaviour
{
	#region Enum
	// 登录类型
	private enum LoginType
	{ 
		/// <summary>
		/// NULL is set by Init and matches no branch in SessionOpen or LoginComplete, so no UI
		/// login step runs until one of the LoginType setters is called.
		/// </summary>
		NULL,
		PASSWORD,
		QUICK_LOGIN,
		WEI_XIN,
		WEI_XIN_DATA,
		PHONE,
		PHONE_REGISTER,
		PHONE_DATA,
		FB,
	}
	#endregion

	#region Public Declare
	public SceneLoginResources resources;
    public SceneLoginUi ui;
    #endregion

    #region Private Declare
    // 登录类型
    private LoginType loginType;
    // true密码登录 false游客登录
    private bool isPasswordLogin;

    //当前时间
    private double currentDaySecond;
    #endregion

    #region Method
    #region MonoBehaviour
    // 初始化
    public void Init()
    {
        // Captured once here; GetCurrentDaySecond returns this snapshot rather than the live time.
        currentDaySecond = MyGirl.utilTime.GetSystemSecond();

        // Login data is cleared only when coming back to this scene, while the loading, stroy,
        // language, game-list and sound data are cleared on every Init.
        if (MyGirl.dataMgr.login.IsBackToSceneLogin())
        {
            MyGirl.dataMgr.login.Clear();
        }
        MyGirl.dataMgr.loading.Clear();
        MyGirl.dataMgr.stroy.Clear();
        MyGirl.dataMgr.language.Clear();
        MyGirl.dataMgr.gameList.Clear();
        MyGirl.dataMgr.sound.Clear();

        isPasswordLogin = true;
        loginType = LoginType.NULL;
        // SDK初始化
        if (!MyGirl.sdkMgr.IsSDKInit())
        {
            // SDKInit runs only while the SDK reports itself uninitialized.
            MyGirl.sdkMgr.SDKInit();
        }
        resources.Init();
        ui.Init();

        sbyte _SessionCloseType = MyGirl.dataMgr.net.GetSessionCloseType();
        // A nonzero session close type shows the matching error; zero shows nothing.
        if (_SessionCloseType != 0)
        {
            MyGirl.sceneMgr.login.ui.errorTip.SessionClose(_SessionCloseType);
        }
    }

    // 释放
    public void Destroy()
    {
    }

    // 场景逻辑
    public void Run(float _time)
    {
    }
    #endregion

    // 连接登录服务器
    public void Connect()
    {
        // The completion callback is assigned before the connect call so it is in place when the
        // login connection succeeds.
        MyGirl.netMgr.connectComplete = ConnectSuccess;
        MyGirl.netMgr.ConnectLogin();
    }

    // 连接登录服务器成功
    private void ConnectSuccess()
    {
        MyGirl.dataMgr.net.SetIsConnect(true);
        // A session is requested only when no session ID is stored; with one already present
        // nothing more happens here.
        if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
        {
            MyGirl.commandMgr.login.SessionOpen();
        }
    }

    // 打开会话回调
    public void SessionOpen()
    {
        // Only channel 1 dispatches on loginType; other channels just show the background button.
        if (MyGirl.dataMgr.login.GetChannel() == 1)
        {
            if (loginType == LoginType.PASSWORD)
            {
                ui.passwordLogin.Login();
            }
            else if (loginType == LoginType.QUICK_LOGIN)
            {
                ui.quickLogin.QuickLogin();
            }
            else if (loginType == LoginType.WEI_XIN)
            {
                ui.quickLogin.WeiXinLogin();
            }
            else if (loginType == LoginType.WEI_XIN_DATA)
            {
                ui.quickLogin.WeiXinDataLogin();
            }
            else if (loginType == LoginType.PHONE)
            {
                ui.quickLogin.PhoneLogin();
            }
            else if (loginType == LoginType.PHONE_REGISTER)
            {
                ui.quickLogin.PhoneRegister();
            }
            else if (loginType == LoginType.PHONE_DATA)
            {
                // Phone data login reads the saved phone number and password from the account
                // store instead of the UI.
                string phone = MyGirl.dataMgr.account.GetPhoneNumber();
                string password = MyGirl.dataMgr.account.GetPhonePassword();
                ui.quickLogin.PhoneDataLogin(phone, password);
            }
            else if (loginType == LoginType.FB)
            {
                ui.FBLoginGo();
            }
        }
        else
        {
            ui.bgBtn.gameObject.SetActive(true);
        }
    }

    // 登录完成
    public void LoginComplete()
    {
        // The wait mask is cleared on every completion, before the channel check.
        MyGirl.sceneMgr.waitMask.Clear();

        if (MyGirl.dataMgr.login.GetChannel() == 1)
        {
            if (loginType == LoginType.PASSWORD)
            {
                ui.passwordLogin.LoginComplete();
            }
            else if (loginType == LoginType.QUICK_LOGIN)
            {
                ui.quickLogin.QuickLoginComplete();
            }
            else if (loginType == LoginType.WEI_XIN)
            {
                ui.quickLogin.WeiXinLoginComplete();
            }
            else if (loginType == LoginType.WEI_XIN_DATA)
            {
                ui.quickLogin.WeiXinDataLoginComplete();
            }
            else if (loginType == LoginType.PHONE)
            {
                ui.quickLogin.PhoneLoginComplete();
            }
            else if (loginType == LoginType.PHONE_REGISTER)
            {
                ui.quickLogin.PhoneRegisterComplete();
            }
            else if (loginType == LoginType.PHONE_DATA)
            {
                ui.quickLogin.PhoneDataLoginComplete();
            }
            else if (loginType == LoginType.FB)
            {
                ui.FBLoginComplate();
            }
        }

        // The scene switch applies to every channel: one game goes straight to START_AND_LOADING
        // with its gameid, two or more open STROY_LIST, and a null or empty list stays in this
        // scene.
        List<GameInfo> list = MyGirl.dataMgr.gameList.GetGameInfoList();
        if (list != null && list.Count > 0)
        {
            if (list.Count == 1)
            {
                MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.START_AND_LOADING, list[0].gameid);
            }
            else
            {
                MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.STROY_LIST);
            }
        }
    }

    // 是否密码登录
    public bool IsPasswordLogin()
    {
        return isPasswordLogin;
    }

	// 登录类型密码登录
	public void LoginTypePassword()
	{
		loginType = LoginType.PASSWORD;
	}

	// 登录类型快速登录
	public void LoginTypeQuick()
	{
		loginType = LoginType.QUICK_LOGIN;
	}

    // 登录类型微信
    public void LoginTypeWeiXin()
    {
        loginType = LoginType.WEI_XIN;
    }

    public void LoginTypeWeiXinData()
    {
        loginType = LoginType.WEI_XIN_DATA;
    }

    public void LoginTypePhone()
    {
        loginType = LoginType.PHONE;
    }

    public void LoginTypePhoneRegister()
    {
        loginType = LoginType.PHONE_REGISTER;
    }

    public void LoginTypePhoneData()
    {
        loginType = LoginType.PHONE_DATA;
    }

    public void LoginTypeFB()
    {
        loginType = LoginType.FB;
    }

    public bool IsLoginTypeFB()
    {
        return loginType == LoginType.FB;
    }

    // 获取时间
    public double GetCurrentDaySecond()
    {
        return currentDaySecond;
    }

    #region   CheckServer
    public void CheckServer()
    {
        StartCoroutine("CheckServerStates");
    }

    IEnumerator CheckServerStates()
    {
        string loginAddress = MyGirl.dataMgr.net.loginServerLink;
        // The query becomes "?sp=<package name>&udid=<device ID>", appended to loginServerLink.
        string postData = "?sp="+ MyGirl.dataMgr.login.GetPackageName()+ "&udid="+ MyGirl.dataMgr.login.GetDeviceID();
        UnityEngine.Networking.UnityWebRequest webRequest = UnityEngine.Networking.UnityWebRequest.Get(loginAddress+postData);
        yield return webRequest.SendWebRequest();

        long responseCode = webRequest.responseCode;
        string data = webRequest.downloadHandler.text;
        string error = string.Empty;
        if (webRequest.isNetworkError || webRequest.isHttpError)
        {
            error = webRequest.error;
            // On a network or HTTP error the tip's OK handler is set to CheckServer, so confirming
            // the error runs the whole check again.
            MyGirl.sceneMgr.tip.okBtnClickFun = CheckServer;
            MyGirl.sceneMgr.tip.OpenTip(error);
        }
        else
        {
            Debug.Log(data);
            loginCheckStatsKey info = new loginCheckStatsKey();
            info = JsonUtility.FromJson<loginCheckStatsKey>(data);
            // Copies the reply onto dataMgr.net; chargeOther from otherpath is later used by the
            // charge requests in SDKWeiXin and SDKXDNA, and appid by SDKXDNA.
            MyGirl.dataMgr.net.loginIP = info.address;
            MyGirl.dataMgr.net.loginPort = info.port;

            MyGirl.dataMgr.net.loginFB = info.fb;

            MyGirl.dataMgr.net.iadActShow = info.iadact;
            MyGirl.dataMgr.net.iadShow = info.openiad;
            MyGirl.dataMgr.net.topIadShow = info.opentopiad;
            MyGirl.dataMgr.net.chargeOther = info.otherpath;

            MyGirl.dataMgr.net.chargeMyCardSandBox = info.mycardsandbox;

            MyGirl.dataMgr.net.configPath = info.config;
            MyGirl.dataMgr.net.resPath = info.res;
            MyGirl.dataMgr.net.videoPath = info.video;

            MyGirl.dataMgr.net.giftid = info.gift;

            MyGirl.dataMgr.net.notice = info.notice;
            MyGirl.dataMgr.net.serverID = info.serverid;
            MyGirl.dataMgr.net.serverName = info.servername;
            MyGirl.dataMgr.net.exchange = info.exchange;
            MyGirl.dataMgr.net.isapp = info.isapp;
            MyGirl.dataMgr.net.appid = info.appid;
            MyGirl.dataMgr.net.debug_mode = info.debug;
            MyGirl.sceneMgr.login.ui.FBLoginBtn.gameObject.SetActive(MyGirl.dataMgr.net.loginFB);
            if (!MyGirl.dataMgr.net.loginFB)
            {
                // With the FB button hidden, the login button moves to x = 0, keeping its y and z.
                MyGirl.sceneMgr.login.ui.LoginBtn.transform.localPosition = new Vector3(0, MyGirl.sceneMgr.login.ui.LoginBtn.transform.localPosition.y, MyGirl.sceneMgr.login.ui.LoginBtn.transform.localPosition.z);
            }

            if (!string.IsNullOrEmpty(MyGirl.dataMgr.net.notice))
            {
                MyGirl.sceneMgr.tip.OpenTip5(MyGirl.dataMgr.net.notice);
            }

            // Connect runs only after a successful reply; the error path waits for the retry.
            CheckServerEnd();
        }
    }

    public void CheckServerEnd()
    {
        Debug.Log("CheckServerEnd : suc");
        
        Connect();
    }
    #endregion

    #endregion
}

/// <summary>
/// JsonUtility matches these field names to the server-check reply's keys, so renaming one stops it
/// being read; missing keys leave false, 0 or null.
/// </summary>
public class loginCheckStatsKey
{
    
    public string address;
    public int port;
    /// <summary>
    /// 是否展示fb登录按钮
    /// </summary>
    public bool fb;
    /// <summary>
    /// 是否需要广告点击
    /// </summary>
    public bool iadact;
    /// <summary>
    /// 是否开启广告
    /// </summary>
    public bool openiad;
    /// <summary>
    /// 是否开启置顶广告
    /// </summary>
    public bool opentopiad;

    public string otherpath;
    
    /// <summary>
    /// 台湾mycard沙盒是否开启
    /// </summary>
    public bool mycardsandbox;

    public string config;
    public string res;
    public string video;

    public int gift;

    /// <summary>
    /// 登录公告
    /// </summary>
    public string notice;

    public int serverid;

    public string servername;

    public bool exchange;

    public bool isapp;

    public string appid;

    public string debug;
}
