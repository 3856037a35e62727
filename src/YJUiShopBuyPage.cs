/*
 * Shows the items that can be bought for either the RMB tab or the MONEY tab, using a fixed pool
 * of item slots. OpenRMB or OpenMoney sets the page type, fills the slots from the matching shop
 * list and then shows the page. Close resets the type to NULL and hides the page.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YJUiShopBuyPage : MonoBehaviour
{
    public List<YJUiShopBuyPageItem> itemList;

    private enum PageType
    {
        NULL,
        RMB,
        MONEY,
    }
    private PageType pageType;

    public void Init()
    {
        if(itemList != null)
        {
            for(int i = 0; i < itemList.Count; ++i)
            {
                itemList[i].Init();
            }
        }

        // The page starts hidden until a bar button opens it.
        Close();
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        pageType = PageType.NULL;
    }

    public void UpdateUi()
    {
        // Shop list 1 feeds the RMB page and shop list 3 feeds the MONEY page. With type NULL the
        // list stays null and no slot is touched.
        List<ConfigDefYJ.YJShop> cfgShopList = null;
        if(pageType == PageType.RMB)
        {
            cfgShopList = MyGirl.configMgr.yj.GetShopList(1);
        }
        else if(pageType == PageType.MONEY)
        {
            cfgShopList = MyGirl.configMgr.yj.GetShopList(3);
        }
        if(itemList != null)
        {
            // A missing or empty list leaves every slot as it was last shown. Example: with 6
            // slots and 4 entries, slots 0–3 are filled and shown and slots 4–5 are hidden.
            // Entries beyond the slot count are never shown.
            if(cfgShopList != null && cfgShopList.Count > 0)
            {
                for(int i = 0; i < itemList.Count; ++i)
                {
                    if(i < cfgShopList.Count)
                    {
                        itemList[i].SetData(cfgShopList[i]);
                        itemList[i].UpdateUi();
                        itemList[i].Open();
                    }
                    else
                    {
                        itemList[i].Close();
                    }
                }
            }
        }
    }

    public void OpenRMB()
    {
        // Clear runs before the type is set, so UpdateUi sees only the new type.
        Clear();
        pageType = PageType.RMB;
        UpdateUi();
        gameObject.SetActive(true);
    }

    public void OpenMoney()
    {
        Clear();
        pageType = PageType.MONEY;
        UpdateUi();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
}
