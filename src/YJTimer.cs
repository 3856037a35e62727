using UnityEngine;

/// <summary>
/// Forwards Init, Clear and per-frame Run to the chat timer.
/// </summary>
public class YJTimer
{
    //微信计时器
    private YJTimerWeiXin weiXin;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        weiXin = new YJTimerWeiXin();
        weiXin.Init();
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        weiXin.Clear();
    }

    /// <summary>
    /// 运行
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {
        // Run does nothing until Init has created the timer.
        if (weiXin != null)
        {
            weiXin.Run(_time);
        }
    }

}
