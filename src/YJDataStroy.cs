/*
 * Plot data holder whose Init and Clear have empty bodies.
 */
using UnityEngine;

//剧情数据
public class YJDataStroy
{
	public void Init()
    {
    }

    public void Clear()
    {
    }
}
