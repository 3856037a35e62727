/*
 * Builds a vertical scroll list of phone-record entries for one girl ID. Init records the scroll
 * content's starting position and size, and Clear restores them, destroys every spawned entry and
 * zeroes the layout cursor. Open clears, stores the girl ID and fills the list from the message
 * data. AddPhone later appends one entry to the same column, and SetState updates a matching
 * entry's state in place. The girl ID is zero whenever the page is closed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessagePhonePage : MonoBehaviour
{
    public YJUiMessagePhonePageItem phoneItemPrefab;
    public ScrollRect itemScroll;
    /// <summary>
    /// Entries spawned from the prefab, in display order; SetState searches it and Clear destroys
    /// them all.
    /// </summary>
    private List<YJUiMessagePhonePageItem> itemList = new List<YJUiMessagePhonePageItem>();
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;
    /// <summary>
    /// Layout cursor: local y of the next entry, starting at 0 and dropping by item height plus
    /// ITEM_SPACE_Y per entry, while currentScrollHeight grows by the same step.
    /// </summary>
    private float itemStartY;
    private const float ITEM_SPACE_Y = 20f;
    private float currentScrollHeight;
    private int girlID;

    public void Init()
    {
        // Captured before the Close call below so that every later Clear restores the content to
        // these values.
        scrollPos = itemScroll.content.localPosition;
        scrollWidth = itemScroll.content.rect.width;
        scrollHeight = itemScroll.content.rect.height;

        Close();
    }

    public void Clear()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();
        itemScroll.content.localPosition = scrollPos;
        itemScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);
        itemStartY = 0f;
        currentScrollHeight = 0f;

        // Zero marks the page as closed, which makes AddPhone ignore incoming records.
        girlID = 0;
    }

    public void UpdateUi()
    {
    }

    public void Open(int _girlID)
    {
        // Clearing first removes entries of any earlier girl and resets the cursor, so the list
        // always starts at y 0.
        Clear();
        girlID = _girlID;
        gameObject.SetActive(true);

        CreateRecord();
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    private void CreateRecord()
    {
        List<YJDataMessagePhone> phoneist = MyGirl.sceneMgr.yj.data.message.GetPhoneist(girlID);
        if (phoneItemPrefab != null && phoneist != null && phoneist.Count > 0)
        {
            float itemWidth = phoneItemPrefab.GetWidth();
            float itemHeight = phoneItemPrefab.GetHeight();

            for (int i = 0; i < phoneist.Count; i++)
            {
                GameObject itemObj = Instantiate(phoneItemPrefab.gameObject, itemScroll.content.transform);
                itemObj.transform.localScale = Vector3.one;
                // Centres each entry horizontally and places it at the cursor; for example,
                // content width 600 and item width 500 give x 50.
                itemObj.transform.localPosition = new Vector3(scrollWidth / 2f - itemWidth / 2f,
                                                               itemStartY,
                                                               0f);
                YJUiMessagePhonePageItem item = itemObj.GetComponent<YJUiMessagePhonePageItem>();
                item.Init();
                item.SetData(girlID, 
                             phoneist[i].eventID, 
                             phoneist[i].stroyID,
                             phoneist[i].state);
                itemList.Add(item);

                // With item height 100, entries sit at y 0, -120 and -240, and after three entries
                // currentScrollHeight is 360.
                itemStartY -= (itemHeight + ITEM_SPACE_Y);
                currentScrollHeight += (itemHeight + ITEM_SPACE_Y);
            }

            // Content only grows: a 360 total on a 300-high content makes it 360 tall, while
            // smaller lists keep the size captured in Init.
            if (currentScrollHeight > itemScroll.content.rect.height)
            {
                itemScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
            }
        }
    }

    public void AddPhone(int _girlID, int _eventID, int _stroyID, int _state)
    {
        // Only appends while the page is open for the same girl; the entry continues from the
        // current cursor, below those made by CreateRecord.
        if (girlID != 0 && _girlID == girlID && phoneItemPrefab != null)
        {
            float itemWidth = phoneItemPrefab.GetWidth();
            float itemHeight = phoneItemPrefab.GetHeight();
            GameObject itemObj = Instantiate(phoneItemPrefab.gameObject, itemScroll.content.transform);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = new Vector3(scrollWidth / 2f - itemWidth / 2f,
                                                           itemStartY,
                                                           0f);
            YJUiMessagePhonePageItem item = itemObj.GetComponent<YJUiMessagePhonePageItem>();
            item.Init();
            item.SetData(girlID, _eventID, _stroyID, _state);
            itemList.Add(item);

            itemStartY -= (itemHeight + ITEM_SPACE_Y);
            currentScrollHeight += (itemHeight + ITEM_SPACE_Y);

            if (currentScrollHeight > itemScroll.content.rect.height)
            {
                itemScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
            }
        }
    }

    public void SetState(int _girlID, int _eventID, int _stroyID, int _state)
    {
        // Updates only the first entry matching girl, event and story IDs; with no match the list
        // is unchanged.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].GetGirlID() == _girlID &&
                itemList[i].GetEventID() == _eventID &&
                itemList[i].GetStroyID() == _stroyID)
            {
                itemList[i].SetState(_state);
                break;
            }
        }
    }
}
