/*
 * State codes for WeiXin and phone plot entries: 0 running, 1 finished.
 */
using UnityEngine;

//短信数据定义
public class YJDataMessageDef
{
    public const int WEIXIN_STATE_FINISH = 1;
    public const int WEIXIN_STATE_RUNING = 0;

    public const int PHONE_STATE_FINISH = 1;
    public const int PHONE_STATE_RUNING = 0;
}
