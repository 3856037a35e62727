/*
 * Account-and-password login panel. Show pre-fills the fields from the saved account. The login
 * button calls LoginTypePassword, then either opens a session or, when one exists, calls Login.
 * Login sends the package name, typed user name and password, version and device ID only while a
 * session ID is present. LoginComplete stores whatever the two fields hold at that moment, so they
 * must not change between sending and completion.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SceneLoginUiPassword : MonoBehaviour {

    public InputField userNameText;
    public InputField passwordText;

    public Button loginBtn;
    public Button closeBtn;

    /// <summary>
    /// 界面初始化
    /// </summary>
    public void Init()
    {
        userNameText.text = "";
        passwordText.text = "";

        loginBtn.onClick.AddListener(LoginBtnClick);
        closeBtn.onClick.AddListener(CloseBtnClick);

        Hide();
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        string strUser = MyGirl.dataMgr.account.GetUser();
        string strPassword = MyGirl.dataMgr.account.GetPassword();
        // An empty saved value clears the field rather than leaving earlier text in it.
        if (!string.IsNullOrEmpty(strUser))
        {
            userNameText.text = strUser;
        }
        else
        {
            userNameText.text = "";
        }

        if (!string.IsNullOrEmpty(strPassword))
        {
            passwordText.text = strPassword;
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
    /// 返回按键
    /// </summary>
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
    }

    /// <summary>
    /// 登录按键
    /// </summary>
    private void LoginBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.dataMgr.net.IsConnect())
        {
            MyGirl.sceneMgr.login.LoginTypePassword();
            if (string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
            {
                MyGirl.commandMgr.login.SessionOpen();
            }
            else
            {
                Login();
            }
        }
    }

    public void Login()
    {
        // Checked again here because Login is public and can be reached without going through
        // LoginBtnClick.
        if (!string.IsNullOrEmpty(MyGirl.dataMgr.login.GetLoginSessionID()))
        {
            string packageName = MyGirl.dataMgr.login.GetPackageName();
            string deviceID = MyGirl.dataMgr.login.GetDeviceID();
            long version = MyGirl.dataMgr.login.GetVersion();
            MyGirl.commandMgr.login.Login(packageName, userNameText.text, passwordText.text, version, deviceID);
        }
    }

    public void LoginComplete()
    {
        // Saves the current input text rather than a copy of what was sent, so editing the fields
        // before this runs changes what is stored.
        MyGirl.dataMgr.account.SaveAccount(userNameText.text, passwordText.text);
    }
}
