/*
 * Gives seconds per day, 86400, and fractional seconds from the parsed epoch to local
 * DateTime.Now.
 */
using UnityEngine;
using System;

public class ZL_UtilTime
{
    public void Init()
    {

    }

    // 一天的秒数
    public int GetOneDaySecond()
    {
        return 60 * 60 * 24;
    }

    // 系统时间戳（单位到秒）
    public double GetSystemSecond()
    {
        return (DateTime.Now - DateTime.Parse("1970-1-1")).TotalSeconds;
    }
}
