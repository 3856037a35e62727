/*
 * Drives an SDK login panel that has no input fields. SDKLogin asks the shanzhu SDK object to
 * start its login. SDKLoginComplete takes that result as a '|'-separated string, stores its first
 * two parts as the JQ user ID and token, and, when connected, sends an SDKLogin command built from
 * the stored values. Channel 1 is excluded at every step, so none of these methods sends anything
 * for it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneLoginUiSDK : MonoBehaviour
{
    // 组件

    public GameObject clickTip;


    // 初始化

    public void Init()
    {
        Hide();
    }

    // 显示

    public void Show()
    {
        gameObject.SetActive(true);
    }

    // 隐藏

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    // SDK登录

    public void SDKLogin()
    {
        Debug.Log("SDKLogin");
        // Channel 1 stops here before any SDK call. A null shanzhu also makes the call a no-op.
        if (MyGirl.dataMgr.login.GetChannel() == 1)
        {
            return;
        }
        if (MyGirl.sdkMgr.shanzhu != null)
        {
            MyGirl.sdkMgr.shanzhu.Login();
        }
    }
    
    public void SDKLoginComplete(string _data)
    {
        if (MyGirl.dataMgr.login.GetChannel() == 1)
        {
            return;
        }
        // The result is dropped without notice unless kc exists and reports itself initialized.
        if (MyGirl.sdkMgr.kc != null)
        {
            if (MyGirl.sdkMgr.kc.IsInit())
            {
                List<string> strings = MyGirl.utilString.CutString(_data, '|');
                if (strings != null)
                {
                    // Nothing is saved and no login happens unless CutString yields at least two
                    // parts. Any parts after the second are ignored.
                    if (strings.Count >= 2)
                    {
                        MyGirl.dataMgr.account.SaveJQUserID(strings[0]);
                        MyGirl.dataMgr.account.SaveJQToken(strings[1]);

                        // SDKJQLogin takes _data but does not use it. Login reads the ID and token
                        // that were just saved.
                        SDKJQLogin(_data);
                    }
                }
            }
        }
    }

    private void SDKJQLogin(string _data)
    {
        if (MyGirl.dataMgr.net.IsConnect())
        {
            this.Login();
        }
    }


    // 登录

    public void Login()
    {

        string packageName = MyGirl.dataMgr.login.GetPackageName();
        string deviceID = MyGirl.dataMgr.login.GetDeviceID();
        long version = MyGirl.dataMgr.login.GetVersion();
        int channel = MyGirl.dataMgr.login.GetChannel();

        // 发送登录命令
        if (MyGirl.dataMgr.login.GetChannel() != 1)
        {
            // The channel is checked again here, so calling Login directly on channel 1 also sends
            // nothing.
            MyGirl.commandMgr.login.SDKLogin(packageName, version, deviceID, channel, MyGirl.dataMgr.account.GetJQUserID(), MyGirl.dataMgr.account.GetJQToken());
        }
    }
}
