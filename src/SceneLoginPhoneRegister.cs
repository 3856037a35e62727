/*
 * Runs the phone registration panel. Show always clears all four inputs, and the register button
 * checks them locally before anything is sent. The checks stop at the first failure and show a
 * tip, so their order decides which message the player sees. Once they pass and the network is
 * connected, LoginTypePhoneRegister is called. Then either a session is opened or
 * SceneLoginUiQuick.PhoneRegister sends the request, reading the phone, password and code straight
 * from this panel's fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SceneLoginPhoneRegister : MonoBehaviour
{
    public InputField phoneText;
    public InputField verificationCodeText;
    public InputField passwordText;
    public InputField passwordAgainText;

    public Button registerBtn;
    public Button verificationCodeBtn;
    public Button closeBtn;
    public Button phoneLoginBtn;

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void Init()
    {
        phoneText.text = "";
        verificationCodeText.text = "";
        passwordText.text = "";
        passwordAgainText.text = "";

        registerBtn.onClick.AddListener(RegisterBtnClick);
        verificationCodeBtn.onClick.AddListener(VerificationCodeBtnClick);
        closeBtn.onClick.AddListener(CloseBtnClick);
        phoneLoginBtn.onClick.AddListener(PhoneLoginBtnClick);

        Hide();
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        // Unlike the phone login panel, nothing is pre-filled, so reopening the panel discards
        // anything typed earlier.
        phoneText.text = "";
        verificationCodeText.text = "";
        passwordText.text = "";
        passwordAgainText.text = "";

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

        // Length is checked before emptiness, but each length check skips empty text, so an empty
        // phone reaches the "cannot be empty" tip. A 10-character entry such as "1234567890" gets
        // the under-11 tip and a 12-character one the over-11 tip. Only the length is checked, not
        // whether the characters are digits.
        if (!string.IsNullOrEmpty(phoneText.text) && phoneText.text.Length < 11)
        {
            MyGirl.sceneMgr.tip.OpenTip("手机号不足11位", true);
            return;
        }

        if (!string.IsNullOrEmpty(phoneText.text) && phoneText.text.Length > 11)
        {
            MyGirl.sceneMgr.tip.OpenTip("手机号大于11位", true);
            return;
        }

        if (string.IsNullOrEmpty(phoneText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip("手机号不能为空", true);
            return;
        }

        if (string.IsNullOrEmpty(verificationCodeText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip("验证码不能为空", true);
            return;
        }

        if (string.IsNullOrEmpty(passwordText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip("密码不能为空", true);
            return;
        }

        if (string.IsNullOrEmpty(passwordAgainText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip("重复密码不能为空", true);
            return;
        }

        // Passwords must be 6 to 18 characters inclusive. A 5-character password stops here and a
        // 19-character one stops at the next check.
        if (!string.IsNullOrEmpty(passwordText.text) && passwordText.text.Length < 6)
        {
            MyGirl.sceneMgr.tip.OpenTip("密码不能小于6位", true);
            return;
        }

        if (!string.IsNullOrEmpty(passwordText.text) && passwordText.text.Length > 18)
        {
            MyGirl.sceneMgr.tip.OpenTip("密码不能大于18位", true);
            return;
        }

        // Runs after both password fields are known to be non-empty, so it only compares the two
        // texts exactly.
        if (!string.IsNullOrEmpty(passwordText.text) && !string.IsNullOrEmpty(passwordAgainText.text)
            && passwordText.text != passwordAgainText.text)
        {
            MyGirl.sceneMgr.tip.OpenTip("重复密码不正确", true);
            return;
        }

        // Every field is already known to be non-empty here, so only the IsConnect result decides
        // whether the request goes out. Without a connection the click ends silently.
        if (!string.IsNullOrEmpty(phoneText.text) && !string.IsNullOrEmpty(verificationCodeText.text)
            && !string.IsNullOrEmpty(passwordText.text) && !string.IsNullOrEmpty(passwordAgainText.text) && MyGirl.dataMgr.net.IsConnect())
        {
            MyGirl.sceneMgr.login.LoginTypePhoneRegister();
            if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
            {
                MyGirl.sceneMgr.waitMask.Open("注册中");
                MyGirl.commandMgr.login.SessionOpen();
            }
            else
            {
                MyGirl.sceneMgr.login.ui.quickLogin.PhoneRegister();
            }
        }
    }

    /// <summary>
    /// 验证码图标点击
    /// </summary>
    private void VerificationCodeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
    }

    /// <summary>
    /// 返回按键
    /// </summary>
    private void CloseBtnClick()
    {
        // Closing only hides this panel and does not show another one.
        MyGirl.sound.PlayBtnSound();
        Hide();
    }

    /// <summary>
    /// 手机登录入口
    /// </summary>
    private void PhoneLoginBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
        MyGirl.sceneMgr.login.ui.phoneLogin.Show();
    }
}
