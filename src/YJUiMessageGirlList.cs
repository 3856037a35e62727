/*
 * Builds the scrolling list of characters for the WeChat or phone tab and opens the matching page
 * for whichever character is picked. SelectWeiXin and SelectPhone rebuild the list from stored
 * message info, with the heroine from the base config on top when one is configured, and then
 * select her. AddWeiXinGirl and AddPhoneGirl append single rows while their tab is active. A
 * shared cursor, itemStartY, steps each row down by its height plus ITEM_SPACE_Y, and
 * currentScrollHeight enlarges the content once rows overflow. Init must record the original
 * content layout before Clear can restore it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 女角色列表
/// </summary>
public class YJUiMessageGirlList : MonoBehaviour
{
    public YJUiMessageGirlListItem girlListItemPrefab; // 微信列表项预制
    public ScrollRect girlScroll;               // 列表
    /// <summary>
    /// Rows in display order; SelectGirl and SelectHeronie walk it to update highlights.
    /// </summary>
    private List<YJUiMessageGirlListItem> itemList = new List<YJUiMessageGirlListItem>();
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;
    private float itemStartY; // item的开始y
    private const float ITEM_SPACE_Y = 5f; // item之间的y距离
    private float currentScrollHeight; // 当前整个列表的高度

    /// <summary>
    /// Unlike the chat page, Init neither clears nor hides anything; it only records the layout
    /// that Clear restores.
    /// </summary>
    public void Init()
    {
        scrollPos = girlScroll.content.localPosition;
        scrollWidth = girlScroll.content.rect.width;
        scrollHeight = girlScroll.content.rect.height;
    }

    public void Clear()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        // Returns the content to its captured position and size, undoing any scrolling and growth
        // from the previous list.
        girlScroll.content.transform.localPosition = scrollPos;
        girlScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);
        
        itemStartY = 0f;
        currentScrollHeight = 0f;
    }

    public void UpdateUi()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }

    /// <summary>
    /// Order matters: Clear resets the cursor before rows are built, and SelectHeronie needs the
    /// rows to exist before it can find the heroine.
    /// </summary>
    public void SelectWeiXin()
    {
        Clear();
        CreateWeiXinList();
        SelectHeronie();
    }

    public void SelectPhone()
    {
        Clear();
        CreatePhoneList();
        SelectHeronie();
    }

    /// <summary>
    /// Every row updates its background, so the clicked row is highlighted and the rest fall back
    /// to the heroine or normal style; an ID of 0 only updates highlights. Both pages are closed
    /// before the page for the active tab is opened, so only that one is left open here.
    /// </summary>
    public void SelectGirl(int _girlID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetSelectSprite(_girlID);
        }

        if (_girlID != 0)
        {
            MyGirl.sceneMgr.yj.ui.message.chatPage.Close();
            MyGirl.sceneMgr.yj.ui.message.phonePage.Close();

            if (MyGirl.sceneMgr.yj.ui.message.btnBar.IsSelectWeiXin())
            {
                MyGirl.sceneMgr.yj.ui.message.chatPage.Open(_girlID);
            }
            else if (MyGirl.sceneMgr.yj.ui.message.btnBar.IsSelectPhone())
            {
                MyGirl.sceneMgr.yj.ui.message.phonePage.Open(_girlID);
            }
        }
    }

    /// <summary>
    /// Rows go top-down: the heroine at y 0, then each other character; with rows 80 high the
    /// second row sits at y -85.
    /// </summary>
    private void CreateWeiXinList()
    {
        if (girlListItemPrefab != null)
        {
            // 主角的放在最上面
            if (MyGirl.configMgr.yj.GetBase().heroineID != 0)
            {
                GameObject tmpHeronieItem = Instantiate(girlListItemPrefab.gameObject, girlScroll.content.transform);
                tmpHeronieItem.transform.localScale = Vector3.one;
                tmpHeronieItem.transform.localPosition = new Vector3(0f, itemStartY, 0f);
                itemStartY -= girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
                currentScrollHeight += girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
                YJUiMessageGirlListItem heronieItem = tmpHeronieItem.GetComponent<YJUiMessageGirlListItem>();
                heronieItem.Init();
                heronieItem.SetWeiXinData(MyGirl.configMgr.yj.GetBase().heroineID);
                itemList.Add(heronieItem);
            }

            List<YJDataMessageInfo> weiXinInfoList = MyGirl.sceneMgr.yj.data.message.GetWeiXinInfo();
            if (weiXinInfoList != null && weiXinInfoList.Count > 0)
            {
                for (int i = 0; i < weiXinInfoList.Count; i++)
                {
                    // The heroine already has the top row, so her entry in the info list is
                    // skipped instead of getting a second row.
                    if (weiXinInfoList[i].girlID != MyGirl.configMgr.yj.GetBase().heroineID) // 主角已加载
                    {
                        GameObject tmpWeiXinItem = Instantiate(girlListItemPrefab.gameObject, girlScroll.content.transform);
                        tmpWeiXinItem.transform.localScale = Vector3.one;
                        tmpWeiXinItem.transform.localPosition = new Vector3(0f, itemStartY, 0f);
                        itemStartY -= girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
                        currentScrollHeight += girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
                        YJUiMessageGirlListItem tmpItemScript = tmpWeiXinItem.GetComponent<YJUiMessageGirlListItem>();
                        tmpItemScript.Init();
                        tmpItemScript.SetWeiXinData(weiXinInfoList[i].girlID);
                        itemList.Add(tmpItemScript);
                    }
                }

                // The content is enlarged only when the rows exceed its current height, and it is
                // not shifted since rows are added below. With an empty or missing info list this
                // check is skipped.
                if (currentScrollHeight > girlScroll.content.rect.height)
                {
                    girlScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
                }
            }
        }
    }

    /// <summary>
    /// 添加微信列表
    /// </summary>
    /// <param name="_girlID"></param>
    public void AddWeiXinGirl(int _girlID)
    {
        // Rows are added only while the WeChat tab is active. ID 0 and the heroine are refused,
        // because the heroine's row comes from the rebuild. An ID already in the list gets a
        // second row, since no existing row is checked.
        if (_girlID != 0 && _girlID != MyGirl.configMgr.yj.GetBase().heroineID && MyGirl.sceneMgr.yj.ui.message.btnBar.IsSelectWeiXin() && girlListItemPrefab != null)
        {
            GameObject tmpWeiXinItem = Instantiate(girlListItemPrefab.gameObject, girlScroll.content.transform);
            tmpWeiXinItem.transform.localScale = Vector3.one;
            tmpWeiXinItem.transform.localPosition = new Vector3(0f, itemStartY, 0f);
            itemStartY -= girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
            currentScrollHeight += girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
            YJUiMessageGirlListItem tmpItemScript = tmpWeiXinItem.GetComponent<YJUiMessageGirlListItem>();
            tmpItemScript.Init();
            tmpItemScript.SetWeiXinData(_girlID);
            itemList.Add(tmpItemScript);

            if (currentScrollHeight > girlScroll.content.rect.height)
            {
                girlScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
            }
        }
    }

    /// <summary>
    /// Same layout as CreateWeiXinList, but it reads phone info and sets rows up with SetPhoneData,
    /// which makes each row's unread marker check phone records.
    /// </summary>
    private void CreatePhoneList()
    {
        if (girlListItemPrefab != null)
        {
            // 主角的放在最上面
            if (MyGirl.configMgr.yj.GetBase().heroineID != 0)
            {
                GameObject tmpHeronieItem = Instantiate(girlListItemPrefab.gameObject, girlScroll.content.transform);
                tmpHeronieItem.transform.localScale = Vector3.one;
                tmpHeronieItem.transform.localPosition = new Vector3(0f, itemStartY, 0f);
                itemStartY -= girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
                currentScrollHeight += girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
                YJUiMessageGirlListItem weiXinItem = tmpHeronieItem.GetComponent<YJUiMessageGirlListItem>();
                weiXinItem.Init();
                weiXinItem.SetPhoneData(MyGirl.configMgr.yj.GetBase().heroineID);
                itemList.Add(weiXinItem);
            }

            List<YJDataMessageInfo> phoneInfoList = MyGirl.sceneMgr.yj.data.message.GetPhoneInfo();
            if (phoneInfoList != null && phoneInfoList.Count > 0)
            {
                for (int i = 0; i < phoneInfoList.Count; i++)
                {
                    if (phoneInfoList[i].girlID != MyGirl.configMgr.yj.GetBase().heroineID) // 主角已加载
                    {
                        GameObject tmpPhoneItem = Instantiate(girlListItemPrefab.gameObject, girlScroll.content.transform);
                        tmpPhoneItem.transform.localScale = Vector3.one;
                        tmpPhoneItem.transform.localPosition = new Vector3(0f, itemStartY, 0f);
                        itemStartY -= girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
                        currentScrollHeight += girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
                        YJUiMessageGirlListItem tmpItemScript = tmpPhoneItem.GetComponent<YJUiMessageGirlListItem>();
                        tmpItemScript.Init();
                        tmpItemScript.SetPhoneData(phoneInfoList[i].girlID);
                        itemList.Add(tmpItemScript);
                    }
                }

                if (currentScrollHeight > girlScroll.content.rect.height)
                {
                    girlScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
                }
            }
        }
    }

    /// <summary>
    /// 添加电话列表
    /// </summary>
    /// <param name="_girlID"></param>
    public void AddPhoneGirl(int _girlID)
    {
        // Same rules as AddWeiXinGirl, but gated on the phone tab being active.
        if (_girlID != 0 && _girlID != MyGirl.configMgr.yj.GetBase().heroineID && MyGirl.sceneMgr.yj.ui.message.btnBar.IsSelectPhone() && girlListItemPrefab != null)
        {
            GameObject tmpPhoneItem = Instantiate(girlListItemPrefab.gameObject, girlScroll.content.transform);
            tmpPhoneItem.transform.localScale = Vector3.one;
            tmpPhoneItem.transform.localPosition = new Vector3(0f, itemStartY, 0f);
            itemStartY -= girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
            currentScrollHeight += girlListItemPrefab.GetItemHeight() + ITEM_SPACE_Y;
            YJUiMessageGirlListItem tmpItemScript = tmpPhoneItem.GetComponent<YJUiMessageGirlListItem>();
            tmpItemScript.Init();
            tmpItemScript.SetPhoneData(_girlID);
            itemList.Add(tmpItemScript);

            if (currentScrollHeight > girlScroll.content.rect.height)
            {
                girlScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
            }
        }
    }

    /// <summary>
    /// Highlights the heroine row and opens the active tab's page for her. If there is no heroine
    /// row, highlights are updated and no page opens. No page is closed first; chatPage.Open clears
    /// itself.
    /// </summary>
    private void SelectHeronie()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].SetSelectSprite(MyGirl.configMgr.yj.GetBase().heroineID);
            if (itemList[i].GetGirlID() == MyGirl.configMgr.yj.GetBase().heroineID)
            {
                if (MyGirl.sceneMgr.yj.ui.message.btnBar.IsSelectWeiXin())
                {
                    MyGirl.sceneMgr.yj.ui.message.chatPage.Open(itemList[i].GetGirlID());
                }
                else if (MyGirl.sceneMgr.yj.ui.message.btnBar.IsSelectPhone())
                {
                    MyGirl.sceneMgr.yj.ui.message.phonePage.Open(itemList[i].GetGirlID());
                }
            }
        }
    }
}
