/*
 * Holds the current story's connection data, session ID and story ID in memory, with save and get
 * pairs. Init sets nothing, so stroyIP and sign stay null and the port and ID stay 0 until Clear
 * or a Save call.
 */
using UnityEngine;

public class DataStroy
{
    private string stroySessionID = "";
    private string stroyIP;
    private int stroyPort;
    private string sign;
    private int stroyID;

    public void Init()
    {

    }

    public void Clear()
    {
        stroyIP = "";
        stroyPort = 0;
        sign = "";
        stroySessionID = "";
        stroyID = 0;
    }

    public void SaveIP(string _ip)
    {
        stroyIP = _ip;
    }

    public string GetIP()
    {
        return stroyIP;
    }

    public void SavePort(int _port)
    {
        stroyPort = _port;
    }

    public int GetPort()
    {
        return stroyPort;
    }

    public void SaveSign(string _sign)
    {
        sign = _sign;
    }

    public string GetSign()
    {
        return sign;
    }

    public void SaveStroySessionID(string _session)
    {
        stroySessionID = _session;
    }

    public string GetStroySessionID()
    {
        return stroySessionID;
    }

    public void SaveStroyID(int _stroyID)
    {
        stroyID = _stroyID;
    }

    public int GetStroyID()
    {
        return stroyID;
    }

    /// <summary>
    /// True only when stroyID is 1. The unset value 0 matches neither this nor IsYJ, and the
    /// LanguageMgr lookups then return empty strings.
    /// </summary>
    public bool IsYKQ()
    {
        if (stroyID > 0 && stroyID == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The same test applied to a given ID, without touching the saved one.
    /// </summary>
    public bool IsYKQ(int _stroyID)
    {
        if (_stroyID == 1)
        {
            return true;
        }
        return false;
    }

    public bool IsYJ()
    {
        if (stroyID > 0 && stroyID == 2)
        {
            return true;
        }
        return false;
    }

    public bool IsYJ(int _stroyID)
    {
        if (_stroyID == 2)
        {
            return true;
        }
        return false;
    }
}
