/*
 * Chapter cast-selection panel. It keeps an ordered list of up to three chosen character IDs for
 * one chapter node, shows them in fixed slots, and submits them to the command manager once
 * exactly three are chosen. Choices come from two places: the separate character picker page,
 * which this panel opens while hiding itself, and a quick-select that fills the list
 * automatically. SelectCharacter is the single entry point that toggles an ID and then refreshes
 * both this panel and the picker. Open and Close both wipe the selection and node, so callers must
 * call SetData after Open, while hiding through SetActive keeps them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiChapterSelect : MonoBehaviour
{
    public Text titleText;
    public Button closeBtn;
    public Button okBtn;
    public Button quickBtn;
    public List<Button> addBtnList;
    public List<Image> labelList;
    public List<YJUiChapterSelectItem> selectItemList;

    /// <summary>
    /// Chosen IDs in the order they were picked. UpdateUi fills the slots in this order, and other
    /// panels read this same list through GetSelectCharacterIDList.
    /// </summary>
    private List<int> selectCharacterIDList = new List<int>();
    private const int SELECT_CHARACTER_MAX = 3;
    /// <summary>
    /// Chapter node set by SetData and sent along with the selection; Clear resets it to 0.
    /// </summary>
    private int nodeID;
    
    /// <summary>
    /// Wires the buttons and slot cards, then hides the panel through Close, which also clears any
    /// selection state.
    /// </summary>
    public void Init()
    {
        titleText.text = "演员属性";
        closeBtn.onClick.AddListener(CloseBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);
        quickBtn.onClick.AddListener(QuickBtnClick);

        if (addBtnList != null)
        {
            for(int i = 0; i < addBtnList.Count; i++)
            {
                addBtnList[i].onClick.AddListener(AddBtnClick);
            }
        }
        
        if(selectItemList != null)
        {
            for(int i = 0; i < selectItemList.Count; i++)
            {
                selectItemList[i].Init();
                // Replaces the click handler that the item's own Init gave its card, so clicking a
                // filled slot opens the picker instead of toggling that character.
                selectItemList[i].card.clickFun = SelectItemClick;
                selectItemList[i].Close();
            }
        }

        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    public void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Submits only when the count is exactly three. With fewer it shows a tip and keeps the
        // selection; SelectCharacter never lets the count pass three.
        if (selectCharacterIDList != null && selectCharacterIDList.Count == SELECT_CHARACTER_MAX)
        {
            MyGirl.commandMgr.yj.ChapterFinish(nodeID, selectCharacterIDList);
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("选择卡牌数量不足", true, true);
        }
    }

    /// <summary>
    /// Per-character snapshot used by quick-select: ID, configured quality and the player's current
    /// level.
    /// </summary>
    private struct QuiclSelectCharacterData
    {
        public int ID;
        public int quality;
        public int level;
    }

    /// <summary>
    /// Auto-fills the selection from unlocked characters that have a config entry and are not the
    /// heroine. With three or fewer candidates all of them are taken. With more, quality buckets 1
    /// to 4 are drained in that order, each sorted by level from highest to lowest, until three are
    /// chosen.
    /// </summary>
    private void QuickBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        List<YJDataCharacterItem> characterList = MyGirl.sceneMgr.yj.data.character.GetCharacterList();
        // A null or empty character list does nothing at all, not even the tip at the end.
        if (characterList != null && characterList.Count > 0)
        {
            List<QuiclSelectCharacterData> qualityList = new List<QuiclSelectCharacterData>();
            List<QuiclSelectCharacterData> quality1List = new List<QuiclSelectCharacterData>();
            List<QuiclSelectCharacterData> quality2List = new List<QuiclSelectCharacterData>();
            List<QuiclSelectCharacterData> quality3List = new List<QuiclSelectCharacterData>();
            List<QuiclSelectCharacterData> quality4List = new List<QuiclSelectCharacterData>();

            for (int i = 0; i < characterList.Count; i++)
            {
                if (characterList[i].isUnlock == 1 && characterList[i].ID != MyGirl.configMgr.yj.GetBase().heroineID)
                {
                    ConfigDefYJ.YJCharacter c = MyGirl.configMgr.yj.GetCharacter(characterList[i].ID);
                    if (c != null)
                    {
                        QuiclSelectCharacterData data = new QuiclSelectCharacterData();
                        data.ID = characterList[i].ID;
                        data.quality = c.quality;
                        data.level = characterList[i].level;

                        qualityList.Add(data);

                        if (data.quality == 1)
                        {
                            quality1List.Add(data);
                        }
                        else if (data.quality == 2)
                        {
                            quality2List.Add(data);
                        }
                        else if (data.quality == 3)
                        {
                            quality3List.Add(data);
                        }
                        else if(data.quality == 4)
                        {
                            quality4List.Add(data);
                        }
                    }
                }
            }

            // Example: candidates A with quality 3 and B with quality 1 are both selected, B first
            // after the ascending quality sort.
            if (qualityList.Count > 0 && qualityList.Count <= SELECT_CHARACTER_MAX)
            {
                // Cleared first because SelectCharacter removes an ID that is already present, so
                // adding onto the old list would deselect existing picks.
                selectCharacterIDList.Clear();
                
                qualityList.Sort((_c1, _c2) => { return _c1.quality.CompareTo(_c2.quality); });
                for (int i = 0; i < qualityList.Count; i++)
                {
                    // false suppresses the per-character select sound during bulk filling.
                    SelectCharacter(qualityList[i].ID, false);
                }
            }
            else if (qualityList.Count > 0 && qualityList.Count > SELECT_CHARACTER_MAX)
            {
                // Cleared for the same toggle reason as in the branch above.
                selectCharacterIDList.Clear();

                int curSlectCharacterCount = 0;
                if (quality1List.Count > 0 && curSlectCharacterCount < SELECT_CHARACTER_MAX)
                {
                    quality1List.Sort((_c1, _c2) => { return _c2.level.CompareTo(_c1.level); });
                    for (int i = 0; i < quality1List.Count; i++)
                    {
                        SelectCharacter(quality1List[i].ID, false);
                        curSlectCharacterCount++;
                        if (curSlectCharacterCount == SELECT_CHARACTER_MAX)
                        {
                            break;
                        }
                    }
                }

                if (quality2List.Count > 0 && curSlectCharacterCount < SELECT_CHARACTER_MAX)
                {
                    quality2List.Sort((_c1, _c2) => { return _c2.level.CompareTo(_c1.level); });
                    for (int i = 0; i < quality2List.Count; i++)
                    {
                        SelectCharacter(quality2List[i].ID, false);
                        curSlectCharacterCount++;
                        if (curSlectCharacterCount == SELECT_CHARACTER_MAX)
                        {
                            break;
                        }
                    }
                }

                if (quality3List.Count > 0 && curSlectCharacterCount < SELECT_CHARACTER_MAX)
                {
                    quality3List.Sort((_c1, _c2) => { return _c2.level.CompareTo(_c1.level); });
                    for (int i = 0; i < quality3List.Count; i++)
                    {
                        SelectCharacter(quality3List[i].ID, false);
                        curSlectCharacterCount++;
                        if (curSlectCharacterCount == SELECT_CHARACTER_MAX)
                        {
                            break;
                        }
                    }
                }

                if (quality4List.Count > 0 && curSlectCharacterCount < SELECT_CHARACTER_MAX)
                {
                    quality4List.Sort((_c1, _c2) => { return _c2.level.CompareTo(_c1.level); });
                    for (int i = 0; i < quality4List.Count; i++)
                    {
                        SelectCharacter(quality4List[i].ID, false);
                        curSlectCharacterCount++;
                        if (curSlectCharacterCount == SELECT_CHARACTER_MAX)
                        {
                            break;
                        }
                    }
                }
            }
            else
            {
                // Reached only when the list had entries but none passed the unlock, heroine and
                // config checks.
                MyGirl.sceneMgr.yj.ui.tip.Open1("你的公司旗下还有没有艺人，先去招聘一些", true, true);
            }
        }
    }

    /// <summary>
    /// Hides with SetActive instead of Close, so the current selection and node survive while the
    /// picker is shown; the picker's close button reactivates this object.
    /// </summary>
    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.Open();

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Behaves the same as the add buttons; the clicked card itself is not used.
    /// </summary>
    private void SelectItemClick(YJUiCard _card)
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.Open();

        gameObject.SetActive(false);
    }

    public void Run(float _time)
    {
        
    }

    /// <summary>
    /// Hides all labels and slots and empties the selection and node; both Open and Close call it.
    /// </summary>
    public void Clear()
    {
        if (labelList != null)
        {
            for (int i = 0; i < labelList.Count; i++)
            {
                labelList[i].gameObject.SetActive(false);
            }
        }

        if (selectItemList != null)
        {
            for (int i = 0; i < selectItemList.Count; i++)
            {
                selectItemList[i].Close();
            }
        }
        
        selectCharacterIDList.Clear();
        nodeID = 0;
    }

    /// <summary>
    /// Fills slots front to back. With two selected IDs and three slots, slots 0 and 1 show those
    /// characters without select buttons and slot 2 is closed. Selected IDs beyond the slot count
    /// are not shown.
    /// </summary>
    public void UpdateUi()
    {
        if(selectItemList != null)
        {
            int selectCount = 0;
            for (int i = 0; i < selectItemList.Count; i++)
            {
                if (selectCount < selectCharacterIDList.Count)
                {
                    selectItemList[i].Open();
                    selectItemList[i].SetData(selectCharacterIDList[selectCount], false);
                    selectCount++;
                }
                else
                {
                    selectItemList[i].Close();
                }
            }
        }
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Stores the node and shows its chapter's labels. Label types with no config entry are skipped
    /// without using a slot, so types [a, unknown, b] with two label images show a and b in images
    /// 0 and 1. Images past the filled count keep their old state, so this relies on a preceding
    /// Clear through Open.
    /// </summary>
    public void SetData(int _nodeID)
    {
        nodeID = _nodeID;

        ConfigDefYJ.YJChapter c = MyGirl.configMgr.yj.GetChapter(_nodeID);
        if (c != null)
        {
            if (labelList != null)
            {
                int labelCount = 0;
                for (int i = 0; i < c.labelTypeList.Count; i++)
                {
                    ConfigDefYJ.YJLabel label = MyGirl.configMgr.yj.GetLabelByType(c.labelTypeList[i]);
                    if (label != null && labelCount < labelList.Count)
                    {
                        labelList[labelCount].gameObject.SetActive(true);
                        labelList[labelCount].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(label.icon);

                        labelCount++;
                    }
                }
            }
        }
        else
        {
            if (labelList != null)
            {
                for (int i = 0; i < labelList.Count; i++)
                {
                    labelList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the ID. An ID already present is removed; a new one is appended if fewer than three
    /// are selected; otherwise a tip is shown and nothing changes. After any change both the picker
    /// list and these slots are redrawn.
    /// </summary>
    public void SelectCharacter(int _characterID, bool _isPlaySelectSound = true)
    {
        for(int i = 0; i < selectCharacterIDList.Count; i++)
        {
            if(selectCharacterIDList[i] == _characterID)
            {
                selectCharacterIDList.RemoveAt(i);
                MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.UpdateUi();
                UpdateUi();
                // Returning here keeps a removal from falling through to the add branch.
                return;
            }
        }

        if(selectCharacterIDList.Count >= SELECT_CHARACTER_MAX)
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("出演人数已满", true, true);
            return;
        }

        selectCharacterIDList.Add(_characterID);
        MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.UpdateUi();
        UpdateUi();

        // The sound plays only on adding, never on removal.
        if (_isPlaySelectSound)
        {
            MyGirl.sceneMgr.yj.sound.PlayCharacterChapterSelectSound(_characterID);
        }
    }

    /// <summary>
    /// Reactivates the panel and resubmits the current selection and node. This works only while
    /// Clear has not run since the last choice; otherwise the too-few tip appears.
    /// </summary>
    public void Again()
    {
        gameObject.SetActive(true);

        OkBtnClick();
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers see later changes and any change they make
    /// affects this panel.
    /// </summary>
    public List<int> GetSelectCharacterIDList()
    {
        return selectCharacterIDList;
    }

    public int GetSelectCharacterMax()
    {
        return SELECT_CHARACTER_MAX;
    }

    /// <summary>
    /// Passes the result code on to the error tip panel unchanged.
    /// </summary>
    public void ChapterFinishFail(int _result)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.ChapterFinishFail(_result);
    }
}
