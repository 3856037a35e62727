/*
 * Displays one event card in the list: name, duration, remaining count, icon, and as many
 * stat-change slots as the prefab provides. SetData stores the data object and reads everything
 * else from the event config. A click reports this item to the page's list, which handles
 * selection and calls Select or UnSelect. UpdateData re-reads the count from the scene's event
 * list so the card stays in step with the data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEventPageListItem : MonoBehaviour
{
    public RectTransform rectTransform;
    public RawImage itemImg;
    public Text nameText;
    public Text timeText;
    public Text countText;
    public List<Image> descImgList;
    public List<Text> descTextList;
    public Image selectImg;
    public Button btn;
    /// <summary>
    /// Set by SetData and returned by GetData; UpdateData overwrites its count, so SetData must run
    /// first.
    /// </summary>
    private YKQDataEventListData eventData;

    /// <summary>
    /// All description slots start hidden, since ShowDesc turns on only the slots it fills.
    /// </summary>
    public void Init()
    {
        nameText.text = "";
        timeText.text = "";
        countText.text = "";
        if (descImgList != null)
        {
            for (int i = 0; i < descImgList.Count; i++)
            {
                descImgList[i].gameObject.SetActive(false);
            }
        }
        if (descTextList != null)
        {
            for (int i = 0; i < descTextList.Count; i++)
            {
                descTextList[i].text = "";
            }
        }
        selectImg.gameObject.SetActive(false);
        btn.onClick.AddListener(Click);
    }

    public void UpdateUi()
    {
    }

    public void Select()
    {
        selectImg.gameObject.SetActive(true);
    }

    public void UnSelect()
    {
        selectImg.gameObject.SetActive(false);
    }

    private void Click()
    {
        MyGirl.sceneMgr.ykq.ui.calendar.eventPage.list.EventItemSelect(this);
    }

    /// <summary>
    /// If the config has no entry for the ID, the data is still stored but the texts stay as Init
    /// left them.
    /// </summary>
    public void SetData(YKQDataEventListData _data)
    {
        eventData = _data;
        ConfigDefYKQ.YKQAffairInfo _info = MyGirl.configMgr.ykq.GetEventInfo(_data.ID);
        if (_info != null)
        {
            nameText.text = _info.tile;
            // Duration is the config time followed by entry 26 of the language table's General
            // strings.
            timeText.text = _info.time.ToString() + MyGirl.language.General(26, null);
            countText.text = "x " + _data.count.ToString();
            // Slots are filled only when both lists exist, since ShowDesc indexes them in
            // parallel.
            if (descImgList != null && descTextList != null)
            {
                ShowDesc(_info);
            }
            itemImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_info.icon);
        }
    }

    public YKQDataEventListData GetData()
    {
        return eventData;
    }

    public void UpdateData()
    {
        // Looks the event up by ID again; if it is not found, the stored count and the text are
        // left as they were.
        YKQDataEventListData _data = MyGirl.sceneMgr.ykq.data.eventList.GetEvent(eventData.ID);
        if (_data != null)
        {
            eventData.count = _data.count;
            countText.text = "x " + _data.count.ToString();
        }
    }

    /// <summary>
    /// Fills slots from index 0 in a fixed stat order, skips stats whose change is zero, and stops
    /// once either list runs out. Example: with addmoney 0, addheart 5 and addfavor 10, slot 0
    /// shows the addheart icon with 5 and slot 1 the addfavor icon with 10.
    /// </summary>
    private void ShowDesc(ConfigDefYKQ.YKQAffairInfo _info)
    {
        int _index = 0;
        if (_info.addmoney != 0 && _index < descImgList.Count && _index < descTextList.Count)
        {
            descImgList[_index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
            descImgList[_index].SetNativeSize();
            descImgList[_index].gameObject.SetActive(true);
            descTextList[_index].text = _info.addmoney.ToString();
            _index++;
        }
        if (_info.addheart != 0 && _index < descImgList.Count && _index < descTextList.Count)
        {
            descImgList[_index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
            descImgList[_index].SetNativeSize();
            descImgList[_index].gameObject.SetActive(true);
            descTextList[_index].text = _info.addheart.ToString();
            _index++;
        }
        if (_info.addhealth != 0 && _index < descImgList.Count && _index < descTextList.Count)
        {
            descImgList[_index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
            descImgList[_index].SetNativeSize();
            descImgList[_index].gameObject.SetActive(true);
            descTextList[_index].text = _info.addhealth.ToString();
            _index++;
        }
        if (_info.addfavor != 0 && _index < descImgList.Count && _index < descTextList.Count)
        {
            descImgList[_index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
            descImgList[_index].SetNativeSize();
            descImgList[_index].gameObject.SetActive(true);
            descTextList[_index].text = _info.addfavor.ToString();
            _index++;
        }
        if (_info.addtalent != 0 && _index < descImgList.Count && _index < descTextList.Count)
        {
            descImgList[_index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
            descImgList[_index].SetNativeSize();
            descImgList[_index].gameObject.SetActive(true);
            descTextList[_index].text = _info.addtalent.ToString();
            _index++;
        }
        if (_info.addtheart != 0 && _index < descImgList.Count && _index < descTextList.Count)
        {
            descImgList[_index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
            descImgList[_index].SetNativeSize();
            descImgList[_index].gameObject.SetActive(true);
            descTextList[_index].text = _info.addtheart.ToString();
            _index++;
        }
        if (_info.addcharm != 0 && _index < descImgList.Count && _index < descTextList.Count)
        {
            descImgList[_index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
            descImgList[_index].SetNativeSize();
            descImgList[_index].gameObject.SetActive(true);
            descTextList[_index].text = _info.addcharm.ToString();
            _index++;
        }
        if (_info.addhot != 0 && _index < descImgList.Count && _index < descTextList.Count)
        {
            descImgList[_index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
            descImgList[_index].SetNativeSize();
            descImgList[_index].gameObject.SetActive(true);
            descTextList[_index].text = _info.addhot.ToString();
            _index++;
        }
    }
}
