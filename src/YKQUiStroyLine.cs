/*
 * Builds and runs the horizontal story line screen. Init sizes the scroll view to the canvas width
 * and creates the event items and their connector images once. Config entries are grouped into
 * columns by runs of equal index values. Each column except the last gets one item per entry, and
 * the last column becomes one merged item. Show and the UpdateUi overloads refresh items and
 * scroll to the current event, and the love button either runs the current event or explains why
 * it cannot.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYKQ;

public class YKQUiStroyLine : MonoBehaviour
{
    public GameObject lineObj1;
    public GameObject lineObj2;
    public Button backBtn;
    public Button loveBtn;
    public GameObject loveBtnEffect;
    public ScrollRect lineList;
    public YKQUiStroyLineMyInfo myInfo;
    public YKQUiStroyLineGirlInfo girlInfo;
    public YKQUiStroyLineUnlockTip unlockTip;
    public YKQUiStroyLineLoveUnlockTip loveUnlockTip;

    /// <summary>
    /// Every item created by CreateLineCol, in creation order (column by column, top to bottom),
    /// used for lookups by event ID and for refreshes.
    /// </summary>
    private List<YKQUiStroyLineItem> itemList = new List<YKQUiStroyLineItem>();
    private float lineListWidth;
    private float lineListHeight;
    /// <summary>
    /// Content position captured in Init before any scrolling, and restored before each recentring
    /// so offsets never pile up between visits.
    /// </summary>
    private Vector3 lineListPos;


    /// <summary>
    /// Sub-panels are initialised before anything is shown. The viewport is stretched to the canvas
    /// root's width while keeping the content's height. The screen starts hidden, and items are
    /// built only here, so config changes after Init are not reflected.
    /// </summary>
    public void Init()
    {
        myInfo.Init();
        girlInfo.Init();
        unlockTip.Init();
        loveUnlockTip.Init();
        backBtn.onClick.AddListener(BackBtnClick);
        loveBtn.onClick.AddListener(LoveBtnClick);
        loveBtnEffect.SetActive(false);
        lineListWidth = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width;
        lineListHeight = lineList.content.rect.height;
        lineList.GetComponent<RectTransform>().sizeDelta = new Vector2(lineListWidth, lineListHeight);
        lineListPos = lineList.content.localPosition;
        Hide();
        CreateLine();
    }
    public void Run(float _time)
    {
    }
    /// <summary>
    /// Turns off the love and power effects on the index screen while this screen is open, and
    /// hands the prize tip to this transform. BackBtnClick turns those effects back on.
    /// </summary>
    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        gameObject.SetActive(true);
        loveUnlockTip.Hide();
        HideUnlockTip();
        lineList.content.localPosition = lineListPos;
        MoveCurrentEvent();
        CheckEventState();
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void HideAllEffect()
    {
        loveBtnEffect.SetActive(false);
    }
    /// <summary>
    /// Scrolls so the current event's item is centred. Its x is subtracted, then half the viewport
    /// width is added and half the item width taken away. Example: item at x 420, width 200,
    /// viewport 1280 gives start − 420 + 640 − 100 = start + 120. The merged last item matches
    /// through IsLastEvent. If no item matches, the item width stays 0 and the content only shifts
    /// by half the viewport width.
    /// </summary>
    private void MoveCurrentEvent()
    {
        lineList.content.localPosition = lineListPos;
        Vector3 _listPos = lineList.content.localPosition;
        int _eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
        float _itemWidth = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].GetEventID() == _eventID)
            {
                _itemWidth = itemList[i].GetWidth();
                _listPos.x -= (itemList[i].transform.localPosition.x);
            }
            else if (itemList[i].IsLast() && itemList[i].IsLastEvent(_eventID))
            {
                _itemWidth = itemList[i].GetWidth();
                _listPos.x -= (itemList[i].transform.localPosition.x);
            }
        }
        _listPos.x += lineList.GetComponent<RectTransform>().rect.width / 2;
        _listPos.x -= (_itemWidth / 2);
        lineList.content.localPosition = _listPos;
    }
    /// <summary>
    /// The love button glows only when there is a current event (ID not 0) and its state is 0 or 1.
    /// These are the same conditions LoveBtnClick uses to allow a run.
    /// </summary>
    public void CheckEventState()
    {
        int _eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
        int _eventState = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventState();
        if (_eventID != 0 && (_eventState == 0 || _eventState == 1))
        {
            loveBtnEffect.SetActive(true);
        }
        else
        {
            loveBtnEffect.SetActive(false);
        }
    }
    /// <summary>
    /// Refreshes every item. During a guide the glow is forced off instead of following the event
    /// state.
    /// </summary>
    public void UpdateUi()
    {
        myInfo.UpdateUi();
        girlInfo.UpdateUi();
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
        if (MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())
        {
            loveBtnEffect.SetActive(false);
        }
        else
        {
            CheckEventState();
        }
    }
    /// <summary>
    /// Refreshes only the item for this event ID, or the merged last item if the ID is one of its
    /// events.
    /// </summary>
    public void UpdateUi(int _ID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].GetEventID() == _ID)
            {
                itemList[i].UpdateUi();
            }
            else if (itemList[i].IsLast() && itemList[i].IsLastEvent(_ID))
            {
                itemList[i].UpdateUi();
            }
        }
        if (MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())
        {
            loveBtnEffect.SetActive(false);
        }
        else
        {
            CheckEventState();
        }
    }
    /// <summary>
    /// Show comes before SetData; a null entry shows nothing.
    /// </summary>
    public void ShowUnlockTip(YKQStroyLine _data)
    {
        if (_data != null)
        {
            unlockTip.Show();
            unlockTip.SetData(_data);
        }
    }
    public void HideUnlockTip()
    {
        unlockTip.Hide();
    }
    public void SettlementFinish()
    {
        CheckEventState();
    }
    /// <summary>
    /// Reverses what Show did. It closes its own tips, restarts the index background video, hides
    /// the screen, then asks the live panel, the guide and the index effects to re-check
    /// themselves.
    /// </summary>
    public void BackBtnClick()
    {
        myInfo.CloseRefreshTimeTip();
        unlockTip.Hide();
        loveUnlockTip.Hide();
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        CheckEventState();
        Hide();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }
    /// <summary>
    /// An isEnd value of −2 on the role blocks the button with a tip. Otherwise it runs the current
    /// event with the same ID/state test as CheckEventState, or shows the love unlock tip with
    /// language text 1.
    /// </summary>
    private void LoveBtnClick()
    {
        if (MyGirl.sceneMgr.ykq.data.role.isEnd == -2)
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.StroyLine(5), true);
            return;
        }
        int _eventID = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID();
        int _eventState = MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventState();
        if (_eventID != 0 && (_eventState == 0 || _eventState == 1))
        {
            HideUnlockTip();
            loveBtnEffect.SetActive(false);
            MyGirl.sound.PlayBtnSound();
            MyGirl.commandMgr.ykq.StroyRun(MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID());
        }
        else
        {
            loveUnlockTip.Show();
            loveUnlockTip.SetData(MyGirl.language.ykq.StroyLine(1));
        }
    }
    /// <summary>
    /// Result −4 or −6 shows a tip whose OK button opens the power purchase panel. Every other code
    /// is passed to the error tip, which shows it on its own.
    /// </summary>
    public void LoveRunFail(int _result)
    {
        CheckEventState();
        if (_result == -4 || _result == -6)
        {
            string _str = MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventRunFail(_result, false);
            _str += "，" + MyGirl.language.General(34);
            MyGirl.sceneMgr.tip.OpenTip1(_str, false);
            MyGirl.sceneMgr.tip.okBtnClickFun = RunFailTipOkBtnClick;
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventRunFail(_result, true);
        }
    }
    private void RunFailTipOkBtnClick()
    {
        myInfo.buyPowerTip.Open();
    }

    /// <summary>
    /// Walks the config list once and starts a new column whenever index changes from the previous
    /// entry. Each finished column moves x by item width plus the 120 gap, and the final column is
    /// drawn with the merged-item layout. Example with width 200 and indexes 1,1,2,3,3: columns sit
    /// at x 20, 340 and 660 (the last holding both index-3 entries). The list width is 20 + 320 +
    /// 320 + 200 + 20 = 880.
    /// </summary>
    private void CreateLine()
    {
        List<YKQStroyLine> _dataList = MyGirl.configMgr.ykq.GetStroyLineList();
        if (_dataList != null && _dataList.Count > 0 && MyGirl.sceneMgr.ykq.resources.stroyLineItem != null)
        {
            float _itemX = 20;//图片的X坐标
            float _listX = _itemX;//列表的宽度
            float _itemSpace = 120f;//间距
            float _startItemX = _itemX;//起始坐标
            float _itemWidth = MyGirl.sceneMgr.ykq.resources.stroyLineItem.GetComponent<YKQUiStroyLineItem>().GetWidth();
            float _itemHeight = MyGirl.sceneMgr.ykq.resources.stroyLineItem.GetComponent<YKQUiStroyLineItem>().GetHeight();
            int _index = -1;
            List<YKQStroyLine> _colList = new List<YKQStroyLine>();
            for (int i = 0; i < _dataList.Count; i++)
            {
                // This branch runs only for the first entry, because the column list is never
                // empty after that.
                if (_dataList[i].index != _index && _colList.Count == 0)
                {
                    _index = _dataList[i].index;
                    _colList.Add(_dataList[i]);
                }
                else if (_dataList[i].index == _index && _colList.Count > 0)
                {
                    _colList.Add(_dataList[i]);
                }
                else if (_dataList[i].index != _index && _colList.Count > 0)
                {
                    CreateLineCol(_colList, _itemX, _itemHeight, false);
                    _itemX += _itemWidth + _itemSpace;
                    _listX += _itemWidth + _itemSpace;
                    _index = _dataList[i].index;
                    _colList.Clear();
                    _colList.Add(_dataList[i]);
                }
                // The last entry always closes the list, whichever branch added it. A list of one
                // entry becomes a single merged last column.
                if (i == _dataList.Count - 1)
                {
                    CreateLineCol(_colList, _itemX, _itemHeight, true);
                    _itemX += _itemWidth;
                    // The starting margin is added again on the right so both ends have the same
                    // padding.
                    _listX += _itemWidth + _startItemX;
                }
            }
            // Content is only widened, never shrunk below its designed width.
            if (_listX > lineList.content.rect.width)
            {
                lineList.content.sizeDelta = new Vector2(_listX, lineListHeight);
            }
        }
    }
    /// <summary>
    /// Centres the column on the line at minus half the content height. Each item's y is its top
    /// edge, so the first item starts above that line. Example with height 100 and gap 80: three
    /// items start at +230 (centres +180, 0, −180), and two start at +140 (centres +90, −90). A
    /// lone entry of stroyType 2 takes the upper slot of a pair. The last column holds one centred
    /// item.
    /// </summary>
    private void CreateLineCol(List<YKQStroyLine> _colList, float _itemX, float _itemHeight, bool _isLastCol)
    {
        if (_colList != null && _colList.Count > 0 && MyGirl.sceneMgr.ykq.resources.stroyLineItem != null)
        {
            float _itemSpaceY = 80;//纵向间距
            float _itemY = -lineList.content.rect.height / 2;
            if (_isLastCol)
            {
                _itemY += (_itemHeight / 2);
            }
            else if (_colList.Count == 1 && _colList[0].stroyType == 2)
            {
                _itemY += (_itemSpaceY / 2);
                _itemY += _itemHeight;
            }
            else if (_colList.Count % 2 == 0)//偶数
            {
                _itemY += (_itemSpaceY / 2);
                _itemY += _itemHeight * (_colList.Count / 2);
                _itemY += _itemSpaceY * ((_colList.Count / 2) - 1);
            }
            else //奇数
            {
                _itemY += (_itemHeight / 2);
                _itemY += (_itemHeight + _itemSpaceY) * ((_colList.Count - 1) / 2);
            }
            // The merged last item takes the first entry's icon and day. It collects every entry's
            // ID and all their previous IDs, and SetLastData removes duplicate previous IDs.
            if (_isLastCol)
            {
                List<int> _lastIDList = new List<int>();
                List<int> _previousIDList = new List<int>();
                string _icon = null;
                int _day = -1;
                for (int i = 0; i < _colList.Count; i++)
                {
                    if (_icon == null)
                    {
                        _icon = _colList[i].icon;
                    }
                    if (_day == -1)
                    {
                        _day = _colList[i].day;
                    }
                    _lastIDList.Add(_colList[i].ID);
                    List<int> _tmpPreviousIDList = MyGirl.utilString.CutStringToInt(_colList[i].previousID, ',');
                    if (_tmpPreviousIDList != null)
                    {
                        _previousIDList.AddRange(_tmpPreviousIDList);
                    }
                }
                GameObject _itemObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.stroyLineItem, lineList.content);
                _itemObj.transform.localScale = Vector3.one;
                _itemObj.transform.localPosition = new Vector3(_itemX, _itemY, 0);
                _itemY += (-_itemHeight - _itemSpaceY);
                YKQUiStroyLineItem _itemScript = _itemObj.GetComponent<YKQUiStroyLineItem>();
                _itemScript.Init();
                _itemScript.SetLastData(_lastIDList, _previousIDList, _icon, _day);
                itemList.Add(_itemScript);
                CreateItemLink(_itemScript);
            }
            else
            {
                for (int i = 0; i < _colList.Count; i++)
                {
                    GameObject _itemObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.stroyLineItem, lineList.content);
                    _itemObj.transform.localScale = Vector3.one;
                    _itemObj.transform.localPosition = new Vector3(_itemX, _itemY, 0);
                    _itemY += (-_itemHeight - _itemSpaceY);
                    YKQUiStroyLineItem _itemScript = _itemObj.GetComponent<YKQUiStroyLineItem>();
                    _itemScript.Init();
                    _itemScript.SetData(_colList[i]);
                    itemList.Add(_itemScript);
                    CreateItemLink(_itemScript);
                }
            }
        }
    }
    /// <summary>
    /// Links an item to each earlier item named in its previous IDs. Only items already in itemList
    /// can be found, so links always point back to earlier columns. Every piece is registered under
    /// the previous ID so it can be restyled when that link unlocks.
    /// </summary>
    private void CreateItemLink(YKQUiStroyLineItem _item)
    {
        if (_item != null && lineObj1 != null && lineObj2 != null)
        {
            List<int> _previousIDList = _item.GetPreviousIDList();
            if (_previousIDList != null && _previousIDList.Count > 0)
            {
                for (int i = 0; i < _previousIDList.Count; i++)
                {
                    YKQUiStroyLineItem _previousItem = GetStroyLineItem(_previousIDList[i]);
                    if (_previousItem != null)
                    {
                        Vector3 _previousItemPos = _previousItem.transform.localPosition;
                        Vector3 _selfItemPos = _item.transform.localPosition;
                        float _previousItemWidth = _previousItem.GetWidth();
                        float _previousItemHeight = _previousItem.GetHeight();
                        float _linkX = 10;
                        // Same row: one horizontal piece at the items' middle height, 10 units
                        // clear of each edge. Example: previous at x 20, width 200, this item at
                        // 340 gives a piece at 230 with width 340 − 240 = 100.
                        if (_previousItemPos.y == _selfItemPos.y)
                        {
                            GameObject _lineObj = GameObject.Instantiate(lineObj1, lineList.content);
                            _lineObj.transform.localScale = Vector3.one;
                            Image _img = _lineObj.GetComponent<Image>();
                            _img.transform.localPosition = new Vector3(_previousItemPos.x + _previousItemWidth + _linkX, _previousItemPos.y - (_previousItemHeight / 2), 0);
                            _img.rectTransform.sizeDelta = new Vector2(_selfItemPos.x - (_previousItemPos.x + _previousItemWidth + (_linkX * 2)), _img.rectTransform.rect.height);
                            _item.AddLineImg(_previousIDList[i], _img);
                        }
                        else
                        {
                            // Different rows: the horizontal piece runs along the columns' centre
                            // line. Vertical pieces then join each item's middle to it, each
                            // placed at the higher point with height equal to the gap. No vertical
                            // piece is made when a middle lies exactly on the line.
                            float _listTopY = -lineList.content.rect.height / 2;
                            GameObject _lineObj = GameObject.Instantiate(lineObj1, lineList.content);
                            _lineObj.transform.localScale = Vector3.one;
                            Image _img = _lineObj.GetComponent<Image>();
                            _img.transform.localPosition = new Vector3(_previousItemPos.x + _previousItemWidth + _linkX, _listTopY, 0);
                            _img.rectTransform.sizeDelta = new Vector2(_selfItemPos.x - (_previousItemPos.x + _previousItemWidth + (_linkX * 2)), _img.rectTransform.rect.height);
                            _item.AddLineImg(_previousIDList[i], _img);
                            Vector3 _tmpImgPos = _img.transform.localPosition;
                            float _tmpImgWidth = _img.rectTransform.rect.width;
                            //线从一排故事A点连接到另一排故事的B点
                            if (_previousItemPos.y - (_previousItemHeight / 2) > _listTopY)
                            {
                                //上往下连线
                                GameObject _linkObj = GameObject.Instantiate(lineObj2, lineList.content);
                                _linkObj.transform.localScale = Vector3.one;
                                _img = _linkObj.GetComponent<Image>();
                                _img.transform.localPosition = new Vector3(_tmpImgPos.x, _previousItemPos.y - (_previousItemHeight / 2), 0);
                                _img.rectTransform.sizeDelta = new Vector2(_img.rectTransform.rect.width, Mathf.Abs(_previousItemPos.y - (_previousItemHeight / 2) - _listTopY));
                                _item.AddLineImg(_previousIDList[i], _img);
                            }
                            else if (_previousItemPos.y - (_previousItemHeight / 2) < _listTopY)
                            {
                                //下往上连线
                                GameObject _linkObj = GameObject.Instantiate(lineObj2, lineList.content);
                                _linkObj.transform.localScale = Vector3.one;
                                _img = _linkObj.GetComponent<Image>();
                                _img.transform.localPosition = new Vector3(_tmpImgPos.x, _tmpImgPos.y, 0);
                                _img.rectTransform.sizeDelta = new Vector2(_img.rectTransform.rect.width, Mathf.Abs(_listTopY - (_previousItemPos.y - (_previousItemHeight / 2))));
                                _item.AddLineImg(_previousIDList[i], _img);
                            }
                            if (_selfItemPos.y - (_previousItemHeight / 2) > _listTopY)
                            {
                                //上往下连线
                                GameObject _linkObj = GameObject.Instantiate(lineObj2, lineList.content);
                                _linkObj.transform.localScale = Vector3.one;
                                _img = _linkObj.GetComponent<Image>();
                                _img.transform.localPosition = new Vector3(_tmpImgPos.x + _tmpImgWidth, _selfItemPos.y - (_previousItemHeight / 2), 0);
                                _img.rectTransform.sizeDelta = new Vector2(_img.rectTransform.rect.width, Mathf.Abs(_selfItemPos.y - (_previousItemHeight / 2) - _listTopY));
                                _item.AddLineImg(_previousIDList[i], _img);
                            }
                            else if (_selfItemPos.y - (_previousItemHeight / 2) < _listTopY)
                            {
                                //下往上连线
                                GameObject _linkObj = GameObject.Instantiate(lineObj2, lineList.content);
                                _linkObj.transform.localScale = Vector3.one;
                                _img = _linkObj.GetComponent<Image>();
                                _img.transform.localPosition = new Vector3(_tmpImgPos.x + _tmpImgWidth, _tmpImgPos.y, 0);
                                _img.rectTransform.sizeDelta = new Vector2(_img.rectTransform.rect.width, Mathf.Abs(_listTopY - (_selfItemPos.y - (_previousItemHeight / 2))));
                                _item.AddLineImg(_previousIDList[i], _img);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Linear search by event ID. The merged last item keeps event ID 0, so it is not found here
    /// for its own events.
    /// </summary>
    public YKQUiStroyLineItem GetStroyLineItem(int _ID)
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].GetEventID() == _ID)
                {
                    return itemList[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// First locked item in creation order, or null if every item is unlocked.
    /// </summary>
    public YKQUiStroyLineItem GetStroyLineFirstLockItem()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].IsLock())
                {
                    return itemList[i];
                }
            }
        }
        return null;
    }
}
