/*
 * Builds a horizontal scroll of equipment offers from shop list 6. The list is built once, at
 * Init; after that it is only refreshed, shown and hidden. Init widens the scroll view to the
 * canvas width, records the content's starting position and size, creates one item per config row
 * and hides the page. Open and Close both return the scroll to the recorded start, and Open also
 * refreshes each item's price and sold-out state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YJUiShopCharacterEquipList : MonoBehaviour
{
    public YJUiShopEquipListItem equipListItemPrefab;
    public ScrollRect equipScroll;

    private List<YJUiShopEquipListItem> itemList = new List<YJUiShopEquipListItem>();
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;

    public void Init()
    {
        // The content's size is read after this resize, so the saved width and height reflect the
        // layout at this point.
        equipScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width, equipScroll.content.rect.height);
        scrollPos = equipScroll.content.localPosition;
        scrollWidth = equipScroll.content.rect.width;
        scrollHeight = equipScroll.content.rect.height;
        // CreateList runs only here, so the set of items is fixed for the page's lifetime. Shop
        // rows added later do not appear.
        CreateList();
        Close();
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        // Returning to the saved start means each Open begins at the first item.
        equipScroll.content.localPosition = scrollPos;
    }

    public void UpdateUi()
    {
        for(int i = 0; i < itemList.Count; ++i)
        {
            itemList[i].UpdateUi();
        }
    }

    public void Open()
    {
        Clear();
        UpdateUi();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    //初始化列表
    private void CreateList()
    {
        List<ConfigDefYJ.YJShop> cfgShopList = MyGirl.configMgr.yj.GetShopList(6);
        if (equipListItemPrefab != null && cfgShopList != null && cfgShopList.Count > 0)
        {
            // Items are placed left to right with a 10-unit gap. Example: with item width 200, x
            // is 10, 220 and 430, and fCWidth ends at 630 for three items. y is -scrollHeight/2 +
            // h/2, so a content height of 400 and an item height of 300 give -50.
            float w = equipListItemPrefab.GetWidth();
            float h = equipListItemPrefab.GetHeight();
            float space = 10;

            float initX = space;
            float fCWidth = 0;
            for (int i = 0; i < cfgShopList.Count; ++i)
            {
                GameObject go = GameObject.Instantiate(equipListItemPrefab.gameObject, equipScroll.content.transform);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(initX, -scrollHeight / 2 + h / 2, 0);

                YJUiShopEquipListItem script = go.GetComponent<YJUiShopEquipListItem>();
                script.Init();
                script.SetData(cfgShopList[i]);

                itemList.Add(script);

                initX += (w + space);
                fCWidth += (w + space);
            }

            // 如果计算的左右间距超过一个屏幕 则按最多屏幕宽度计算滚动距离 否则按计算值计算
            if (fCWidth > equipScroll.content.rect.width)
            {
                // This only ever enlarges the content. It never shrinks it below its laid-out
                // width.
                equipScroll.content.sizeDelta = new Vector2(fCWidth, scrollHeight);
            }

            // 左侧按钮位置偏移
            float btnWidth = MyGirl.sceneMgr.yj.ui.shop.btnBar.GetWidth();

            // 如果超过一个屏幕  则调大滚动距离
            if (equipScroll.content.rect.width > scrollWidth - btnWidth)
            {
                // If the content is wider than the view minus the button bar, the bar's width plus
                // one gap is added. Example: content 630, scrollWidth 800 and bar 200 gives 630 >
                // 600, so the width becomes 840.
                equipScroll.content.sizeDelta = new Vector2(equipScroll.content.rect.width + (btnWidth + space), scrollHeight);
            }
        }
    }

}
