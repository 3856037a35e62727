/*
 * Video type codes, the kind of value matched against videotype in IsNewType.
 */
using UnityEngine;

//视频数据定义
public class YJDataVideoDef
{
    public const int TYPE_HY                    = 1;                //好友
    public const int TYPE_FL                    = 2;                //福利 
    public const int TYPE_ZJM                   = 3;
    public const int TYPE_ZC                    = 4;
    public const int TYPE_DH                    = 6;
}
