/*
 * Drives a registration panel. Init empties both fields, hooks up the two buttons and hides the
 * panel. Show fills the fields from the saved account name and password and then activates the
 * panel. The register button sends a Register command only when the network reports a connection
 * and a login session ID exists. Login sends a login with the typed credentials and also copies
 * them into the password-login panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneLoginUiRegister : MonoBehaviour 
{
    // 组件

    public InputField userNameText;
    public InputField passwordText;
    public Button regBtn;
    public Button closeBtn;

    // 初始化

    public void Init()
    {
        userNameText.text = "";
        passwordText.text = "";

        // 按钮事件
        regBtn.onClick.AddListener(RegBtnClick);
        // AddListener appends to the existing listeners, so calling Init a second time would make
        // one click run each handler twice.
        closeBtn.onClick.AddListener(CloseBtnClick);

        // The panel starts inactive and only appears after Show is called.
        Hide();
    }

    // 显示与隐藏

    public void Show()
    {
        // Whatever the saved account holds is shown, so reopening the panel drops text typed
        // earlier and shows the stored values again.
        string user = MyGirl.dataMgr.account.GetUser();
        string password = MyGirl.dataMgr.account.GetPassword();
        // A null or empty saved value sets the field to empty rather than keeping stale text.
        if (!string.IsNullOrEmpty(user))
        {
            userNameText.text = user;
        }
        else
        {
            userNameText.text = "";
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
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    // 按钮

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.Hide();
    }
    private void RegBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Without a connection the click only plays the sound, and no message is shown here.
        if (MyGirl.dataMgr.net.IsConnect())
        {
            Reg();
        } 
    }

    // 登录

    public void Login()
    {
        // LoginTypePassword runs before the session check, so it takes effect even when the method
        // then returns early.
        MyGirl.sceneMgr.login.LoginTypePassword();

        if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
        {
            return;
        }

        // 发送登录命令
        string packageName = MyGirl.dataMgr.login.GetPackageName();
        string deviceID = MyGirl.dataMgr.login.GetDeviceID();
        long version = MyGirl.dataMgr.login.GetVersion();
        // Mirrors the typed credentials into the password-login panel so that panel holds what was
        // actually sent.
        MyGirl.sceneMgr.login.ui.passwordLogin.userNameText.text = userNameText.text;
        MyGirl.sceneMgr.login.ui.passwordLogin.passwordText.text = passwordText.text;

        // The raw field texts are sent as they are, and empty values are not checked here.
        MyGirl.commandMgr.login.Login(packageName, userNameText.text, passwordText.text, version, deviceID);        
    }
    // 注册

    public void Reg()
    {        
        // With no login session ID, registration returns silently and sends nothing.
        if(string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
        {
            return;
        }
        // 发送注册命令
        string deviceID = MyGirl.dataMgr.login.GetDeviceID();

        MyGirl.commandMgr.login.Register(userNameText.text, passwordText.text, MyGirl.dataMgr.login.GetChannel(), deviceID);
    }
}
