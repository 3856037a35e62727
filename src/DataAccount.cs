/*
 * Keeps login credentials and third-party login tokens in Unity PlayerPrefs under fixed key names,
 * and keeps two values in memory only. Each Save method writes keys that the matching Get method
 * reads back; the token savers call PlayerPrefs.Save() at once, while SaveAccount and SavePhone
 * only set the values. Expiry values are stored as absolute times in seconds from
 * MyGirl.utilTime.GetSystemSecond(), not as durations. The WeiXin and HuaWei access and refresh
 * tokens share the keys "access_token" and "refresh_token", so saving one overwrites the other's.
 */
using UnityEngine;

public class DataAccount
{
    private const string ACCOUNT_USER = "ACCOUNT_USER";
    private const string ACCOUNT_PASSWORD = "ACCOUNT_PASSWORD";
    private const string ACCOUNT_QUICK = "ACCOUNT_QUICK";
    private const string PHONE_NUMBER = "PHONE_NUMBER";
    private const string PHONE_PASSWORD = "PHONE_PASSWORD";
    private const string WEIXIN_OPEN_ID = "openid";
    private const string WEIXIN_ACCESS_TOKEN = "access_token";
    private const string WEIXIN_ACCESS_TOKEN_EXPIRES_IN = "access_token_expires_in";
    private const string WEIXIN_REFRESH_TOKEN = "refresh_token";
    private const string WEIXIN_REFRESH_TOKEN_EXPIRES_IN = "refresh_token_expires_in";
    private const string WEIXIN_NICK_NAME = "nickName";
    private const string WEIXIN_UNIONID = "unionid";
    private const string HUAWEI_TOKEN_TYPE = "token_type";//华为
    private const string HUAWEI_TOKEN = "access_token";
    private const string HUAWEI_SCOPE = "scope";
    private const string HUAWEI_EXPIRES_IN = "expires_in";
    private const string HUAWEI_REFRESH_TOKEN = "refresh_token";
    private const string HUAWEI_ID_TOKEN = "id_token";
    private const string HUAWEI_UNION_ID = "union_id";
    private const string HUAWEI_OPEN_ID = "open_id";
    private const string HUAWEI_APP_ID = "client_id";
    private const string FB_UNIONID = "FBunionid";

    public void Init()
    {

    }

    /// <summary>
    /// Clear only runs ClearLoginAccount, so the in-memory JQ values and the FB id stay.
    /// </summary>
    public void Clear()
    {
        ClearLoginAccount();
    }

    /// <summary>
    /// Deletes the quick id, the phone login and the WeiXin keys. ACCOUNT_USER, ACCOUNT_PASSWORD,
    /// FB_UNIONID and HuaWei-only keys such as token_type, scope and id_token stay in place.
    /// GetQuick makes a fresh id on its next call.
    /// </summary>
    public void ClearLoginAccount()
    {
        PlayerPrefs.DeleteKey(ACCOUNT_QUICK);
        PlayerPrefs.DeleteKey(PHONE_NUMBER);
        PlayerPrefs.DeleteKey(PHONE_PASSWORD);
        PlayerPrefs.DeleteKey(WEIXIN_OPEN_ID);
        PlayerPrefs.DeleteKey(WEIXIN_ACCESS_TOKEN);
        PlayerPrefs.DeleteKey(WEIXIN_ACCESS_TOKEN_EXPIRES_IN);
        PlayerPrefs.DeleteKey(WEIXIN_REFRESH_TOKEN);
        PlayerPrefs.DeleteKey(WEIXIN_REFRESH_TOKEN_EXPIRES_IN);
        PlayerPrefs.DeleteKey(WEIXIN_NICK_NAME);
        PlayerPrefs.DeleteKey(WEIXIN_UNIONID);
    }

    /// <summary>
    /// 保存账号信息
    /// </summary>
    /// <param name="_user"></param>
    /// <param name="_password"></param>
    public void SaveAccount(string _user, string _password)
    {
        // No PlayerPrefs.Save() follows, so these values reach disk only when Unity next saves
        // PlayerPrefs, such as on application quit.
        PlayerPrefs.SetString(ACCOUNT_USER, _user);
        PlayerPrefs.SetString(ACCOUNT_PASSWORD, _password);
    }

    /// <summary>
    /// 获取账号
    /// </summary>
    /// <returns></returns>
    public string GetUser()
    {
        // HasKey separates a missing key, returned as null, from a stored empty string.
        if (PlayerPrefs.HasKey(ACCOUNT_USER))
        {
            return PlayerPrefs.GetString(ACCOUNT_USER);
        }

        return null;
    }

