/*
 * Holds one billboard record from SC_BillBoard: a type code, a description, a URL and start and
 * end values. Clear resets it.
 */
using System;

public class YKQDataLive
{
    long startTime;
    long endTime;
    int liveType;
    string desc;
    string url;

    //---------------------------------data------------------------------------
    public void Init()
    {

    }

    public void Clear()
    {
        liveType = 0;
        desc = "";
        url = "";
        startTime = 0;
        endTime = 0;
    }

    /// <summary>
    /// A null message leaves the previous values in place.
    /// </summary>
    public void SaveInfo(RenveVik.SC_BillBoard _data)
    {
        if ( _data != null )
        {
            startTime = _data.start;
            endTime = _data.end;
            liveType = _data.type;
            url = _data.url;
            desc = _data.desc;
        }
    }

    /// <summary>
    /// IsLiving is true only for type 2 and IsPreview only for type 1. Any other type, including 0
    /// after Clear, makes both false.
    /// </summary>
    public bool IsLiving()
    {
        if (liveType == 2)
        {
            return true;
        }
        return false;
    }

    public bool IsPreview()
    {
        if ( liveType == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The stored long is passed to DateTime(long), which reads it as ticks. After Clear it gives
    /// DateTime.MinValue.
    /// </summary>
    public DateTime GetStartTime()
    {
        return new DateTime(startTime);
    }

    public DateTime GetEndTime()
    {
        return new DateTime(endTime);
    }

    public string GetUrl()
    {
        return url;
    }

    public string GetDesc()
    {
        return desc;
    }

    public int GetLiveType()
    {
        return liveType;
    }
}
