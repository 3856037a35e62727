/*
 * Stores the day count and sign-in type from the last SaveSign; Init and Clear leave them
 * untouched.
 */
using UnityEngine;

//签到数据
public class YJDataSign
{
    private  int day;
    private  int signType;

	public void Init()
    {
    }

    public void Clear()
    {

    }

    //保存签到信息
	public void SaveSign(int _day, int _signType)
    {
        day = _day;
        signType = _signType;
	}

    //获得天数
    public int GetDay()
    {
        return day;
    }

    //获得类型
    public int GetType()
    {
        return signType;
    }
}
