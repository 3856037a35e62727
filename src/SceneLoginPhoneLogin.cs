/*
 * Drives the phone-number login panel. Init clears the inputs, wires the four buttons, hides the
 * forgot-password button and hides the panel. Show fills the fields from the phone number and
 * password saved in MyGirl.dataMgr.account. The login button calls LoginTypePhone, then either
 * opens a session or, when a session ID already exists, hands off to SceneLoginUiQuick.PhoneLogin,
 * which reads this panel's phoneText and passwordText directly. The register and back buttons
 * switch to the phone register panel or the quick login panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SceneLoginPhoneLogin : MonoBehaviour
{
    public InputField phoneText;
    public InputField passwordText;

    public Button closeBtn;
    public Button loginBtn;
    public Button registerBtn;
    public Button forgetBtn;

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void Init()
    {
        phoneText.text = "";
        passwordText.text = "";

        registerBtn.onClick.AddListener(RegisterBtnClick);
        forgetBtn.onClick.AddListener(ForgetBtnClick);
        closeBtn.onClick.AddListener(CloseBtnClick);
        loginBtn.onClick.AddListener(LoginBtnClick);

        // 未开放的内容处理
        forgetBtn.gameObject.SetActive(false);

        // Init leaves the panel hidden; it only appears through Show.
        Hide();
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        string phoneNumber = MyGirl.dataMgr.account.GetPhoneNumber();
        string password = MyGirl.dataMgr.account.GetPhonePassword();
        // A missing saved value empties the field instead of keeping text from the last time the
        // panel was open.
        if (!string.IsNullOrEmpty(phoneNumber))
        {
            phoneText.text = phoneNumber;
        }
        else
        {
            phoneText.text = "";
        }

        if (!string.IsNullOrEmpty(password))
        {
            passwordText.text = password;
        }
        else
        {
            passwordText.text = "";
        }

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
    /// 注册按键
    /// </summary>
    private void RegisterBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
        MyGirl.sceneMgr.login.ui.phoneRegister.Show();
    }

    /// <summary>
    /// 登录按键
    /// </summary>
    private void LoginBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Without a connection the click ends here and no tip is shown.
        if (MyGirl.dataMgr.net.IsConnect())
        {
            MyGirl.sceneMgr.login.LoginTypePhone();
            // With no session yet, only SessionOpen is sent, and this method does not send the
            // login request itself.
            if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
            {
                MyGirl.sceneMgr.waitMask.Open("登錄中");
                MyGirl.commandMgr.login.SessionOpen();
            }
            else
            {
                MyGirl.sceneMgr.login.ui.quickLogin.PhoneLogin();
            }
        }
    }

    /// <summary>
    /// 忘记密码按键
    /// </summary>
    private void ForgetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
    }

    /// <summary>
    /// 返回按键
    /// </summary>
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.login.ui.quickLogin.Show();
        Hide();
    }
}
