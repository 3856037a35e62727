/*
 * Scene kind codes for normal, phone and WeiXin plots, and orientation codes for horizontal and
 * vertical plot scenes; the two groups reuse the values 1 and 2.
 */
using UnityEngine;

//剧情数据定义
public class YJDataStroyDef
{
    public const int SCENE_NORMAL                   = 1;               //正常剧情
    public const int SCENE_WEIXIN                   = 3;               //微信剧情
    public const int SCENE_PHONE                    = 2;               //电话剧情

    public const int STROY_SCENE_HORIZONTAL         = 1;               //横向剧情
    public const int STROY_SCENE_VERTICAL           = 2;               //竖向剧情
}
