/*
 * Plot line type codes: 1 for the main line, 2 for a side line.
 */
using UnityEngine;

//剧情线数据定义
public class YJDataStroyLineDef
{
    public const int STROY_LINE_TYPE_MAIN       = 1;                    //主线类型
    public const int STROY_LINE_TYPE_OTHER      = 2;                    //支线类型
}
