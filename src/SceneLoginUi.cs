/*
 * Root of the login scene UI. Init initialises each child panel, creates the error tip component,
 * wires the background, register and cancel-account buttons, clears tips and sets up the wait mask
 * on this transform. PlayVideoBG puts a video player behind the panels, then shows the SDK panel
 * instead of the quick panel for any channel other than 1. Tapping the background runs CheckLogin,
 * which takes the SDK path or, for channel 1, uses the saved login type to choose between showing
 * a panel and logging in from cached credentials. Each login path opens a session first when none
 * exists and otherwise sends the login directly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Video;

public class SceneLoginUi : MonoBehaviour
{
    public Button bgBtn;
    public Button cancelAccountBtn; //取消账号操作
    public Button LoginBtn;
    public Button FBLoginBtn;
    public Button RegBtn;

    public SceneLoginUiPassword passwordLogin;  // 账号密码登陆
    public SceneLoginUiQuick quickLogin;    // 快捷键登陆
    public SceneLoginPhoneRegister phoneRegister;   // 手机注册
    public SceneLoginPhoneLogin phoneLogin; // 手机登录
    public SceneLoginUiSDK sdkLogin;    // SDK的登录
    public SceneLoginErrorTip errorTip; // 登录界面的错误提示
    public SceneLoginUiRegister passwordReg;   //账号密码注册

    private MyVideoPlayer videoBg;

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void Init()
    {
        passwordLogin.Init();
        quickLogin.Init();
        phoneRegister.Init();
        phoneLogin.Init();
        sdkLogin.Init();

        // errorTip is always replaced by a component added at runtime, so any value assigned in
        // the inspector is discarded.
        errorTip = gameObject.AddComponent<SceneLoginErrorTip>();
        errorTip.Init();

        passwordReg.Init();

        bgBtn.onClick.AddListener(BgBtnClick);
        RegBtn.onClick.AddListener(RegBtnClick);

        cancelAccountBtn.onClick.AddListener(CancelAccountBtnClick);
        // The cancel-account button is visible only when IsShowTestObj returns true.
        cancelAccountBtn.gameObject.SetActive(MyGirl.dataMgr.gameList.IsShowTestObj());

        MyGirl.sceneMgr.tip.Clear();

        MyGirl.sceneMgr.waitMask.SetData(transform, -1);
    }

    /// <summary>
    /// 播放背景动画
    /// </summary>
    public void PlayVideoBG()
    {
        // The video is skipped when the player prefab, the canvas root or bgVideo is missing, but
        // the channel check after this block still runs.
        if (MyGirl.resourcesMgr.lab.myVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null
            && MyGirl.sceneMgr.login.resources.bgVideo != null)
        {
            GameObject vbI = Object.Instantiate(MyGirl.resourcesMgr.lab.myVideoPlayerObj, transform);

            // In a 4:3 scene the prefab's own x and y scale are kept. Otherwise the player is
            // scaled to the canvas root's rect width and height and then passed to Check169Scale.
            if (MyGirl.sceneMgr.Is43Scene())
            {
                vbI.transform.localScale = new Vector3(vbI.transform.localScale.x, vbI.transform.localScale.y, 1);
            }
            else
            {
                RectTransform rBack = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                vbI.transform.localScale = new Vector3(rBack.rect.width, rBack.rect.height, 1);

                MyGirl.sceneMgr.Check169Scale(vbI);
            }

            vbI.transform.localPosition = Vector3.zero;
            // Sibling index 0 makes the video the first child, so Unity UI draws it behind every
            // other child of this transform.
            vbI.transform.SetSiblingIndex(0);
            videoBg = vbI.GetComponent<MyVideoPlayer>();
            videoBg.Init(VideoSource.VideoClip);

            // shbgVideo is used instead of bgVideo when IsCloseLoadingBar returns 2 or net.isapp
            // is true.
            if (MyGirl.dataMgr.loading.IsCloseLoadingBar() == 2 || MyGirl.dataMgr.net.isapp)
            {
                videoBg.SetVideoClip(MyGirl.sceneMgr.login.resources.shbgVideo);
            }

            else
            {
                videoBg.SetVideoClip(MyGirl.sceneMgr.login.resources.bgVideo);
            }

            videoBg.Play();
        }

        // Any channel other than 1 uses the SDK panel. This matches CheckLogin, which sends
        // channel 1 to LoginNormal and every other channel to LoginSDK.
        if (MyGirl.dataMgr.login.GetChannel() != 1)
        {
            quickLogin.Hide();
            sdkLogin.Show();
            return;
        }
    }

    /// <summary>
    /// 注册按键
    /// </summary>
    private void RegBtnClick()
    {
        // The session is opened without waiting for it, and the register panel is shown straight
        // away.
        if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
        {
            MyGirl.commandMgr.login.SessionOpen();
        }

        passwordLogin.Hide();
        passwordReg.Show();
    }

    /// <summary>
    /// 直接登录
    /// </summary>
    private void BgBtnClick()
    {
        CheckLogin();
    }

    /// <summary>
    /// 取消账号
    /// </summary>
    private void CancelAccountBtnClick()
    {
        // After the saved login data is cleared, quickLogin.Init is rerun so its button layout is
        // rebuilt from the cleared state.
        MyGirl.dataMgr.ClearLoginData();
        quickLogin.Init();
    }

    /// <summary>
    /// 超级登录 检测
    /// </summary>
    private void CheckLogin()
    {
        if (MyGirl.dataMgr.login.GetChannel() == 1)
        {
            LoginNormal();
            return;
        }
        LoginSDK();
        return;
    }

    /// <summary>
    /// 普通账号登入
    /// </summary>
    private void LoginNormal()
    {
        // Checks run in a fixed priority: password mode, then the quick, WeiXin and phone login
        // types. The first match wins, and an unmatched type falls back to the quick panel.
        if (MyGirl.sceneMgr.login.IsPasswordLogin())
        {
            passwordLogin.Show();
            return;
        }
        if (MyGirl.dataMgr.login.IsLoginTypeQuick())
        {
            quickLogin.Show();
            return;
        }
        if (MyGirl.dataMgr.login.IsLoginTypeWeiXin())
        {
            WeiXinToken weiXinToken = MyGirl.dataMgr.account.GetWeiXinToken();
            // With a stored token, the quick panel is shown when GetCurrentDaySecond minus
            // access_token_expires_in is at least 29 times GetOneDaySecond. Otherwise, including
            // when no token is stored, a cached WeiXin login is tried. SceneLoginUiQuick.Init
            // applies the same test to choose its buttons.
            if (weiXinToken != null && MyGirl.sceneMgr.login.GetCurrentDaySecond() - weiXinToken.access_token_expires_in >= MyGirl.utilTime.GetOneDaySecond() * 29)
            {
                quickLogin.Show();
            }
            else
            {
                // Without a connection, neither a panel is shown nor a login sent.
                if (MyGirl.dataMgr.net.IsConnect())
                {
                    MyGirl.sceneMgr.login.LoginTypeWeiXinData();

                    if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
                    {
                        MyGirl.sceneMgr.waitMask.Open("登錄中");
                        MyGirl.commandMgr.login.SessionOpen();
                    }
                    else
                    {
                        MyGirl.sceneMgr.login.ui.quickLogin.WeiXinDataLogin();
                    }
                }
            }
            return;
        }
        if (MyGirl.dataMgr.login.IsLoginTypePhone())
        {
            string phone = MyGirl.dataMgr.account.GetPhoneNumber();
            string phonePassword = MyGirl.dataMgr.account.GetPhonePassword();
            // A cached phone login needs both the saved number and the saved password. If either
            // is empty, the player gets the quick panel instead.
            if (!string.IsNullOrEmpty(phone) && !string.IsNullOrEmpty(phonePassword))
            {
                if (MyGirl.dataMgr.net.IsConnect())
                {
                    MyGirl.sceneMgr.login.LoginTypePhoneData();

                    if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
                    {
                        MyGirl.sceneMgr.waitMask.Open("登錄中");
                        MyGirl.commandMgr.login.SessionOpen();
                    }
                    else
                    {
                        MyGirl.sceneMgr.login.ui.quickLogin.PhoneDataLogin(phone, phonePassword);
                    }
                }
            }
            else
            {
                quickLogin.Show();
            }
            return;
        }
        quickLogin.Show();
    }

    /// <summary>
    /// SDK 登录
    /// </summary>
    private void LoginSDK()
    {
        sdkLogin.SDKLogin();
    }

    /// <summary>
    /// FB登录
    /// </summary>
    public void FBLogin()
    {
        MyGirl.sceneMgr.waitMask.Open("登錄中");
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.dataMgr.net.IsConnect())
        {
            MyGirl.sceneMgr.login.LoginTypeFB();

            // With no session, only SessionOpen is sent. With a session, FBLoginGo starts the FB
            // SDK login at once.
            if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
            {
                MyGirl.commandMgr.login.SessionOpen();
            }
            else
            {
                FBLoginGo();
            }
        }
    }

    /// <summary>
    /// FB登录
    /// </summary>
    public void FBLoginGo()
    {
        MyGirl.sdkMgr.fb.Login();
    }

    /// <summary>
    /// FB登录OK
    /// </summary>
    public void FBLoginComplate()
    {
    }
}
