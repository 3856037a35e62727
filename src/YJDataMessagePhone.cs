/*
 * One phone plot entry, keyed by event and story, with its state code.
 */
using UnityEngine;

//电话消息数据
public class YJDataMessagePhone
{
    public int eventID;
    public int stroyID;
    public int state;
}
