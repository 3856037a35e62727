/*
 * Month card states: 0 means equipment not yet claimed, 1 means claimed.
 */
using UnityEngine;

//月卡数据定义
public class YJDataMoonCardDef
{
    public const int TYPE_NORMAL = 0;         //未领取
    public const int TYPE_GET_EQUIP = 1;         //已领取
}
