/*
 * Builds and drives the story-line page. Init clones the lineItem template into the scroll content
 * as columns, grouping config entries by their index, and widens the content to fit. Open
 * refreshes the info panels, the love button and every item, then scrolls so the current event's
 * item is centred. When a guide is running, Open also stamps a time that Run checks, and Run calls
 * CheckGuide 0.4 seconds later. itemList holds every clone in creation order and is what
 * MoveCurrentEvent, UpdateUi and GetItem search.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroyLine : MonoBehaviour
{
    public YJUiStroyLineLine line0;
    public YJUiStroyLineLine line1;

    public YJUiStroyLineItem lineItem;

    public YJUiMyInfo myInfo;
    public YJUiGirlInfo girlInfo;

    // 恋爱按钮
    public Button loveBtn;

    // 返回按钮
    public Button backBtn;

    // 滚动
    public ScrollRect itemScroll;
    /// <summary>
    /// Content position captured in Init before any items exist. MoveCurrentEvent resets to it
    /// before applying its offset, so repeated opens don't accumulate.
    /// </summary>
    private Vector3 itemScrollPos;
    private float itemScrollWidth;
    /// <summary>
    /// Original content height, reused when CreateItem widens the content so that only the width
    /// changes.
    /// </summary>
    private float itemScrollHeight;

    /// <summary>
    /// Every cloned item in creation order, left to right by column.
    /// </summary>
    private List<YJUiStroyLineItem> itemList = new List<YJUiStroyLineItem>();

    // 开始检查引导的时间
    private float startCheckGuideTime;

    public void Init()
    {
        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);
        girlInfo.Init();
        loveBtn.onClick.AddListener(LoveBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);

        // Makes the scroll viewport as wide as the canvas root while keeping the content's height.
        itemScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width, itemScroll.content.rect.height);

        // Cached before CreateItem, so these values describe the empty content.
        itemScrollPos = itemScroll.content.localPosition;
        itemScrollWidth = itemScroll.content.rect.width;
        itemScrollHeight = itemScroll.content.rect.height;

        CreateItem();
        // The page starts hidden; Open shows it.
        Close();

        if (MyGirl.dataMgr.net.isapp)
        {
            myInfo.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 恋爱按钮点击事件
    /// </summary>
    private void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Starts whichever event the story data reports as current.
        MyGirl.commandMgr.yj.StroyLineRun(MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID());
    }

    /// <summary>
    /// 返回按钮点击事件
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);
    }

    /// <summary>
    /// 移动滚动到当前事件
    /// </summary>
    private void MoveCurrentEvent()
    {
        // Starts from the cached origin, so the offset below is absolute rather than added to the
        // last scroll.
        itemScroll.content.localPosition = itemScrollPos;
        Vector3 v = itemScroll.content.localPosition;

        int id = MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID();
        float toWidth = 0f;

        // There is no break, so if several items match, the last one in itemList wins. A merged
        // last-column item matches when both IsLast and IsLastEvent(id) hold. If nothing matches,
        // toWidth stays 0 and only the half-viewport shift below is applied.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].GetEventID() == id)
            {
                toWidth = itemList[i].GetWidth();
                v.x -= itemList[i].transform.localPosition.x;
            }
            else if (itemList[i].IsLast() && itemList[i].IsLastEvent(id))
            {
                toWidth = itemList[i].GetWidth();
                v.x -= itemList[i].transform.localPosition.x;
            }
        }

        // Shifts by half the viewport and back by half the item. With the item at x 300, width 200
        // and a viewport 1000 wide, content x becomes origin - 300 + 500 - 100 = origin + 100.
        v.x += itemScroll.GetComponent<RectTransform>().rect.width / 2f;
        v.x -= toWidth / 2f;

        itemScroll.content.localPosition = v;
    }

    /// <summary>
    /// 运行
    /// </summary>
    public void Run(float _time)
    {
        // 打开函数结束之后 等待一段时间检查引导 由于引导是在界面打开函数最后去检查的 但是获取组件太快 有些组件还没有被创建出来获取不到
        if (this.gameObject.activeSelf && startCheckGuideTime != 0 && _time - startCheckGuideTime >= 0.4f)
        {
            // Zero marks that no check is pending, so this fires once per Open.
            startCheckGuideTime = 0;
            MyGirl.sceneMgr.yj.ui.guide.CheckGuide();
        }
    }

    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateUi()
    {
        UpdateRoleInfo();

        // State 2 hides the love button; any other value shows it.
        if (MyGirl.sceneMgr.yj.data.role.mainStroyState == 2)
        {
            loveBtn.gameObject.SetActive(false);
        }
        else
        {
            loveBtn.gameObject.SetActive(true);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }

    /// <summary>
    /// 更新角色信息
    /// </summary>
    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
        girlInfo.UpdateUi();
    }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        // Items are refreshed before scrolling, and both happen before the page becomes visible.
        UpdateUi();
        MoveCurrentEvent();
        gameObject.SetActive(true);

        // A delayed check is scheduled only while a guide is active. Otherwise zero clears any
        // earlier pending check, which also makes IsGuideReady true.
        if (MyGirl.sceneMgr.yj.ui.guide.IsGuideNow())
        {
            startCheckGuideTime = Time.time;
        }
        else
        {
            startCheckGuideTime = 0;
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 创建Item
    /// </summary>
    private void CreateItem()
    {
        List<ConfigDefYJ.YJStroyLine> list = MyGirl.configMgr.yj.GetStroyLineList();

        // A null config list or a missing template leaves the page empty; an empty list creates
        // nothing either.
        if (list == null)
        {
            return;
        }

        if (lineItem == null || itemScroll == null)
        {
            return;
        }

        List<ConfigDefYJ.YJStroyLine> colData = new List<ConfigDefYJ.YJStroyLine>();
        float itemWidth = lineItem.GetWidth();
        // Left and right margin of the content; offsetX is the gap between columns.
        float defaultStartX = 20f;
        float offsetX = 130f;
        float startX = defaultStartX;
        float totalWidth = defaultStartX;
        int startDay = -1;

        // Walks the config list once, collecting consecutive entries with the same index into
        // colData and flushing a column whenever the index changes. Entries with equal index that
        // are not adjacent form separate columns.
        for (int i = 0; i < list.Count; i++)
        {
            // 同一列 创建依据是根据天数来创建一列
            if (list[i].index != startDay && colData.Count == 0)
            {
                startDay = list[i].index;
                colData.Add(list[i]);
            }
            // 如果是相同列 则存储 接着下一条
            else if (list[i].index == startDay && colData.Count > 0)
            {
                colData.Add(list[i]);
            }
            // 如果是不同列 则创建上一列 然后存储数据
            else if (list[i].index != startDay && colData.Count > 0)
            {
                CreateCol(colData, startX, false);
                startX += itemWidth + offsetX;// 列开始坐标X轴 加上一个道具宽度 加上一个偏移
                totalWidth += itemWidth + offsetX;
                startDay = list[i].index;
                colData.Clear();
                colData.Add(list[i]);
            }

            // 如果是最后一个 则创建当前列
            if (i == list.Count - 1)
            {
                // The final column is always built with _isLast, which merges it into one item.
                CreateCol(colData, startX, true);
                startX += itemWidth;
                // Adds the right margin after the last column. For 3 columns of width 200,
                // totalWidth = 20 + 2*(200+130) + 200 + 20 = 900.
                totalWidth += itemWidth + defaultStartX;
            }
        }

        // The content only grows; if everything fits, its original width stays.
        if (totalWidth > itemScroll.content.rect.width)
        {
            itemScroll.content.sizeDelta = new Vector2(totalWidth, itemScrollHeight);
        }
    }

    /// <summary>
    /// 创建一列
    /// </summary>
    private void CreateCol(List<ConfigDefYJ.YJStroyLine> _colData, float _startX, bool _isLast)
    {
        if (lineItem == null || itemScroll == null)
        {
            return;
        }

        float itemHeight = lineItem.GetHeight(); // 条目高度
        float itemOffsetY = 30f;// Y方向条目偏移量

        // The last column becomes one item summarising all its entries; other columns get one item
        // per entry, stacked vertically.
        if (_isLast)
        {
            // The single merged item is placed half its height above the content's -height/2 line.
            float startY = 0 - itemScroll.content.rect.height / 2f + itemHeight / 2f;

            // 前置id
            List<int> ids = new List<int>();
            List<int> frontIds = new List<int>();
            int day = 0;
            int favor = 0;
            int heart = 0;
            int health = 0;
            int talent = 0;
            int gHeart = 0;
            int gHot = 0;
            int gCharm = 0;

            // For each stat, the first entry with a positive value wins, and stats that no entry
            // sets stay 0. Every ID is kept, and the comma-separated previousID strings are
            // concatenated into frontIds without removing duplicates.
            for (int i = 0; i < _colData.Count; i++)
            {
                if (_colData[i].day > 0 && day == 0)
                {
                    day = _colData[i].day;
                }

                if (_colData[i].favor > 0 && favor == 0)
                {
                    favor = _colData[i].favor;
                }

                if (_colData[i].heart > 0 && heart == 0)
                {
                    heart = _colData[i].heart;
                }

                if (_colData[i].health > 0 && health == 0)
                {
                    health = _colData[i].health;
                }

                if (_colData[i].talent > 0 && talent == 0)
                {
                    talent = _colData[i].talent;
                }

                if (_colData[i].gHeart > 0 && gHeart == 0)
                {
                    gHeart = _colData[i].gHeart;
                }
                
                if (_colData[i].gHot > 0 && gHot == 0)
                {
                    gHot = _colData[i].gHot;
                }

                if (_colData[i].gCharm > 0 && gCharm == 0)
                {
                    gCharm = _colData[i].gCharm;
                }

                ids.Add(_colData[i].ID);
                frontIds.AddRange(MyGirl.utilString.CutStringToInt(_colData[i].previousID, ','));
            }

            CreateLastColItem(new Vector3(_startX, startY, 0f), day, favor, heart, health, talent, gHeart, gHot, gCharm, ids, frontIds);
        }
        else
        {
            // A lone entry of stroyType 2 sits itemHeight + 30 above -height/2.
            if (_colData.Count == 1 && _colData[0].stroyType == 2)
            {
                float startY = 0 - itemScroll.content.rect.height / 2f + itemHeight + itemOffsetY; // 开始位置Y 从上往下创建 所以是负值
                CreateColItem(new Vector3(_startX, startY, 0f), _colData[0]);
            }
            else if (_colData.Count % 2 == 0)
            {
                // Even count: the first item sits n/2 steps of itemHeight + 30 above -height/2,
                // then each item steps down. With itemHeight 100 and 4 entries, the items sit 260,
                // 130, 0 and -130 from that line.
                float startY = 0 - itemScroll.content.rect.height / 2f + (itemHeight + itemOffsetY) * (_colData.Count / 2); // 开始位置Y 从上往下创建 所以是负值

                for (int i = 0; i < _colData.Count; i++)
                {
                    CreateColItem(new Vector3(_startX, startY, 0f), _colData[i]);
                    startY -= (itemHeight + itemOffsetY);
                }
            }
            else
            {
                // Odd count: n/2 is integer division, plus half an item. With itemHeight 100 and 3
                // entries, the items sit 180, 50 and -80 from -height/2.
                float startY = 0 - itemScroll.content.rect.height / 2f + (itemHeight + itemOffsetY) * (_colData.Count / 2) + itemHeight / 2f; // 开始位置Y 从上往下创建 所以是负值

                for (int i = 0; i < _colData.Count; i++)
                {
                    CreateColItem(new Vector3(_startX, startY, 0f), _colData[i]);
                    startY -= (itemHeight + itemOffsetY);
                }
            }
        }
    }

    /// <summary>
    /// 创建列条目
    /// </summary>
    private void CreateColItem(Vector3 _pos, ConfigDefYJ.YJStroyLine _data)
    {
        if (lineItem != null && itemScroll != null)
        {
            // Clones the template under the content, resets scale to one and sets the position in
            // content local space; Init runs before SetData.
            GameObject itemObj = GameObject.Instantiate(lineItem.gameObject, itemScroll.content);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = _pos;
            YJUiStroyLineItem item = itemObj.GetComponent<YJUiStroyLineItem>();
            item.Init();
            item.SetData(_data);
            // Registered so MoveCurrentEvent, UpdateUi and GetItem can find it.
            itemList.Add(item);
        }
    }

    /// <summary>
    /// 创建最后一列条目
    /// </summary>
    private void CreateLastColItem(Vector3 _pos, int _day, int _favor, int _heart, int _health, int _talent, int _gHeart, int _gHot, int _gCharm, List<int> _lastIDList, List<int> _previousIDList)
    {
        if (lineItem != null && itemScroll != null)
        {
            // Same cloning as CreateColItem, but SetLastData receives the merged stats and ID
            // lists.
            GameObject itemObj = GameObject.Instantiate(lineItem.gameObject, itemScroll.content);
            itemObj.transform.localScale = Vector3.one;
            itemObj.transform.localPosition = _pos;
            YJUiStroyLineItem item = itemObj.GetComponent<YJUiStroyLineItem>();
            item.Init();
            item.SetLastData(_day, _favor, _heart, _health, _talent, _gHeart, _gHot, _gCharm, _lastIDList, _previousIDList);
            itemList.Add(item);
        }
    }

    /// <summary>
    /// 获取故事线条目
    /// </summary>
    public YJUiStroyLineItem GetItem(int _eventID)
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                // Returns the first match by GetEventID, or null when none matches.
                if (itemList[i].GetEventID() == _eventID)
                {
                    return itemList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 获取故事线条目列表
    /// </summary>
    public List<YJUiStroyLineItem> GetItemList()
    {
        // Callers get the list itself, so changes to it affect this page.
        return itemList;
    }

    /// <summary>
    /// 引导还没使用是否准备好
    /// </summary>
    /// <returns></returns>
    public bool IsGuideReady()
    {
        // True when no delayed guide check is pending: either Open found no guide running or Run
        // has already fired the check.
        if (startCheckGuideTime == 0)
        {
            return true;
        }

        return false;
    }
}
