/*
 * Keeps network settings as public fields that other code reads and overwrites, plus three private
 * connection states with set and get pairs. Init resets only sessionCloseType to 0 and Clear
 * resets only isConnect, so isCanLogin keeps its last value across both.
 */
using UnityEngine;

public class DataNet
{
    /// <summary>
    /// Default login endpoint; it is public, so it can be replaced at run time.
    /// </summary>
    public string loginServerLink = "http://login.example/login_server/check.php";
    public string chargeOther = "";
    public bool chargeMyCardSandBox = true;

    public string loginIP = "203.0.113.10";
    public int loginPort = 22000;

    public bool loginFB = false;

    public bool iadActShow = false;
    public bool iadShow = false;
    public bool topIadShow = false;
    public bool exchange = false;
    public bool isapp = false;
    public int giftid = 0;

    /// <summary>
    /// These stay empty until other code assigns them.
    /// </summary>
    public string configPath = string.Empty;
    public string resPath = string.Empty;
    public string videoPath = string.Empty;
    public string appid = string.Empty;
    public string notice = string.Empty;
    public string serverName = string.Empty;
    public string debug_mode = string.Empty;
    public int serverID = 0;

    private bool isConnect;
    private bool isCanLogin;
    /// <summary>
    /// A signed byte, so saved close types must fit in -128 to 127.
    /// </summary>
    private sbyte sessionCloseType;

    public void Init()
    {
        sessionCloseType = 0;
    }

    public void Clear()
    {
        isConnect = false;
    }

    public void SetIsConnect(bool _isConnect)
    {
        isConnect = _isConnect;
    }

    public bool IsConnect()
    {
        return isConnect;
    }

    public void SetIsCanLogin(bool _isCanLogin)
    {
        isCanLogin = _isCanLogin;
    }

    public bool IsCanLogin()
    {
        return isCanLogin;
    }

    public void SaveSessionCloseType(sbyte _type)
    {
        sessionCloseType = _type;
    }

    public sbyte GetSessionCloseType()
    {
        return sessionCloseType;
    }
}
