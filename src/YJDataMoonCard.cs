/*
 * Holds the month card type and day count from the last SaveData; Init and Clear reset both to 0.
 */
using UnityEngine;

//月卡数据
public class YJDataMoonCard
{
    private int type;
    private long day;

    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        type = 0;
        day = 0;
    }

    //保存月卡信息
    public void SaveData(int _type, long _day)
    {
        type = _type;
        day = _day;
    }

    public long GetDay()
    {
        return day;
    }

    //月卡是否已领取装备
    public bool IsGetEquip()
    {
        // Any type other than TYPE_NORMAL, including unknown values, counts as claimed.
        if (type == YJDataMoonCardDef.TYPE_NORMAL)
        {
            return false;
        }

        return true;
    }
}
