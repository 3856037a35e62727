/*
 * Lists shop offers for the RMB or diamond tab on a fixed set of item views; Init, Clear and
 * UpdateUi each forward to every item.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShopBuyPage : MonoBehaviour
{
    public Image pageImg;
    /// <summary>
    /// 用于后台加载
    /// </summary>
    public GameObject itemListObj;
    public List < YKQUiShopBuyPageItem > itemList;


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
    public void Clear()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Clear();
            }
        }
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
    public void SetShopType(int _shopType)
    {
        if (itemList != null)
        {
            // Config entries go to items in order, and entries past itemList.Count are dropped;
            // items past the end of the config list keep their previous data until Clear.
            List<ConfigDefYKQ.YKQShop> shopList = MyGirl.configMgr.ykq.GetShopList(_shopType);
            if (shopList != null)
            {
                int index = 0;
                for (int i = 0; i < shopList.Count; i++)
                {
                    if (index < itemList.Count)
                    {
                        itemList[index].SetData(shopList[i]);
                        index++;
                    }
                }
            }
        }
    }
}
