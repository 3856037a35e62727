/*
 * Queues role stat changes and shows them one at a time as floating items. AddChange stores each
 * change and starts the timer. Run, given the current time, destroys items that report themselves
 * done and spawns the next queued change once SHOW_TIME has passed since the last start. Clear
 * destroys every live item and drops the queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class YJUiRoleInfoChangeTip : MonoBehaviour
{
    public YJUiRoleInfoChangeTipItem itemPrefab;

    /// <summary>
    /// This is the spacing in seconds between spawned items.
    /// </summary>
    private const float SHOW_TIME = 0.5f;

    private List<YJUiRoleInfoChangeTipData> dataList = new List<YJUiRoleInfoChangeTipData>();
    private List<YJUiRoleInfoChangeTipItem> itemList = new List<YJUiRoleInfoChangeTipItem>();
    private float startShowTime;

    public void Init()
    {
        Clear();
    }

    public void Run(float _time)
    {
        // The loop walks backwards so RemoveAt does not skip the item after a removed one.
        for(int i = itemList.Count - 1; i >= 0; i--)
        {
            itemList[i].Run(_time);

            if (itemList[i].IsDel())
            {
                DestroyImmediate(itemList[i].gameObject);
                itemList.RemoveAt(i);
            }
        }

        if (dataList.Count > 0)
        {
            // A change added at 10.0 spawns at 10.5 or later, and a second queued change waits 0.5
            // s after that spawn.
            if (_time - startShowTime >= SHOW_TIME)
            {
                CreateItem(dataList[0]);
                dataList.RemoveAt(0);
                startShowTime = Time.time;
            }
        }
        else
        {
            // An empty queue sets the timer back to 0, so the next AddChange starts it from its
            // own time.
            startShowTime = 0;
        }
    }

    public void Clear()
    {
        for(int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }

        itemList.Clear();
        dataList.Clear();
    }

    public void AddChange(YJDataRoleDef.RoleType _roleType, Int32 _value)
    {
        YJUiRoleInfoChangeTipData data = new YJUiRoleInfoChangeTipData();
        data.roleType = _roleType;
        data.value = _value;
        dataList.Add(data);

        // Only a change added while the timer is 0 sets the start time; later changes keep the
        // running spacing.
        if (startShowTime == 0) startShowTime = Time.time;
    }

    private void CreateItem(YJUiRoleInfoChangeTipData _data)
    {
        if (_data != null && itemPrefab != null)
        {
            GameObject go = GameObject.Instantiate(itemPrefab.gameObject, this.transform);
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;

            YJUiRoleInfoChangeTipItem item = go.GetComponent<YJUiRoleInfoChangeTipItem>();
            item.Init();
            item.SetData(_data.roleType, _data.value);

            itemList.Add(item);
        }
    }
}

public class YJUiRoleInfoChangeTipData
{
    public YJDataRoleDef.RoleType roleType;
    public Int32 value;
}
