/*
 * One node on the story line, either a single event set by SetData or the merged final node
 * covering several events set by SetLastData. UpdateUi reads unlock and current-event state from
 * the story line data. Unlocking hides the lock visuals and swaps in the unlocked sprites for
 * links to predecessors that are also unlocked. Link images are attached from outside through
 * AddLineImg, grouped per predecessor ID in Line objects. Clicking a locked node asks the story
 * line screen for its unlock tip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYKQ;

public class YKQUiStroyLineItem : MonoBehaviour
{
    public Button itemBtn;
    public RawImage itemImg;
    public Image tipBg;
    public Text idText;
    public Text tipText;
    public Text dayText;
    public Image lockImg;
    public Image lockIcon;
    public Image selectImg;
    public Image dayImg;
    public Sprite unlockLineSprite1;
    public Sprite unlockLineSprite2;

    /// <summary>
    /// True after Init; only Unlock clears it, and nothing here locks the node again.
    /// </summary>
    private bool isLock;
    private int eventID;
    private int eventState;
    private bool isLast;
    /// <summary>
    /// Event IDs of a merged last node; stays empty for single-event nodes.
    /// </summary>
    private List<int> lastIDList = new List<int>();
    private List<int> previousIDList = new List<int>();
    /// <summary>
    /// One Line per predecessor event ID, each holding all image pieces of that link.
    /// </summary>
    private List<Line> lineList = new List<Line>();
    private List<Image> dayImgList = new List<Image>();

    /// <summary>
    /// Must run before SetData or SetLastData, because it sets the lock and the zero event ID those
    /// methods build on.
    /// </summary>
    public void Init()
    {
        itemBtn.onClick.AddListener(ItemClick);
        selectImg.gameObject.SetActive(false);
        idText.text = "";
        idText.gameObject.SetActive(false);
        tipText.text = "";
        dayText.text = "";
        dayText.gameObject.SetActive(false);
        isLock = true;
        isLast = false;
        eventID = 0;
        eventState = 0;
    }
    /// <summary>
    /// A merged node uses the first of its IDs that has a config entry. An unlocked node only
    /// closes any open unlock tip.
    /// </summary>
    public void ItemClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (isLock)
        {
            YKQStroyLine _data = null;
            if (!isLast)
            {
                _data = MyGirl.configMgr.ykq.GetStroyLine(eventID);
            }
            else
            {
                for (int i = 0; i < lastIDList.Count; i++)
                {
                    _data = MyGirl.configMgr.ykq.GetStroyLine(lastIDList[i]);
                    if (_data != null)
                    {
                        break;
                    }
                }
            }
            if (_data != null)
            {
                MyGirl.sceneMgr.ykq.ui.stroyLine.ShowUnlockTip(_data);
            }
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.HideUnlockTip();
        }
    }

    /// <summary>
    /// Runs again on every refresh. An already unlocked node calls Unlock again, which picks up
    /// links whose predecessors have been unlocked since. A merged node unlocks when any one of its
    /// events is unlocked and is marked selected when the current event is among them.
    /// </summary>
    public void UpdateUi()
    {
        if (!isLast)
        {
            if (MyGirl.sceneMgr.ykq.data.stroyLine.IsUnlock(eventID))
            {
                Unlock();
            }
            if (MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID() == eventID)
            {
                selectImg.gameObject.SetActive(true);
            }
            else
            {
                selectImg.gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < lastIDList.Count; i++)
            {
                if (MyGirl.sceneMgr.ykq.data.stroyLine.IsUnlock(lastIDList[i]))
                {
                    Unlock();
                    break;
                }
            }
            selectImg.gameObject.SetActive(false);
            for (int i = 0; i < lastIDList.Count; i++)
            {
                if (lastIDList[i] == MyGirl.sceneMgr.ykq.data.stroyLine.GetCurrentEventID())
                {
                    selectImg.gameObject.SetActive(true);
                    break;
                }
            }
        }
    }
    public void SetData(YKQStroyLine _data)
    {
        if (_data != null)
        {
            eventID = _data.ID;
            idText.text = eventID + "";
            // Replaces the whole predecessor list with the IDs parsed from the comma-separated
            // previousID field.
            previousIDList = MyGirl.utilString.CutStringToInt(_data.previousID, ',');
            if (!string.IsNullOrEmpty(_data.icon))
            {
                itemImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
            }
            if (!string.IsNullOrEmpty(_data.tip))
            {
                tipBg.gameObject.SetActive(true);
                tipText.text = _data.tip;
            }
            else
            {
                tipBg.gameObject.SetActive(false);
                tipText.text = "";
            }
            if (_data.day > 0)
            {
                // The day number plus a suffix character is drawn as image glyphs, one per
                // character.
                CreateDayImg(_data.day + "天");
            }
            else
            {
                dayText.text = "";
                dayImg.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Lists are appended to, not cleared, so this is meant to run once per node. Predecessor IDs
    /// are deduplicated: [3,4] then [4,5] gives [3,4,5]. Event IDs are added as given, and eventID
    /// itself stays 0.
    /// </summary>
    public void SetLastData(List<int> _lastIDList, List<int> _previousIDList, string _icon, int _day)
    {
        isLast = true;
        if (_lastIDList != null)
        {
            for (int i = 0; i < _lastIDList.Count; i++)
            {
                lastIDList.Add(_lastIDList[i]);
            }
        }
        if (_previousIDList != null)
        {
            for (int i = 0; i < _previousIDList.Count; i++)
            {
                bool _add = true;
                for (int j = 0; j < previousIDList.Count; j++)
                {
                    if (previousIDList[j] == _previousIDList[i])
                    {
                        _add = false;
                        break;
                    }
                }
                if (_add)
                {
                    previousIDList.Add(_previousIDList[i]);
                }
            }
        }
        if (!string.IsNullOrEmpty(_icon))
        {
            itemImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_icon);
        }
        else
        {
            itemImg.texture = null;
        }
        idText.text = "";
        tipBg.gameObject.SetActive(true);
        tipText.text = MyGirl.language.ykq.StroyLine(2);
        if (_day > 0)
        {
            CreateDayImg(_day + "天");
        }
        else
        {
            dayText.text = "";
            dayImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Removes the glyphs from any earlier call, then lays out new ones starting at dayImg's right
    /// edge, each at dayImg's scale. Each glyph moves the cursor by half its width before and after
    /// placing, so glyphs touch. Example: dayImg width 40 at x 0 starts at 20; a 16-wide glyph is
    /// centred at 28 and the next starts at 36. Without imgObj, the old glyphs are removed and none
    /// are drawn.
    /// </summary>
    private void CreateDayImg(string _str)
    {
        for (int i = 0; i < dayImgList.Count; i++)
        {
            GameObject.DestroyImmediate(dayImgList[i].gameObject);
        }
        dayImgList.Clear();
        if (MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            Vector3 _pos = dayImg.transform.localPosition;
            _pos.x += ((dayImg.rectTransform.rect.width * dayImg.transform.localScale.x) / 2);
            for (int i = 0; i < _str.Length; i++)
            {
                GameObject _imgObj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform);
                _imgObj.transform.localScale = Vector3.one;
                Image _img = _imgObj.GetComponent<Image>();
                _img.sprite = MyGirl.sceneMgr.ykq.resources.GetDayNumberSprite(_str.Substring(i, 1));
                _img.SetNativeSize();
                _img.transform.localScale = dayImg.transform.localScale;
                _pos.x += ((_img.rectTransform.rect.width * _img.transform.localScale.x) / 2);
                _img.transform.localPosition = _pos;
                _pos.x += ((_img.rectTransform.rect.width * _img.transform.localScale.x) / 2);
                dayImgList.Add(_img);
            }
        }
    }

    public void SetState(int _eventState)
    {
        eventState = _eventState;
    }

    /// <summary>
    /// A link is restyled only when its predecessor is also unlocked; the rest keep the locked look
    /// until a later UpdateUi.
    /// </summary>
    private void Unlock()
    {
        isLock = false;
        lockImg.gameObject.SetActive(false);
        lockIcon.gameObject.SetActive(false);
        if (previousIDList != null && previousIDList.Count > 0)
        {
            for (int i = 0; i < previousIDList.Count; i++)
            {
                if (MyGirl.sceneMgr.ykq.data.stroyLine.IsUnlock(previousIDList[i]))
                {
                    UnlockLine(previousIDList[i]);
                }
            }
        }
    }
    /// <summary>
    /// Only the first match is changed; AddLineImg keeps one Line per ID.
    /// </summary>
    private void UnlockLine(int _eventID)
    {
        if (lineList != null)
        {
            for(int i = 0; i < lineList.Count; i++)
            {
                if(lineList[i].GetEventID() == _eventID)
                {
                    lineList[i].ChangeSprite(unlockLineSprite1, unlockLineSprite2);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Adds the piece to the existing Line for this predecessor, or creates that Line.
    /// </summary>
    public void AddLineImg(int _eventID, Image _img)
    {
        for (int i = 0; i < lineList.Count; i++)
        {
            if(lineList[i].GetEventID() == _eventID)
            {
                lineList[i].Add(_img);
                return;
            }
        }
        Line _line = new Line();
        _line.Init(_eventID);
        _line.Add(_img);
        lineList.Add(_line);
    }

    public bool IsLock()
    {
        return isLock;
    }
    public int GetEventID()
    {
        return eventID;
    }
    public int GetEventState()
    {
        return eventState;
    }
    public bool IsLast()
    {
        return isLast;
    }
    public bool IsLastEvent(int _eventID)
    {
        if (lastIDList != null && lastIDList.Count > 0)
        {
            for (int i = 0; i <lastIDList.Count; i++)
            {
                if(lastIDList[i] == _eventID)
                {
                    return true;
                }
            }
        }
        return false;
    }
    public List<int> GetPreviousIDList()
    {
        return previousIDList;
    }
    /// <summary>
    /// Size comes from the icon image, which the story line layout uses as the item size.
    /// </summary>
    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }
    public float GetHeight()
    {
        return itemImg.rectTransform.rect.height;
    }
}
/// <summary>
/// All image pieces of one link, keyed by the predecessor's event ID.
/// </summary>
class Line
{
    private int eventID;
    private List<Image> lineList = new List<Image>();

    public void Init(int _eventID)
    {
        eventID = _eventID;
    }
    public void Add(Image _lineImg)
    {
        lineList.Add(_lineImg);
    }
    public int GetEventID()
    {
        return eventID;
    }
    /// <summary>
    /// A piece wider than tall is treated as horizontal: it gets sprite 1 and that sprite's
    /// thickness, keeping its length. Otherwise it gets sprite 2 and that sprite's width, keeping
    /// its height. Moving it to the last sibling draws it above the other children of its parent,
    /// so unlocked links show on top where links cross.
    /// </summary>
    public void ChangeSprite(Sprite _unlockLineSprite1, Sprite _unlockLineSprite2)
    {
        for (int i = 0; i < lineList.Count; i++)
        {
            if (lineList[i].rectTransform.rect.width > lineList[i].rectTransform.rect.height)
            {
                lineList[i].sprite = _unlockLineSprite1;
                lineList[i].rectTransform.sizeDelta = new Vector2(lineList[i].rectTransform.rect.width, _unlockLineSprite1.rect.height);
            }
            else
            {
                lineList[i].sprite = _unlockLineSprite2;
                lineList[i].rectTransform.sizeDelta = new Vector2(_unlockLineSprite2.rect.width, lineList[i].rectTransform.rect.height);
            }
            lineList[i].transform.SetAsLastSibling();
        }
    }
}
