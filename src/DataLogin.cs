/*
 * Holds the client's login state. The channel is chosen in Init, and the session ID and
 * back-to-login flag are kept in memory. The login method is written to PlayerPrefs under the
 * LOGIN_TYPE key as the enum member's name. The channel checks compare platformType against
 * DataLoginDef constants. The IsLoginType checks read PlayerPrefs rather than the field, so a
 * method saved in an earlier run still counts after a restart until ClearLoginType or Clear
 * overwrites it with "NULL".
 */
using UnityEngine;

public class DataLogin
{
    private string loginSessionID = "";

    private int platformType;

    /// <summary>
    /// Saved by name through ToString, so WEI_XIN is stored as the string "WEI_XIN"; renaming a
    /// member makes values saved earlier stop matching.
    /// </summary>
    private enum LoginType
    {
        NULL = 0,
        QUICK = 1,
        WEI_XIN = 2,
        PHONE = 3
    }
    private LoginType loginType;
    private const string LOGIN_TYPE = "LOGIN_TYPE";

    private bool isBackToSceneLogin;

    /// <summary>
    /// Resets the in-memory login type and flag but leaves the saved PlayerPrefs entry as it was.
    /// </summary>
    public void Init()
    {
        platformType = DataLoginDef.PLATFORM_TYPE_NORMAL;
        // This assignment replaces the one above. After Init the channel is PLATFORM_TYPE_ALVITIA
        // (18), and only IsALVITIAChannel returns true.
        platformType = DataLoginDef.PLATFORM_TYPE_ALVITIA;
        loginType = LoginType.NULL;
        isBackToSceneLogin = false;
    }

    public void Clear()
    {
        loginSessionID = "";
        ClearLoginType();
    }

    /// <summary>
    /// Fixed client version number 104, returned as a long.
    /// </summary>
    public long GetVersion()
    {
        long version = 104;
        return version;
    }

    public string GetPackageName()
    {
        return "android.hj.alvitia.lianrenwuyu.v2";
    }

    public int GetChannel()
    {
        return platformType;
    }

    /// <summary>
    /// True for channels 1, 3, 4 and 6; with the channel Init sets (18) it returns false.
    /// </summary>
    public bool IsJQDaLuChannel()
    {
        if (platformType == DataLoginDef.PLATFORM_TYPE_NORMAL ||
            platformType == DataLoginDef.PLATFORM_TYPE_JQ_DALU ||
            platformType == DataLoginDef.PLATFORM_TYPE_JQ_DALU2 ||
            platformType == DataLoginDef.PLATFORM_TYPE_JQ_MISHU_DALU3)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True only for PLATFORM_TYPE_KZ_JAPAN (11).
    /// </summary>
    public bool IsKCDaLuChannel()
    {
        if (platformType == DataLoginDef.PLATFORM_TYPE_KZ_JAPAN)
        {
            return true;
        }
        return false;
    }

    public bool IsXDNAChannel()
    {
        if (platformType == DataLoginDef.PLATFORM_TYPE_XDNA)
        {
            return true;
        }
        return false;
    }

    public bool IsSHANZHUChannel()
    {
        if (platformType == DataLoginDef.PLATFORM_TYPE_SHANZHU)
        {
            return true;
        }
        return false;
    }

    public bool IsALVITIAChannel()
    {
        if (platformType == DataLoginDef.PLATFORM_TYPE_ALVITIA)
        {
            return true;
        }
        return false;
    }

    public string GetDeviceID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// Clear and ClearLoginSessionID both set it back to an empty string.
    /// </summary>
    public void SaveLoginSessionID(string _session)
    {
        loginSessionID = _session;
    }

    public string GetLoginSessionID()
    {
        return loginSessionID;
    }

    public void ClearLoginSessionID()
    {
        loginSessionID = "";
    }

    public void ClearLoginType()
    {
        loginType = LoginType.NULL;
        PlayerPrefs.SetString(LOGIN_TYPE, loginType.ToString());
    }

    public void WeiXinLogin()
    {
        loginType = LoginType.WEI_XIN;
        PlayerPrefs.SetString(LOGIN_TYPE, loginType.ToString());
    }

    public void PhoneLogin()
    {
        loginType = LoginType.PHONE;
        PlayerPrefs.SetString(LOGIN_TYPE, loginType.ToString());
    }

    public void QuickLogin()
    {
        loginType = LoginType.QUICK;
        PlayerPrefs.SetString(LOGIN_TYPE, loginType.ToString());
    }

    /// <summary>
    /// Reads the saved string, not loginType, and returns false when the key was never written.
    /// </summary>
    public bool IsLoginTypeWeiXin()
    {
        if (PlayerPrefs.HasKey(LOGIN_TYPE))
        {
            if (PlayerPrefs.GetString(LOGIN_TYPE) == LoginType.WEI_XIN.ToString())
            {
                return true;
            }
        }
        return false;
    }

    public bool IsLoginTypePhone()
    {
        if (PlayerPrefs.HasKey(LOGIN_TYPE))
        {
            if (PlayerPrefs.GetString(LOGIN_TYPE) == LoginType.PHONE.ToString())
            {
                return true;
            }
        }
        return false;
    }

    public bool IsLoginTypeQuick()
    {
        if (PlayerPrefs.HasKey(LOGIN_TYPE))
        {
            if (PlayerPrefs.GetString(LOGIN_TYPE) == LoginType.QUICK.ToString())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Kept only in memory: Init sets it to false and Clear leaves it as it is.
    /// </summary>
    public void SetIsBackToSceneLogin(bool _isBack)
    {
        isBackToSceneLogin = _isBack;
    }

    public bool IsBackToSceneLogin()
    {
        return isBackToSceneLogin;
    }
}
