/*
 * Turns numeric failure codes from session, login, registration, SDK login and phone login replies
 * into readable Chinese messages. Each message is shown through MyGirl.sceneMgr.tip.OpenTip with
 * true as the second argument. Every method builds its text the same way: a fixed prefix, then
 * either the reason for a matched code or the raw code number. A code is never dropped, even when
 * it has no text of its own. SceneLoginUi attaches this component at runtime with AddComponent
 * rather than through the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Video;

public class SceneLoginErrorTip : MonoBehaviour
{
    /// <summary>
    /// 界面初始化
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
    }

    /// <summary>
    /// 断开链接
    /// </summary>
    /// <param name="_type"></param>
    public void SessionClose(sbyte _type)
    {
        // _type 1 means the server forced the disconnect and 2 means the same account signed in
        // elsewhere. Any other value is appended as its number, so SessionClose(5) shows "断开链接：5".
        string msg = "断开链接：";
        if (_type == 1)
        {
            msg += "服务端强制断开";
        }
        else if (_type == 2)
        {
            msg += "被同一账号替换掉";
        }
        else
        {
            msg += _type;
        }
        MyGirl.sceneMgr.tip.OpenTip(msg, true);
    }

    /// <summary>
    /// 登录失败
    /// </summary>
    /// <param name="_result"></param>
    public void LoginFail(int _result)
    {
        // Known codes are all negative. -20 and -21 both give the maintenance message, and -22
        // asks the player to update the client from the store. An unmatched code falls through to
        // its number, e.g. LoginFail(-7) shows "登录失败：-7".
        string msg = "登录失败：";
        if (_result == -1)
        {
            msg += "密码不正确";
        }
        else if (_result == -2)
        {
            msg += "空的用户名或密码";
        }
        else if (_result == -3)
        {
            msg += "空的userinfo";
        }
        else if (_result == -4)
        {
            msg += "禁止登录，请联系管理员";
        }
        else if (_result == -20)
        {
            msg += "服务器维护中，请稍后再試";
        }
        else if (_result == -21)
        {
            msg += "服务器维护中，请稍后再試";
        }
        else if (_result == -22)
        {
            msg += "发现新版本，请前往商店更新客户端";
        }
        else
        {
            msg += _result;
        }

        MyGirl.sceneMgr.tip.OpenTip(msg, true);
    }

    /// <summary>
    /// 注册失败
    /// </summary>
    /// <param name="_result"></param>
    public void RegFail(int _result)
    {
        // Registration uses the same prefix text as login. -1 means the user name already exists
        // and -2 means an empty user name or password.
        string msg = "登录失败：";
        if (_result == -1)
        {
            msg += "用户名已存在";
        }
        else if (_result == -2)
        {
            msg += "空的用户名或密码";
        }
        else
        {
            msg += _result;
        }

        MyGirl.sceneMgr.tip.OpenTip(msg, true);
    }

    /// <summary>
    /// SDK 登录失败
    /// </summary>
    /// <param name="_result"></param>
    public void SDKLoginFail(int _result)
    {
        // SDK login has no -1 case, so a -1 result is shown as its number. -5 is a creation
        // failure and -6 means the channel is not usable.
        string msg = "登录失败：";
        if (_result == -2)
        {
            msg += "空的用户名或密码";
        }
        else if (_result == -3)
        {
            msg += "空的userinfo";
        }
        else if (_result == -4)
        {
            msg += "禁止登录，请联系管理员";
        }
        else if (_result == -5)
        {
            msg += "创建失败";
        }
        else if (_result == -6)
        {
            msg += "不是可用渠道";
        }
        else if (_result == -20)
        {
            msg += "服务器维护中，请稍后再試";
        }
        else if (_result == -21)
        {
            msg += "服务器维护中，请稍后再試";
        }
        else if (_result == -22)
        {
            msg += "发现新版本，请前往商店更新客户端";
        }
        else
        {
            msg += _result;
        }

        MyGirl.sceneMgr.tip.OpenTip(msg, true);
    }

    /// <summary>
    /// 手机号登录失败
    /// </summary>
    /// <param name="_result"></param>
    public void PhoneLoginFail(int _result)
    {
        // Starts from an empty string, so unlike the other methods the message is only the reason,
        // e.g. -8 shows just "用户不存在" (user does not exist). The -9 text repeats the 6 to 18 length
        // rule that SceneLoginPhoneRegister checks before sending.
        string msg = "";
        if (_result == -1)
        {
            msg += "用户已存在";
        }
        else if (_result == -2)
        {
            msg += "空的用户名或密码";
        }
        else if (_result == -3)
        {
            msg += "空的userinfo";
        }
        else if (_result == -4)
        {
            msg += "禁止登录，请联系管理员";
        }
        else if (_result == -5)
        {
            msg += "创建失败";
        }
        else if (_result == -6)
        {
            msg += "验证码失败";
        }
        else if (_result == -7)
        {
            msg += "不是手机号码";
        }
        else if (_result == -8)
        {
            msg += "用户不存在";
        }
        else if (_result == -9)
        {
            msg += "密码必须有大小写，并且长度为6-18位";
        }
        else if (_result == -10)
        {
            msg += "已绑定";
        }
        else if (_result == -20)
        {
            msg += "服务器维护中，请稍后再試";
        }
        else if (_result == -21)
        {
            msg += "服务器维护中，请稍后再試";
        }
        else if (_result == -22)
        {
            msg += "发现新版本，请前往商店更新客户端";
        }
        else
        {
            msg += _result;
        }

        MyGirl.sceneMgr.tip.OpenTip(msg, true);
    }
}
