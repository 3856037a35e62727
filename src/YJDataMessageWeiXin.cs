/*
 * One WeiXin plot entry: event and story keys, state, and chosen steps.
 */
using UnityEngine;
using System.Collections.Generic;

//微信消息数据
public class YJDataMessageWeiXin
{
    public int eventID;
    public int stroyID;
    public int state;
    public List<int> stepList;
}