    /// <summary>
    /// 获取密码
    /// </summary>
    /// <returns></returns>
    public string GetPassword()
    {
        if (PlayerPrefs.HasKey(ACCOUNT_PASSWORD))
        {
            return PlayerPrefs.GetString(ACCOUNT_PASSWORD);
        }

        return null;
    }

    /// <summary>
    /// Returns the stored quick-login id and creates it on first call: "MyGirl" + the current time
    /// as HHmmss + a random number from Random.Range(10000000, 99999999), whose upper bound is
    /// exclusive. At 09:05:07 with 12345678 the id is "MyGirl09050712345678"; later calls return
    /// that same string until ClearLoginAccount deletes it.
    /// </summary>
    public string GetQuick()
    {
        if (PlayerPrefs.HasKey(ACCOUNT_QUICK))
        {
            return PlayerPrefs.GetString(ACCOUNT_QUICK);
        }
        else
        {
            string _value = "MyGirl" + System.DateTime.Now.ToString("HHmmss") + Random.Range(10000000, 99999999).ToString();
            PlayerPrefs.SetString(ACCOUNT_QUICK, _value);
            return PlayerPrefs.GetString(ACCOUNT_QUICK);
        }
    }

    public void SaveWeiXin(WeiXinToken _token, int _refreshTokenDay)
    {
        if (_token != null)
        {
            PlayerPrefs.SetString(WEIXIN_OPEN_ID, _token.openid);
            PlayerPrefs.SetString(WEIXIN_ACCESS_TOKEN, _token.access_token);
            // Stored as an absolute time: with GetSystemSecond() at 1,000,000 and
            // access_token_expires_in 7200, the key holds 1,007,200.
            PlayerPrefs.SetInt(WEIXIN_ACCESS_TOKEN_EXPIRES_IN, (int)MyGirl.utilTime.GetSystemSecond() + _token.access_token_expires_in); //accessToken的失效时间，单位：秒
            PlayerPrefs.SetString(WEIXIN_REFRESH_TOKEN, _token.refresh_token);         //刷新access_token
            // The refresh expiry is worked out here as _refreshTokenDay times GetOneDaySecond()
            // after now, not taken from the token.
            PlayerPrefs.SetInt(WEIXIN_REFRESH_TOKEN_EXPIRES_IN, (int)MyGirl.utilTime.GetSystemSecond() + MyGirl.utilTime.GetOneDaySecond() * _refreshTokenDay);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// Builds a new object even when nothing was saved, in which case strings come back "" and ints
    /// 0. The expiry fields hold the absolute times written by SaveWeiXin. Nickname and unionid are
    /// not filled here; GetWeiXinUserInfo reads them.
    /// </summary>
    public WeiXinToken GetWeiXinToken()
    {
        WeiXinToken _info = new WeiXinToken();
        _info.openid = PlayerPrefs.GetString(WEIXIN_OPEN_ID);
        _info.access_token = PlayerPrefs.GetString(WEIXIN_ACCESS_TOKEN);
        _info.access_token_expires_in = PlayerPrefs.GetInt(WEIXIN_ACCESS_TOKEN_EXPIRES_IN);
        _info.refresh_token = PlayerPrefs.GetString(WEIXIN_REFRESH_TOKEN);
        _info.refresh_token_expires_in = PlayerPrefs.GetInt(WEIXIN_REFRESH_TOKEN_EXPIRES_IN);
        return _info;
    }

    public void SaveHuaWeiToken(HuaWeiToken _token)
    {
        if (_token != null)
        {
            PlayerPrefs.SetString(HUAWEI_TOKEN_TYPE, _token.token_type);
            PlayerPrefs.SetString(HUAWEI_TOKEN, _token.access_token);
            PlayerPrefs.SetString(HUAWEI_SCOPE, _token.scope);
            PlayerPrefs.SetString(HUAWEI_REFRESH_TOKEN, _token.refresh_token);
            // Same absolute-time conversion as the WeiXin access expiry; the HuaWei refresh token
            // gets no expiry of its own.
            PlayerPrefs.SetInt(HUAWEI_EXPIRES_IN, (int)MyGirl.utilTime.GetSystemSecond() + _token.expires_in); //accessToken的失效时间，单位：秒
            PlayerPrefs.SetString(HUAWEI_ID_TOKEN, _token.id_token);
            PlayerPrefs.Save();
        }
    }

    public HuaWeiToken GetHuaWeiToken()
    {
        HuaWeiToken _info = new HuaWeiToken();
        _info.token_type = PlayerPrefs.GetString(HUAWEI_TOKEN_TYPE);
        _info.access_token = PlayerPrefs.GetString(HUAWEI_TOKEN);
        _info.scope = PlayerPrefs.GetString(HUAWEI_SCOPE);
        _info.refresh_token = PlayerPrefs.GetString(HUAWEI_REFRESH_TOKEN);
        _info.expires_in = PlayerPrefs.GetInt(HUAWEI_EXPIRES_IN);
        _info.id_token = PlayerPrefs.GetString(HUAWEI_ID_TOKEN);
        return _info;
    }

    public void SaveWeiXinUserInfo(WeiXinUserInfo _info)
    {
        if (_info != null)
        {
            PlayerPrefs.SetString(WEIXIN_NICK_NAME, _info.nickname);
            PlayerPrefs.SetString(WEIXIN_UNIONID, _info.unionid);
            PlayerPrefs.Save();
        }
    }
    public WeiXinUserInfo GetWeiXinUserInfo()
    {
        WeiXinUserInfo _info = new WeiXinUserInfo();
        _info.nickname = PlayerPrefs.GetString(WEIXIN_NICK_NAME);
        _info.unionid = PlayerPrefs.GetString(WEIXIN_UNIONID);
        return _info;
    }


    public void SaveHuaWeiUserInfo(HuaWeiUserInfo _info)
    {
        if (_info != null)
        {
            PlayerPrefs.SetString(HUAWEI_APP_ID, _info.client_id);
            PlayerPrefs.SetString(HUAWEI_UNION_ID, _info.union_id);
            PlayerPrefs.SetString(HUAWEI_OPEN_ID, _info.open_id);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// expire_in is read from the key written by SaveHuaWeiToken, so it stays 0 until a token has
    /// been saved.
    /// </summary>
    public HuaWeiUserInfo GetHuaWeiUserInfo()
    {
        HuaWeiUserInfo _info = new HuaWeiUserInfo();
        _info.client_id = PlayerPrefs.GetString(HUAWEI_APP_ID);
        _info.union_id = PlayerPrefs.GetString(HUAWEI_UNION_ID);
        _info.open_id = PlayerPrefs.GetString(HUAWEI_OPEN_ID);
        _info.expire_in = PlayerPrefs.GetInt(HUAWEI_EXPIRES_IN);
        return _info;
    }


    /// <summary>
    /// Like SaveAccount, it sets the values without an immediate PlayerPrefs.Save().
    /// </summary>
    public void SavePhone(string _phoneNumber, string _password)
    {
        PlayerPrefs.SetString(PHONE_NUMBER, _phoneNumber);
        PlayerPrefs.SetString(PHONE_PASSWORD, _password);
    }
    public string GetPhoneNumber()
    {
        if (PlayerPrefs.HasKey(PHONE_NUMBER))
        {
            return PlayerPrefs.GetString(PHONE_NUMBER);
        }
        return null;
    }
    public string GetPhonePassword()
    {
        if (PlayerPrefs.HasKey(PHONE_PASSWORD))
        {
            return PlayerPrefs.GetString(PHONE_PASSWORD);
        }
        return null;
    }

    /// <summary>
    /// Held only in memory; it starts empty for each new DataAccount, and neither Clear nor
    /// ClearLoginAccount touches it.
    /// </summary>
    string JQ_UserID = "";
    public void SaveJQUserID(string _userID)
    {
        JQ_UserID = _userID;
    }
    public string GetJQUserID()
    {
        return JQ_UserID;
    }
    string JQ_Token = "";
    public void SaveJQToken(string _token)
    {
        JQ_Token = _token;
    }
    public string GetJQToken()
    {
        return JQ_Token;
    }

    /// <summary>
    /// A null or empty id is ignored, so it never overwrites a stored one.
    /// </summary>
    public void SaveFBInfo(string _unionid)
    {
        if (!string.IsNullOrEmpty(_unionid))
        {
            PlayerPrefs.SetString(FB_UNIONID, _unionid);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Returns string.Empty when no id has been saved.
    /// </summary>
    public string GetFBUid()
    {
        return PlayerPrefs.GetString(FB_UNIONID, string.Empty);
    }
}
