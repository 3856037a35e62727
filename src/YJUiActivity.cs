/*
 * Activity panel that shows a scrollable list of activity titles and an info page for the selected
 * title. Init records the scroll content's starting position and size, so Clear and UpdateList can
 * restore them before each rebuild. Open clears the panel, rebuilds the list from the activity
 * data and selects the first title. Close clears the panel and hides it. SelectItem swaps the
 * highlighted title, refreshes every title and shows the selected title's data in infoPage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiActivity : MonoBehaviour
{
    public YJUiActivityTitleItem titleItemPrefab;

    public Button closeBtn;
    public ScrollRect titleList;

    public YJUiActivityInfoPage infoPage;

    /// <summary>
    /// Title items instantiated under the scroll content; they are destroyed on every Clear and
    /// rebuild.
    /// </summary>
    private List<YJUiActivityTitleItem> titleItemList = new List<YJUiActivityTitleItem>();

    private Vector3 scrollPos;
    private float scrollWidth = 0;
    private float scrollHeight = 0;

    /// <summary>
    /// Null until a title is selected; Clear resets it, so the next SelectItem is treated as a
    /// first selection.
    /// </summary>
    private YJUiActivityTitleItem currentTitleItem;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);

        // Captured once, before any items exist, so these values describe the empty list.
        scrollPos = titleList.content.localPosition;
        scrollWidth = titleList.content.rect.width;
        scrollHeight = titleList.content.rect.height;

        infoPage.Init();

        // Init ends hidden and empty, so Open must be called to show the panel.
        Close();
    }

    /// <summary>
    /// 关闭按钮按下
    /// </summary>
    void CloseBtnClick()
    {
        Close();
    }

	/// <summary>
	/// 前往按钮按下
	/// </summary>
	void GoPageBtnClick()
	{

	}

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        //主容器
        titleList.content.localPosition = scrollPos;
        //主容器
        titleList.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

        //选择按钮
        currentTitleItem = null;
        //条目
        for (int i = 0; i < titleItemList.Count; ++i)
        {
            // DestroyImmediate removes the old items at once, so they are gone before the list is
            // rebuilt in the same frame.
            DestroyImmediate(titleItemList[i].gameObject);
        }
        titleItemList.Clear();

        infoPage.Clear();
        infoPage.Close();
    }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        // Clear also drops the selection, so the SelectItem call below always applies to the first
        // title.
        Clear();
        UpdateList();

        this.gameObject.SetActive(true);

        if (titleItemList != null && titleItemList.Count > 0)
        {
            SelectItem(titleItemList[0]);
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 更新列表
    /// </summary>
    public void UpdateList()
    {
        for (int i = 0; i < titleItemList.Count; ++i)
        {
            DestroyImmediate(titleItemList[i].gameObject);
        }
        titleItemList.Clear();

        titleList.content.localPosition = scrollPos;
        titleList.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

        List<YJDataActivityItem> _list = MyGirl.sceneMgr.yj.data.activity.GetList();
        if (_list != null && titleItemPrefab != null && titleList != null)
        {
            float _height = titleItemPrefab.GetHeight();
            float _space = 10;

            // Traced with item height 80 and space 10: item 0 sits at y -10, item 1 at -100, and
            // the total height for two items is 10 + 90 × 2 = 190.
            float _posY = 0 - _space;
            float _containerHeight = _space;
            for (int i = 0; i < _list.Count; i++)
            {
                GameObject _itemObj = Instantiate(titleItemPrefab.gameObject, titleList.content.transform);
                _itemObj.transform.localScale = Vector3.one;

                // x is half the recorded content width, and y steps downward from the top by item
                // height plus space.
                _itemObj.transform.localPosition = new Vector3(scrollWidth / 2, _posY, 0);

                YJUiActivityTitleItem _item = _itemObj.GetComponent<YJUiActivityTitleItem>();
                _item.Init();
                _item.SetData(_list[i]);
                titleItemList.Add(_item);

                //坐标
                _posY -= (_height + _space);
                //容器大小
                _containerHeight += _height + _space;
            }

            //比一下大小
            if (_containerHeight > titleList.content.rect.height)
            {
                // The content only grows; a short list keeps the recorded height from Init.
                titleList.content.sizeDelta = new Vector2(scrollWidth, _containerHeight);
            }
        }
    }

    /// <summary>
    /// 更新UI
    /// </summary>
    public void UpdateUi()
    {
        for (int i = 0; i < titleItemList.Count; ++i)
        {
            titleItemList[i].UpdateUi();
        }

        //信息页面
        if (currentTitleItem != null)
        {
            // The info page is reopened on every refresh, because Clear closes it.
            infoPage.Open();
            infoPage.UpdateUi(currentTitleItem.GetData());
        }
    }

    /// <summary>
    /// 选择条目
    /// </summary>
    /// <param name="_item"></param>
    public void SelectItem(YJUiActivityTitleItem _item)
    {
        if (_item != null)
        {
            if (currentTitleItem != null)
            {
                // Selecting the item that is already selected does nothing and skips the refresh.
                if (currentTitleItem != _item)
                {
                    currentTitleItem.Unselect();
                    currentTitleItem = _item;
                    currentTitleItem.Select();
                    UpdateUi();
                }
            }
            else
            {
                currentTitleItem = _item;
                currentTitleItem.Select();
                UpdateUi();
            }
        }
    }

}
