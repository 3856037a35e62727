/*
 * Shows the result panel for a finished chapter node: hearts for the stars earned, one icon per
 * character with its experience gain, equipment rewards with counts, and a score row built from
 * sprite glyphs. Init wires the two buttons, initialises the child icons and equipment items, then
 * closes the panel. Open and Close both run Clear, which resets every slot, destroys the glyph
 * objects made by SetData and stops sound. SetData must therefore come after Open, or Open's Clear
 * wipes what it set. The close button also closes the selection page, while the again button
 * closes this panel and then calls Again on that page.
 */
using TalsaTo;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterFinish : MonoBehaviour
{
    /// <summary>
    /// Frame sprites are read through the global scene manager by
    /// YJUiChapterFinishCharacterIcon.SetData. Quality 1, 2 and 3 pick S, A and B, and any other
    /// quality picks C.
    /// </summary>
    public Sprite frameS;
    public Sprite frameA;
    public Sprite frameB;
    public Sprite frameC;

    public Sprite heartNormalSprite;
    public Sprite heartGetSprite;

    public Text prizeTitleText;

    public Button closeBtn;
    public Button againBtn;

    public GameObject scoreObj;

    /// <summary>
    /// There is one image per heart slot. SetData gives the first _star of them heartGetSprite, and
    /// Clear puts every one back to heartNormalSprite.
    /// </summary>
    public List<Image> heartImgList;
    public List<YJUiChapterFinishCharacterIcon> characterIconList;
    public List<YJUiEquipItem> equipItemList;
    public List<Text> equipItemTextList;

    /// <summary>
    /// GetScoreSprite finds glyphs here by the sprite asset name: one per digit character, "点" for
    /// a decimal point, the heading sprite and "!".
    /// </summary>
    public List<Sprite> scoreSpriteList;
    /// <summary>
    /// Holds the glyph Images created by SetData. Only Clear removes them, so each SetData adds to
    /// whatever is still listed.
    /// </summary>
    private List<Image> scoreImgList = new List<Image>();

    public void Init()
    {
        prizeTitleText.text = "奖励";
        closeBtn.onClick.AddListener(CloseBtnClick);
        againBtn.onClick.AddListener(AgainBtnClick);

        // Tilts the score container 15 degrees about Z once at Init; glyphs placed later inherit
        // the tilt.
        scoreObj.transform.localEulerAngles = new Vector3(0, 0, 15);
        if (characterIconList != null)
        {
            for (int i = 0; i < characterIconList.Count; i++)
            {
                characterIconList[i].Init();
            }
        }
        if (equipItemList != null)
        {
            for (int i = 0; i < equipItemList.Count; i++)
            {
                equipItemList[i].Init();
            }
        }
        // Close runs Clear and deactivates, so the panel starts hidden with every slot empty.
        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Close();
        Close();
    }

    private void AgainBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Closing first runs Clear, which stops sound and removes the glyphs, before the selection
        // page restarts the node.
        Close();
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Again();
    }

    public void Clear()
    {
        if (heartImgList != null)
        {
            for (int i = 0; i < heartImgList.Count; i++)
            {
                heartImgList[i].sprite = heartNormalSprite;
            }
        }

        if (characterIconList != null)
        {
            for (int i = 0; i < characterIconList.Count; i++)
            {
                characterIconList[i].Close();
            }
        }

        if (equipItemList != null)
        {
            for (int i = 0; i < equipItemList.Count; i++)
            {
                equipItemList[i].gameObject.SetActive(false);
            }
        }

        if (equipItemTextList != null)
        {
            for (int i = 0; i < equipItemTextList.Count; i++)
            {
                equipItemTextList[i].text = "";
            }
        }

        for (int i = 0; i < scoreImgList.Count; i++)
        {
            // DestroyImmediate removes the glyph objects at once instead of at the end of the
            // frame.
            DestroyImmediate(scoreImgList[i].gameObject);
        }
        scoreImgList.Clear();

        // Open and Close both go through Clear, so this runs every time the panel is shown or
        // hidden.
        MyGirl.sound.StopSound();
    }

    public void UpdateUi()
    {

    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Stars fill hearts from the left: with _star 2 and three hearts, slots 0 and 1 get
    /// heartGetSprite and slot 2 gets the normal one. Each character gets the chapter's exp, or 0
    /// when the node's chapter config is missing.
    /// </summary>
    public void SetData(int _nodeID, int _star, int _score, PlayerCharacterResult[] _character, ItemInfo[] _equipData, int _mainCharacter)
    {
        if (heartImgList != null)
        {
            for (int i = 0; i < heartImgList.Count; i++)
            {
                if (i < _star)
                {
                    heartImgList[i].sprite = heartGetSprite;
                }
                else
                {
                    heartImgList[i].sprite = heartNormalSprite;
                }
            }
        }
        if (_character != null && _character.Length > 0 && characterIconList != null)
        {
            ConfigDefYJ.YJChapter chapter = MyGirl.configMgr.yj.GetChapter(_nodeID);
            int index = 0;
            for (int i = 0; i < _character.Length; i++)
            {
                // index moves on only when the slot is usable, so after a null icon slot every
                // later character tests that same slot and is skipped. Characters beyond the icon
                // count are also dropped.
                if (index < characterIconList.Count && characterIconList[index] != null)
                {
                    characterIconList[index].Open();
                    if(chapter != null)
                    {
                        characterIconList[index].SetData(_character[i].persionid, chapter.exp);
                    }
                    else
                    {
                        characterIconList[index].SetData(_character[i].persionid, 0);
                    }
                    index++;
                }
            }
        }
        //分数
        if (MyGirl.sceneMgr.yj.resources.img != null && scoreObj != null)
        {
            // The score row is built only when the shared image template and scoreObj both exist.
            // A negative score adds a "-" character, which is looked up by that name like any
            // other glyph.
            string curScoreStr = _score.ToString();
            float tempX = 0;
            float width = 0;
            // Each glyph is a clone of the template, parented under scoreObj, reset to unit scale
            // and sized to its sprite. Its centre is placed at tempX plus half its width, so each
            // glyph's left edge touches the previous one's right edge.
            GameObject tempImgObj = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, scoreObj.transform);
            tempImgObj.transform.localScale = Vector3.one;
            Image tempImg = tempImgObj.GetComponent<Image>();
            tempImg.sprite = GetScoreSprite("本次得分");
            tempImg.SetNativeSize();
            tempImg.transform.localPosition = new Vector3(tempX + tempImg.rectTransform.rect.width / 2, 0, 0);
            tempX += tempImg.rectTransform.rect.width;
            width += tempImg.rectTransform.rect.width;
            scoreImgList.Add(tempImg);
            for (int i = 0; i < curScoreStr.Length; i++)
            {
                string curScoreName = curScoreStr.Substring(i, 1);
                if (curScoreName == ".")
                {
                    curScoreName = "点";
                }
                tempImgObj = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, scoreObj.transform);
                tempImgObj.transform.localScale = Vector3.one;
                tempImg = tempImgObj.GetComponent<Image>();
                tempImg.sprite = GetScoreSprite(curScoreName);
                tempImg.SetNativeSize();
                tempImg.transform.localPosition = new Vector3(tempX + tempImg.rectTransform.rect.width / 2, 0, 0);
                tempX += tempImg.rectTransform.rect.width;
                width += tempImg.rectTransform.rect.width;
                scoreImgList.Add(tempImg);
            }
            //追加感叹号
            tempImgObj = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, scoreObj.transform);
            // The closing "!" glyph is laid out the same way, so it counts toward the total width
            // used to centre the row.
            tempImgObj.transform.localScale = Vector3.one;
            tempImg = tempImgObj.GetComponent<Image>();
            tempImg.sprite = GetScoreSprite("!");
            tempImg.SetNativeSize();
            tempImg.transform.localPosition = new Vector3(tempX + tempImg.rectTransform.rect.width / 2, 0, 0);
            tempX += tempImg.rectTransform.rect.width;
            width += tempImg.rectTransform.rect.width;
            scoreImgList.Add(tempImg);
            // This centres the row on x = 0. Example: a heading 100 wide, digits "25" 20 each and
            // "!" 10 wide give a width of 150 and centres 50, 110, 130, 145; subtracting 75 gives
            // -25, 35, 55, 70.
            for (int i = 0; i < scoreImgList.Count; i++)
            {
                Vector3 pos = scoreImgList[i].transform.localPosition;
                pos.x -= width / 2;
                scoreImgList[i].transform.localPosition = pos;
            }
        }
        //装备
        if (_equipData != null && _equipData.Length > 0 && equipItemList != null && equipItemTextList != null)
        {
            // Item and count text share an index that always advances, so reward i always lands in
            // slot i even when a slot is null. Rewards beyond the slot count are not shown, and
            // counts read like "x3".
            int index = 0;
            for (int i = 0; i < _equipData.Length; i++)
            {
                if (index < equipItemList.Count && equipItemList[index] != null)
                {
                    equipItemList[index].SetData(MyGirl.configMgr.yj.GetEquip(_equipData[i].itemid));
                    equipItemList[index].gameObject.SetActive(true);
                }
                if (index < equipItemTextList.Count && equipItemTextList[index] != null)
                {
                    equipItemTextList[index].text = "x" + _equipData[i].itemcount.ToString();
                    equipItemTextList[index].gameObject.SetActive(true);
                }
                index++;
            }
        }
        // Any result with at least one star plays the win sound; zero stars plays the lose sound.
        if (_star >= 1)
        {
            MyGirl.sound.PlaySound(MyGirl.sceneMgr.yj.resources.chapterWinSound);
        }
        else
        {
            MyGirl.sound.PlaySound(MyGirl.sceneMgr.yj.resources.chapterLoseSound);
        }
    }

    /// <summary>
    /// Linear search by Sprite.name that returns the first match, or null when the list is null or
    /// no name matches.
    /// </summary>
    private Sprite GetScoreSprite(string _name)
    {
        if (scoreSpriteList != null)
        {
            for (int i = 0; i < scoreSpriteList.Count; i++)
            {
                if (scoreSpriteList[i].name == _name)
                {
                    return scoreSpriteList[i];
                }
            }
        }
        return null;
    }
}
