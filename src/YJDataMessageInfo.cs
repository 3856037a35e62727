/*
 * Per-girl holder, where the message lists fill either weiXin or phone.
 */
using UnityEngine;
using System.Collections.Generic;

//短信数据信息体
public class YJDataMessageInfo
{
    public int girlID;

    public List<YJDataMessageWeiXin> weiXin;
    public List<YJDataMessagePhone> phone;
}
