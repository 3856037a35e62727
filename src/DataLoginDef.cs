/*
 * Channel IDs that DataLogin compares by equality. The values are not contiguous (2, 8 to 10 and
 * 13 to 15 are unused), so they cannot be treated as a range or an array index.
 */
using UnityEngine;

public class DataLoginDef
{
    public const int PLATFORM_TYPE_NORMAL = 1;                              //正常SDK
    public const int PLATFORM_TYPE_KZ_JAPAN = 11;                           //日本服SDK
    public const int PLATFORM_TYPE_JQ_DALU = 3;                             //大陆服SDK
    public const int PLATFORM_TYPE_JQ_DALU2 = 4;                            //大陆2服SDK
    public const int PLATFORM_TYPE_JQ_GANG_AO_TAI2 = 5;                     //港澳台2服SDK
    public const int PLATFORM_TYPE_JQ_MISHU_DALU3 = 6;                      //秘书大陆3服SDK
    public const int PLATFORM_TYPE_FB = 7;                                  //FB版本
    public const int PLATFORM_TYPE_HUAWEI = 12;                          //华为SDK
    public const int PLATFORM_TYPE_XDNA = 16;                               //正常服SDK
    public const int PLATFORM_TYPE_SHANZHU = 17;                            //山竹SDK
    /// <summary>
    /// The channel DataLogin.Init leaves in place.
    /// </summary>
    public const int PLATFORM_TYPE_ALVITIA = 18;

}
