using UnityEngine;

/// <summary>
/// Forwards Init, Clear and per-frame Run to the chat-message story flow.
/// </summary>
public class YJStroyMessage
{
    //微信剧情
    public YJStroyMessageWeiXin weiXin;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        weiXin = new YJStroyMessageWeiXin();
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
        // Run does nothing until Init has created the flow.
        if (weiXin != null)
        {
            weiXin.Run(_time);
        }
    }
}
