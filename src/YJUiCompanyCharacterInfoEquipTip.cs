/*
 * Shows a pop-up describing one equipment item, placed over the slot that opened it. SetData fills
 * the name, description and icon from config, then the stat granted at the given level, the label
 * icons for the current and next level, and progress toward the next equipment level. A click
 * anywhere on the tip closes it. Open and Close both clear the tip and reset ID to 0. The detail
 * panel compares that ID to decide whether a second click on the same slot toggles the tip shut.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterInfoEquipTip : MonoBehaviour
{
    public Button tipBtn;
    public RawImage icon;
    public Text nameText;
    public Text valueText;
    public Text descText;
    public Text expText;
    public Image expBar;
    public List<Image> currentLabelIconList;
    public List<Image> nextLabelIconList;

    private int ID;

    public void Init()
    {
        this.tipBtn.onClick.AddListener(TipBtnClick);

        // Starts hidden and cleared, so Init must run before the panel's first EquipClick.
        Close();
    }

    void TipBtnClick()
    {
        Close();
    }

    public void Clear()
    {
        this.icon.gameObject.SetActive(false);
        this.nameText.text = "";
        this.valueText.text = "";
        this.descText.text = "";
        this.expText.text = "";
        expBar.fillAmount = 0.0f;

        if (currentLabelIconList != null)
        {
            for (int i = 0; i < this.currentLabelIconList.Count; i++)
            {
                this.currentLabelIconList[i].gameObject.SetActive(false);
            }
        }

        if (this.nextLabelIconList != null)
        {
            for (int i = 0; i < this.nextLabelIconList.Count; i++)
            {
                this.nextLabelIconList[i].gameObject.SetActive(false);
            }
        }

        this.ID = 0;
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

    public void SetData(int _ID,int _level,int _exp, Vector3 _pos)
    {
        this.ID = _ID;
        // The slot's localPosition is copied as is. The tip lands over the slot only when both
        // share the same parent coordinate space.
        transform.localPosition = _pos;

        ConfigDefYJ.YJGirlEquip girlEquip = MyGirl.configMgr.yj.GetGirlEquip(_ID);
        // The equip level config is looked up by level alone, independent of which equipment this
        // is.
        ConfigDefYJ.YJEquipLevel equipLevel = MyGirl.configMgr.yj.GetEquipLevel(_level);
        if (girlEquip != null)
        {
            this.nameText.text = girlEquip.name;
            this.descText.text = girlEquip.des;
            this.icon.gameObject.SetActive(true);
            this.icon.texture = MyGirl.resourcesMgr.load.GetIconResources(girlEquip.icon);
            icon.SetNativeSize();

            // Shows only the first non-zero stat of the matching level row, checked in the order
            // acting, talent, exert. A row with all stats at zero leaves valueText empty, as Clear
            // set it.
            for (int i = 0; i < girlEquip.levelUpList.Count; i++)
            {
                if (girlEquip.levelUpList[i].level == _level)
                {
                    if (girlEquip.levelUpList[i].acting > 0)
                    {
                        this.valueText.text = "才艺值:" + girlEquip.levelUpList[i].acting.ToString();
                    }
                    else if (girlEquip.levelUpList[i].talent > 0)
                    {
                        this.valueText.text = "演艺值:" + girlEquip.levelUpList[i].talent.ToString();
                    }
                    else if (girlEquip.levelUpList[i].exert > 0)
                    {
                        this.valueText.text = "临场发挥:" + girlEquip.levelUpList[i].exert.ToString();
                    }
                    break;
                }
            }

            // Rows at the given level fill the current icons, and rows at level + 1 fill the next
            // icons. Label IDs beyond the icon count are skipped. Icons stay hidden where no row
            // matches, such as the next row at the top level.
            for (int i = 0; i < girlEquip.labelList.Count; i++)
            {
                if (girlEquip.labelList[i].level == _level)
                {
                    if (this.currentLabelIconList != null)
                    {
                        for (int j = 0; j < girlEquip.labelList[i].labelIDList.Count; j++)
                        {
                            if (j < this.currentLabelIconList.Count)
                            {
                                this.currentLabelIconList[j].gameObject.SetActive(true);
                                this.currentLabelIconList[j].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(girlEquip.labelList[i].labelIDList[j]); ;
                            }
                        }
                    }
                }
                else if (girlEquip.labelList[i].level == _level + 1)
                {
                    if (this.nextLabelIconList != null)
                    {
                        for (int j = 0; j < girlEquip.labelList[i].labelIDList.Count; j++)
                        {
                            if (j < this.nextLabelIconList.Count)
                            {
                                this.nextLabelIconList[j].gameObject.SetActive(true);
                                this.nextLabelIconList[j].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(girlEquip.labelList[i].labelIDList[j]); ;
                            }
                        }
                    }
                }
            }
        }
        if (equipLevel != null)
        {
            // At level 1, exp is divided by totalNumber. For example, exp 30 out of 120 gives
            // 0.25: a quarter-filled bar and a percentage of 25. The x/y text written first is
            // replaced by the percentage in both branches.
            if (_level == 1)
            {
                this.expText.text = _exp.ToString() + "/" + equipLevel.totalNumber.ToString();
                float expPer = (float)(_exp) / (float)equipLevel.totalNumber;
                if (expPer > 1.0f)
                {
                    expPer = 1.0f;
                }

                this.expBar.fillAmount = expPer;

                // A full bar prints exactly 100%. Any other value goes through GetNumberPointLeft
                // on the percentage string before the sign is added.
                if (expPer == 1.0f)
                {
                    this.expText.text = (expPer * 100.0f).ToString() + "%";
                }
                else
                {
                    this.expText.text = MyGirl.utilString.GetNumberPointLeft((expPer * 100.0f).ToString())  + "%";
                }
            }
            else if (_level > 1)
            {
                // Above level 1, the previous level's totalNumber is subtracted first. For
                // example, exp 150, previous 120 and current 60 give 30/60, a half-filled bar and
                // 50%.
                ConfigDefYJ.YJEquipLevel preEquipLevel = MyGirl.configMgr.yj.GetEquipLevel(_level - 1);
                
                this.expText.text = (_exp - preEquipLevel.totalNumber).ToString() + "/" + equipLevel.totalNumber.ToString();
                float expPer = (float)(_exp - preEquipLevel.totalNumber) / (float)equipLevel.totalNumber;
                if (expPer > 1.0f)
                {
                    expPer = 1.0f;
                }

                this.expBar.fillAmount = expPer;

                if (expPer == 1.0f)
                {
                    this.expText.text = (expPer * 100.0f).ToString() + "%";
                }
                else
                {
                    this.expText.text = MyGirl.utilString.GetNumberPointLeft((expPer * 100.0f).ToString()) + "%";
                }
            }
        }
    }

    public int GetID()
    {
        return this.ID;
    }
}
