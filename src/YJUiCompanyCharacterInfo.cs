/*
 * Runs the character detail panel: card, level, experience bar, stats, labels, equipment slots and
 * the level of the next story event. It also handles the level-up, wardrobe and experience-item
 * buttons. SetData stores the character ID, then rebuilds every widget from static config
 * (MyGirl.configMgr) and the player's runtime data (sceneMgr.yj.data). Clear resets the widgets to
 * level-1 placeholders and runs on both Open and Close. Equipment slots call back into EquipClick,
 * which toggles one shared equip tip. Init must run once first, since it wires the listeners and
 * leaves the panel closed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterInfo : MonoBehaviour
{
    public YJUiCard card;
    public Button cardSoundBtn;

    public Button backBtn;
    public YJUiMyInfo myInfo;

    public Button levelUpBtn;
    public Button changeBtn;
    public Button expBtn;
    public Image expBar;

    public Text eventUnlockText;
    public Text levelText;
    public Text expText;
    public Text valueText;
    public Text descText;
    public Text levelUpText;
    public Image levelUpArrowImg;
    public List<Image> labelIconList;

    public List<YJUiCompanyCharacterInfoEquipItem> equipList;
    public YJUiCompanyCharacterInfoEquipTip equipTip;
    public Text labelTitleText;

    /// <summary>
    /// Character being shown; 0 after Clear. Every button handler reads it to fetch the runtime
    /// record, so a handler finds nothing after Clear.
    /// </summary>
    private int characterID;

    public void Init()
    {
        this.labelTitleText.text = "角色风格";

        this.card.Init();
        // The card stays hidden until UpdateUi finds both config and runtime records for the
        // character.
        this.card.gameObject.SetActive(false);

        this.cardSoundBtn.onClick.AddListener(CardSoundBtnClick);

        this.backBtn.onClick.AddListener(BackBtnClick);

        this.myInfo.Init();
        this.myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.PIECE);

        this.levelUpBtn.onClick.AddListener(LevelUpBtnClick);
        this.changeBtn.onClick.AddListener(ChangeBtnClick);
        this.expBtn.onClick.AddListener(ExpBtnClick);

        if (this.equipList != null)
        {
            for (int i = 0; i < this.equipList.Count; i++)
            {
                this.equipList[i].Init();
            }
        }

        this.equipTip.Init();

        // Close also runs Clear, so after Init the panel is hidden and holds placeholder text.
        Close();

        // On app builds the currency bar set up above is hidden again.
        if (MyGirl.dataMgr.net.isapp)
        {
            this.myInfo.gameObject.SetActive(false);
        }
    }

    private void CardSoundBtnClick()
    {
        if (this.card != null)
        {
            // Plays the voice of the character currently on the card, using the card's own ID
            // rather than characterID.
            MyGirl.sceneMgr.yj.sound.PlayCharacterSound(this.card.GetID());
        }
    }

    void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Goes back to the character list: shows it and restarts its card video icon, then closes
        // and clears this panel.
        MyGirl.sceneMgr.yj.ui.company.character.gameObject.SetActive(true);
        MyGirl.sceneMgr.yj.ui.company.character.PlayCardVideoIcon();
        Close();
    }

    void LevelUpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Only an unlocked record (isUnlock == 1) sends the level-up command. A locked one gets a
        // one-button tip, and an unknown ID does nothing.
        YJDataCharacterItem dataCharacter = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (dataCharacter != null)
        {
            if (dataCharacter.isUnlock == 1)
            {
                MyGirl.commandMgr.yj.characterLevelUp(characterID);
            }
            else
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("该艺人未解锁", true, true);
            }
        }
    }

    public void ChangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YJDataCharacterItem dataCharacter = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (dataCharacter != null)
        {
            if (dataCharacter.isUnlock == 1)
            {
                // The wardrobe receives the current level along with the ID; same unlock gate as
                // level-up.
                MyGirl.sceneMgr.yj.ui.company.characterWardrobe.Open(characterID, dataCharacter.level);
            }
            else
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("该艺人未解锁", true, true);
            }
        }
    }

    void ExpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YJDataCharacterItem dataCharacter = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        if (dataCharacter != null)
        {
            if (dataCharacter.isUnlock == 1)
            {
                // Opens the item-use panel only when the bag holds at least one of the configured
                // exp item. Otherwise a confirm tip offers a trip to the shop.
                if (MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().expItemID) > 0)
                {
                    MyGirl.sceneMgr.yj.ui.company.equipUse.Open();
                    MyGirl.sceneMgr.yj.ui.company.equipUse.SetExpData(MyGirl.configMgr.yj.GetBase().expItemID, characterID);
                }
                else
                {
                    ConfigDefYJ.YJEquip equip = MyGirl.configMgr.yj.GetEquip(MyGirl.configMgr.yj.GetBase().expItemID);

                    // Generic text used when the exp item has no equip config; when it has one,
                    // the item's name goes into the message.
                    string hintstr = "你还没有获得相关物品,要去商城购买吗？";
                    if (equip != null)
                    {
                        hintstr = "你还没" + equip.name + ",要去商城购买吗？";
                    }
                    // Handler set before Open2, so OK on this tip runs
                    // HaventExpEquipTipOkBtnClick.
                    MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = HaventExpEquipTipOkBtnClick;
                    MyGirl.sceneMgr.yj.ui.tip.Open2(hintstr, true, true);
                }

            }
            else
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("该艺人未解锁", true, true);
            }
        }
    }

    private void HaventExpEquipTipOkBtnClick()
    {
        // Opens the equipment shop page and closes the whole company UI, this panel's parent page.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.COMPANY);
    }

    public void Clear()
    {
        this.card.VideoIconStopAndClear();

        // Placeholders match a fresh level-1 character: exp 0 out of level 1's experience, plus
        // level 1's gold cost. If level 1 has no config, both texts are emptied.
        ConfigDefYJ.YJLevel level1 = MyGirl.configMgr.yj.GetLevel(1);
        if (level1 != null)
        {
            this.expText.text = "0" + "/" + level1.experience.ToString();
            this.levelUpText.text = "x" + level1.gold.ToString();
        }
        else
        {
            this.expText.text = "";
            this.levelUpText.text = "";
        }

        this.eventUnlockText.text = "";
        this.levelText.text = "LV:1";
        this.expBar.fillAmount = 0.0f;
        this.valueText.text = "才艺:?       演艺:?       临场发挥:?";
        this.descText.text = "";
        this.levelUpArrowImg.gameObject.SetActive(false);

        if (this.labelIconList != null)
        {
            for (int i = 0; i < this.labelIconList.Count; i++)
            {
                this.labelIconList[i].gameObject.SetActive(false);
            }
        }

        if (this.equipList != null)
        {
            for (int i = 0; i < this.equipList.Count; i++)
            {
                this.equipList[i].Clear();
            }
        }

        // Any open equip tip is closed, which also resets its ID to 0.
        this.equipTip.Close();

        this.characterID = 0;
    }

    public void UpdateUi()
    {
        // The currency bar is refreshed even if the character lookups below fail.
        UpdateRoleInfo();

        ConfigDefYJ.YJCharacter dataCharacter = MyGirl.configMgr.yj.GetCharacter(this.characterID);
        YJDataCharacterItem roleCharacter = MyGirl.sceneMgr.yj.data.character.GetCharacter(this.characterID);
        // Needs both the config and the runtime record. If either is missing, every widget keeps
        // what Clear or the previous call left.
        if (dataCharacter != null && roleCharacter != null)
        {
            ConfigDefYJ.YJLevel curLevel = MyGirl.configMgr.yj.GetLevel(roleCharacter.level);

            this.card.gameObject.SetActive(true);
            this.card.SetData(dataCharacter,false,true,false,false,false,false);

            this.descText.text = dataCharacter.desc;

            // Levels below 1 are displayed as LV:1.
            if (roleCharacter.level >= 1)
            {
                this.levelText.text = "LV:" + roleCharacter.level.ToString();
            }
            else
            {
                this.levelText.text = "LV:1";
            }

            // curLevel supplies the gold cost shown for the next level-up and the experience span
            // of the current level. Without it, the bar and exp text are left unchanged.
            if (curLevel != null)
            {
                this.levelUpText.text = "x"+curLevel.gold.ToString();
                // At level 1 the raw exp is the progress. For example, exp 150 against experience
                // 100 gives 1.5, clamped to a full bar, and the level-up arrow appears.
                if (roleCharacter.level == 1)
                {
                    this.expText.text = roleCharacter.exp.ToString() + "/" + curLevel.experience.ToString();
                    float expPer = (float)(roleCharacter.exp) / (float)curLevel.experience;
                    if (expPer > 1.0f)
                    {
                        expPer = 1.0f;
                        this.levelUpArrowImg.gameObject.SetActive(true);
                    }
                    else
                    {
                        this.levelUpArrowImg.gameObject.SetActive(false);
                    }
                    this.expBar.fillAmount = expPer;
                }
                else if (roleCharacter.level > 1 && roleCharacter.level >= dataCharacter.maxlevel)
                {
                    this.expBar.fillAmount = 1.0f;
                    this.expText.text = "MAX";
                }
                else if (roleCharacter.level > 1)
                {
                    // Above level 1, exp is cumulative, so the previous level's allExperience is
                    // subtracted. For example, exp 350, allExperience 300 and experience 200 show
                    // 50/200 and a quarter-filled bar.
                    ConfigDefYJ.YJLevel preLevel = MyGirl.configMgr.yj.GetLevel(roleCharacter.level - 1);
                    if (preLevel != null)
                    {
                        this.expText.text = (roleCharacter.exp - preLevel.allExperience).ToString() + "/" + curLevel.experience.ToString();
                        float expPer = ((float)(roleCharacter.exp - preLevel.allExperience)) / (float)curLevel.experience;
                        if (expPer > 1.0f)
                        {
                            expPer = 1.0f;
                            this.levelUpArrowImg.gameObject.SetActive(true);
                        }
                        else
                        {
                            this.levelUpArrowImg.gameObject.SetActive(false);
                        }
                        this.expBar.fillAmount = expPer;
                    }
                    else
                    {
                        // Without previous-level config the bar empties, and expText keeps its
                        // earlier value.
                        this.expBar.fillAmount = 0.0f;
                        this.levelUpArrowImg.gameObject.SetActive(false);
                    }
                }
            }

            // Stats come from the first levelUplist row whose level equals the current level. If
            // none matches, valueText keeps its earlier text.
            for (int i = 0; i < dataCharacter.levelUplist.Count; i++)
            {
                if (dataCharacter.levelUplist[i].level == roleCharacter.level)
                {
                    this.valueText.text = "";
                    this.valueText.text += "才艺:" + dataCharacter.levelUplist[i].acting.ToString() + "       ";
                    this.valueText.text += "演艺:" + dataCharacter.levelUplist[i].talent.ToString() + "       ";
                    this.valueText.text += "临场发挥:" + dataCharacter.levelUplist[i].exert.ToString();
                    break;
                }
            }

            // Labels are shown only when the runtime list is non-empty and icons exist; every
            // other case hides all icons.
            if (roleCharacter.labelList != null && roleCharacter.labelList.Count > 0 &&  this.labelIconList != null)
            {
                //先全关闭
                for (int i = 0; i < this.labelIconList.Count; i++)
                {
                    this.labelIconList[i].gameObject.SetActive(false);
                }

                // counter packs the shown icons to the front. Label IDs of 0 are skipped, and
                // labels beyond the icon count are dropped. For example, labels [3,0,5] fill icons
                // 0 and 1.
                int counter = 0;
                for (int i = 0; i < roleCharacter.labelList.Count; i++)
                {
                    if (counter < this.labelIconList.Count && roleCharacter.labelList[i] != 0)
                    {
                        this.labelIconList[counter].gameObject.SetActive(true);
                        this.labelIconList[counter].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(roleCharacter.labelList[i]);

                        counter++;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.labelIconList.Count; i++)
                {
                    this.labelIconList[i].gameObject.SetActive(false);
                }
            }

            if (roleCharacter.equipList != null &&  roleCharacter.equipList.Count > 0 && this.equipList != null)
            {
                // Walks the UI slots, not the runtime list, and reads runtime equip i for each
                // slot i. A slot shows its equip only when that equip's level is above 0;
                // otherwise it gets the empty "not obtained" state.
                for (int i = 0; i < this.equipList.Count; i++)
                {
                    if (roleCharacter.equipList[i].level > 0)
                    {
                        this.equipList[i].SetData(roleCharacter.equipList[i]);
                    }
                    else
                    {
                        this.equipList[i].SetData(null);
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.equipList.Count; i++)
                {
                    this.equipList[i].SetData(null);
                }
            }

            // Next-story hint: the smallest phone or WeiXin event level that is above the current
            // level, with 0 meaning none found yet. For example, at level 4 with phone events at 3
            // and 6 and a WeiXin event at 5, the hint is LV5.
            if (roleCharacter.isUnlock == 1)
            {
                int preEventLevel = 0;
                if (dataCharacter.phoneEventList != null && dataCharacter.phoneEventList.Count > 0)
                {
                    for (int j = 0; j < dataCharacter.phoneEventList.Count; j++)
                    {
                        if (dataCharacter.phoneEventList[j].level > roleCharacter.level)
                        {
                            if (preEventLevel == 0)
                            {
                                preEventLevel = dataCharacter.phoneEventList[j].level;
                            }
                            else if (dataCharacter.phoneEventList[j].level < preEventLevel)
                            {
                                preEventLevel = dataCharacter.phoneEventList[j].level;
                            }
                        }
                    }
                }
                if (dataCharacter.weiXinEventList != null && dataCharacter.weiXinEventList.Count > 0)
                {
                    for (int j = 0; j < dataCharacter.weiXinEventList.Count; j++)
                    {
                        if (dataCharacter.weiXinEventList[j].level > roleCharacter.level)
                        {
                            if (preEventLevel == 0)
                            {
                                preEventLevel = dataCharacter.weiXinEventList[j].level;
                            }
                            else if (dataCharacter.weiXinEventList[j].level < preEventLevel)
                            {
                                preEventLevel = dataCharacter.weiXinEventList[j].level;
                            }
                        }
                    }
                }

                // When no future event exists, the hint is blank.
                if (preEventLevel > 0)
                {
                    this.eventUnlockText.text = "LV" + preEventLevel.ToString() + "解锁下一个剧情";
                }
                else
                {
                    this.eventUnlockText.text = "";
                }
            }
            else
            {
                this.eventUnlockText.text = "该艺人未解锁";
            }
        }
    }

    public void UpdateRoleInfo()
    {
        this.myInfo.UpdateUi();
    }

    /// <summary>
    /// Tells each slot to refresh after SetData has filled them through UpdateUi.
    /// </summary>
    private void UpdateEquip()
    {
        if (this.equipList != null)
        {
            for (int i = 0; i < this.equipList.Count; i++)
            {
                this.equipList[i].UpdateUi();
            }
        }
    }

    public void Open()
    {
        // Open clears everything, so SetData must come after Open for any content to appear.
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Order matters: the ID must be stored before UpdateUi reads it for the lookups.
    /// </summary>
    public void SetData(int _characterID)
    {
        this.characterID = _characterID;
        UpdateUi();
        UpdateEquip();
    }

    /// <summary>
    /// Clicking the slot whose tip is already open closes the tip. Any other slot reopens it (Open
    /// clears it first) and fills it with that slot's ID, level and exp, positioned at the slot's
    /// local position.
    /// </summary>
    public void EquipClick(YJUiCompanyCharacterInfoEquipItem _equip)
    {
        if (_equip != null)
        {
            if (this.equipTip.gameObject.activeSelf && this.equipTip.GetID() == _equip.GetID())
            {
                this.equipTip.Close();
            }
            else
            {
                this.equipTip.Open();
                this.equipTip.SetData(_equip.GetID(),_equip.GetLevel(),_equip.GetExp(),_equip.gameObject.transform.localPosition);
            }
        }

    }
}
