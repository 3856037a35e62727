/*
 * Resource bar of three slots; each slot is given a resource type and shows its current amount,
 * and UpdateUi refreshes all of them.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJUiMyInfo : MonoBehaviour
{
    /// <summary>
    /// NULL hides a slot; the other values select the icon, the shown amount and the add button's
    /// action.
    /// </summary>
    public enum MyInfoItemType
    {
        NULL,
        DIAMOND,
        MONEY,
        POWER,
        EQUIP,
        PIECE,
        FAVOR,
    }
    public List<YJUiMyInfoItem> itemList;

    public void Init()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Init();
            }
        }
    }

    public void Run(float _time)
    {
    }

    public void Clear()
    {
    }

    public void UpdateUi()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].UpdateUi();
            }
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(MyInfoItemType _type1, MyInfoItemType _type2, MyInfoItemType _type3)
    {
        // Applies only with exactly three slots; any other count leaves all slots unchanged.
        if (itemList != null && itemList.Count == 3)
        {
            itemList[0].SetData(_type1);
            itemList[1].SetData(_type2);
            itemList[2].SetData(_type3);
        }
    }
}
