/*
 * Sign-in state codes: 0 not signed, 1 signed, 2 all signed.
 */
using UnityEngine;

//签到数据
public class YJDataSignDef
{
    public const int TYPE_NOT_SIGN                  = 0;                //未签到
    public const int TYPE_ALREADY_SIGN              = 1;                //已签到
    public const int TYPE_ALL_SIGN                  = 2;                //已全签
}
