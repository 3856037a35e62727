using UnityEngine;

/// <summary>
/// Chat timer called from YJTimer. Init, Clear and Run have no effect.
/// </summary>
public class YJTimerWeiXin
{
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {

    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {

    }

    /// <summary>
    /// 运行
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {

    }

}
