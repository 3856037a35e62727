/*
 * Quick login panel and hub for the login requests that other panels trigger. Init uses the login
 * state to decide which buttons and tips are visible. Each button calls a login-type setter, then
 * either opens a session when no session ID exists or sends its request straight away. The public
 * request methods gather the package name, device ID, version and channel from
 * MyGirl.dataMgr.login and send them through MyGirl.commandMgr.login; the phone ones read typed
 * text from the phone login and phone register panels. The Complete methods call the matching
 * MyGirl.dataMgr.login method and, for typed phone credentials, save them first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SceneLoginUiQuick : MonoBehaviour {

    public GameObject clickTip; // 点击登录提示
    public Text clickTipText;

    public Image bgImg;
    public Button userBtn;
    public Button weiXinBtn;
    public Button fbBtn;
    public Button phoneBtn;
    public Button closeBtn;

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void Init()
    {
        clickTip.gameObject.SetActive(false);
        clickTipText.text = "點擊任意位置登錄";
        bgImg.gameObject.SetActive(false);
        userBtn.onClick.AddListener(UserBtnClick);
        weiXinBtn.onClick.AddListener(WeiXinBtnClick);
        fbBtn.onClick.AddListener(FBBtnClick);
        phoneBtn.onClick.AddListener(PhoneBtnClick);
        closeBtn.onClick.AddListener(CloseBtnClick);

        // The WeiXin and FB buttons start hidden, and each branch below re-shows only what it
        // needs. The WeiXin branch never shows fbBtn, and the other branches never show weiXinBtn.
        weiXinBtn.gameObject.SetActive(false);
        fbBtn.gameObject.SetActive(false);

        // In password-login mode the panel is only hidden, and the button states stay as set
        // above.
        if (!MyGirl.sceneMgr.login.IsPasswordLogin())
        {
            // Returning to the login scene takes precedence over the saved login type and shows
            // the full button set, including FB.
            if (MyGirl.dataMgr.login.IsBackToSceneLogin())
            {
                clickTip.gameObject.SetActive(false);
                bgImg.gameObject.SetActive(true);
                userBtn.gameObject.SetActive(true);
                fbBtn.gameObject.SetActive(true);
                phoneBtn.gameObject.SetActive(true);
                closeBtn.gameObject.SetActive(true);
            }

            else if (MyGirl.dataMgr.login.IsLoginTypePhone())
            {
                // A saved phone login type shows only the tap-anywhere tip, with the background
                // image hidden. A background tap then reaches SceneLoginUi.LoginNormal, which
                // tries the cached phone login.
                clickTip.gameObject.SetActive(true);
                bgImg.gameObject.SetActive(false);
                userBtn.gameObject.SetActive(false);
                fbBtn.gameObject.SetActive(false);
                phoneBtn.gameObject.SetActive(false);
                closeBtn.gameObject.SetActive(false);
            }

            else if (MyGirl.dataMgr.login.IsLoginTypeWeiXin())
            {
                WeiXinToken weiXinToken = MyGirl.dataMgr.account.GetWeiXinToken();
                // This is the same test as in SceneLoginUi.LoginNormal. A stored token with
                // access_token_expires_in at least 29 times GetOneDaySecond behind
                // GetCurrentDaySecond gets the manual buttons with WeiXin. Any other case shows
                // the tip, so a tap starts the cached WeiXin login.
                if (weiXinToken != null && MyGirl.sceneMgr.login.GetCurrentDaySecond() - weiXinToken.access_token_expires_in >= MyGirl.utilTime.GetOneDaySecond() * 29)
                {
                    clickTip.gameObject.SetActive(false);
                    bgImg.gameObject.SetActive(true);
                    userBtn.gameObject.SetActive(true);
                    weiXinBtn.gameObject.SetActive(true);
                    phoneBtn.gameObject.SetActive(true);
                    closeBtn.gameObject.SetActive(true);
                }
                else
                {
                    clickTip.gameObject.SetActive(true);
                    bgImg.gameObject.SetActive(false);
                    userBtn.gameObject.SetActive(false);
                    weiXinBtn.gameObject.SetActive(false);
                    phoneBtn.gameObject.SetActive(false);
                    closeBtn.gameObject.SetActive(false);
                }
            }

            else
            {
                // Any other saved type, including none, shows the manual buttons with FB.
                clickTip.gameObject.SetActive(false);
                bgImg.gameObject.SetActive(true);
                userBtn.gameObject.SetActive(true);
                fbBtn.gameObject.SetActive(true);
                phoneBtn.gameObject.SetActive(true);
                closeBtn.gameObject.SetActive(true);
            }

            Show();
        }
        else
        {
            Hide();
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 返回按键
    /// </summary>
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
    }

    /// <summary>
    /// 游客按键
    /// </summary>
    private void UserBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Each login button here does nothing without a connection.
        if (MyGirl.dataMgr.net.IsConnect())
        {
            MyGirl.sceneMgr.login.LoginTypeQuick();
            // With no session ID only SessionOpen is sent; QuickLogin runs directly only when a
            // session already exists.
            if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
            {
                MyGirl.sceneMgr.waitMask.Open("登錄中");
                MyGirl.commandMgr.login.SessionOpen();
            }
            else
            {
                QuickLogin();
            }
        }
    }

    /// <summary>
    /// 微信按键
    /// </summary>
    private void WeiXinBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.dataMgr.net.IsConnect())
        {
            MyGirl.sceneMgr.login.LoginTypeWeiXin();
            if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
            {
                MyGirl.sceneMgr.waitMask.Open("登錄中");
                MyGirl.commandMgr.login.SessionOpen();
            }
            else
            {
                WeiXinLogin();
            }
        }
    }

    /// <summary>
    /// Phone登录
    /// </summary>
    private void PhoneBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.login.ui.phoneLogin.Show();
        Hide();
    }

    /// <summary>
    /// FB登录
    /// </summary>
    private void FBBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.dataMgr.net.IsConnect())
        {
            MyGirl.sceneMgr.login.LoginTypeFB();
            // There is no else branch here, so with an existing session this click sends nothing
            // further.
            if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
            {
                MyGirl.sceneMgr.waitMask.Open("登錄中");
                MyGirl.commandMgr.login.SessionOpen();
            }
        }
    }

    /// <summary>
    /// 快速登录
    /// </summary>
    public void QuickLogin()
    {
        // Sends nothing without a session ID. The quick value comes from the saved account in
        // MyGirl.dataMgr.account and is passed along with the package name, version, device ID and
        // channel.
        if (!string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
        {
            string packageName = MyGirl.dataMgr.login.GetPackageName();
            string deviceID = MyGirl.dataMgr.login.GetDeviceID();
            long version = MyGirl.dataMgr.login.GetVersion();
            int channel = MyGirl.dataMgr.login.GetChannel();
            string quick = MyGirl.dataMgr.account.GetQuick();
            MyGirl.commandMgr.login.QuickLogin(packageName, version, deviceID, channel, quick);
        }
    }

    /// <summary>
    ///快速登录 OK
    /// </summary>
    public void QuickLoginComplete()
    {
        MyGirl.dataMgr.login.QuickLogin();
    }

    /// <summary>
    /// 微信登录
    /// </summary>
    public void WeiXinLogin()
    {
        // When the WeiXin SDK object is absent, the call does nothing and the wait mask stays
        // closed.
        if (MyGirl.sdkMgr.weiXin != null)
        {
            MyGirl.sceneMgr.waitMask.Open("登錄中");
            MyGirl.sdkMgr.weiXin.Login();
        }
    }

    /// <summary>
    /// 微信登录成功
    /// </summary>
    public void WeiXinLoginComplete()
    {
        MyGirl.dataMgr.login.WeiXinLogin();
    }

    /// <summary>
    /// 本地缓存数据 微信登陆
    /// </summary>
    public void WeiXinDataLogin()
    {
        // Does not check the session ID itself; its caller in SceneLoginUi.LoginNormal calls it
        // only once a session ID exists. The stored unionid is passed to SDKLogin, with an empty
        // string as the last argument.
        MyGirl.sceneMgr.waitMask.Open("登錄中");
        string packageName = MyGirl.dataMgr.login.GetPackageName();
        string deviceID = MyGirl.dataMgr.login.GetDeviceID();
        long version = MyGirl.dataMgr.login.GetVersion();
        int channel = MyGirl.dataMgr.login.GetChannel();
        WeiXinUserInfo weixinUserInfo = MyGirl.dataMgr.account.GetWeiXinUserInfo();
        MyGirl.commandMgr.login.SDKLogin(packageName, version, deviceID, channel, weixinUserInfo.unionid, "");
    }

    /// <summary>
    /// 本地缓存数据 微信登陆 成功回调
    /// </summary>
    public void WeiXinDataLoginComplete()
    {
        MyGirl.dataMgr.login.WeiXinLogin();
    }

    /// <summary>
    /// 手机登录
    /// </summary>
    public void PhoneLogin()
    {
        MyGirl.sceneMgr.waitMask.Open("登錄中");
        // Reads the values from the phone login panel's fields rather than from the saved account.
        // Null is passed where PhoneRegister passes the verification code.
        string phoneNumber = MyGirl.sceneMgr.login.ui.phoneLogin.phoneText.text;
        string password = MyGirl.sceneMgr.login.ui.phoneLogin.passwordText.text;
        string packageName = MyGirl.dataMgr.login.GetPackageName();
        string deviceID = MyGirl.dataMgr.login.GetDeviceID();
        long version = MyGirl.dataMgr.login.GetVersion();
        int channel = MyGirl.dataMgr.login.GetChannel();
        MyGirl.commandMgr.login.PhoneLogin(phoneNumber, password, null, packageName, deviceID, channel, version);
    }

    /// <summary>
    /// 手机登录 成功回调
    /// </summary>
    public void PhoneLoginComplete()
    {
        // Saves the fields as they are now, so they must still hold the values that were sent, and
        // then calls MyGirl.dataMgr.login.PhoneLogin.
        string phoneNumber = MyGirl.sceneMgr.login.ui.phoneLogin.phoneText.text;
        string password = MyGirl.sceneMgr.login.ui.phoneLogin.passwordText.text;
        MyGirl.dataMgr.account.SavePhone(phoneNumber, password);
        MyGirl.dataMgr.login.PhoneLogin();
    }

    /// <summary>
    /// 手机注册
    /// </summary>
    public void PhoneRegister()
    {
        MyGirl.sceneMgr.waitMask.Open("注册中");
        string phoneNumber = MyGirl.sceneMgr.login.ui.phoneRegister.phoneText.text;
        string password = MyGirl.sceneMgr.login.ui.phoneRegister.passwordText.text;
        string code = MyGirl.sceneMgr.login.ui.phoneRegister.verificationCodeText.text;
        string packageName = MyGirl.dataMgr.login.GetPackageName();
        string deviceID = MyGirl.dataMgr.login.GetDeviceID();
        long version = MyGirl.dataMgr.login.GetVersion();
        int channel = MyGirl.dataMgr.login.GetChannel();
        // Registration uses the same PhoneLogin command as login, with the typed verification code
        // as the third argument instead of null.
        MyGirl.commandMgr.login.PhoneLogin(phoneNumber, password, code, packageName, deviceID, channel, version);
    }

    /// <summary>
    /// 手机注册 成功回调
    /// </summary>
    public void PhoneRegisterComplete()
    {
        // Reads from the register panel, not the login panel, so the saved number and password are
        // the ones just registered.
        string phoneNumber = MyGirl.sceneMgr.login.ui.phoneRegister.phoneText.text;
        string password = MyGirl.sceneMgr.login.ui.phoneRegister.passwordText.text;
        MyGirl.dataMgr.account.SavePhone(phoneNumber, password);
        MyGirl.dataMgr.login.PhoneLogin();
    }

    /// <summary>
    /// 本地缓存数据 手机登陆
    /// </summary>
    public void PhoneDataLogin(string _phoneNumber, string _password)
    {
        MyGirl.sceneMgr.waitMask.Open("登錄中");
        string packageName = MyGirl.dataMgr.login.GetPackageName();
        string deviceID = MyGirl.dataMgr.login.GetDeviceID();
        long version = MyGirl.dataMgr.login.GetVersion();
        int channel = MyGirl.dataMgr.login.GetChannel();
        // The credentials come from the parameters, which LoginNormal takes from storage, so no
        // panel field is read.
        MyGirl.commandMgr.login.PhoneLogin(_phoneNumber, _password, null, packageName, deviceID, channel, version);
    }

    /// <summary>
    /// 本地缓存数据 手机登陆 成功回调
    /// </summary>
    public void PhoneDataLoginComplete()
    {
        // Nothing is saved because the credentials came from storage; only
        // MyGirl.dataMgr.login.PhoneLogin is called.
        MyGirl.dataMgr.login.PhoneLogin();
    }
}
