/*
 * Drives one day cell of the weekly sign-in calendar. Init wires the button and blanks the cell,
 * SetData binds the week index and the reward config entry and then sets the signed or claimable
 * marker, and UpdateUi repeats that marker logic after the sign data changes. A click either sends
 * the sign command, when this cell is the current claimable slot, or opens an item tip next to the
 * icon. Opening a tip first closes the tips of every other cell on the current week page.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiSignDay : MonoBehaviour
{
    /// <summary>
    /// Slot index within the week; it is compared with the sign day count modulo WEEK_DAY, so the
    /// claimable slot is found among values from 0 to WEEK_DAY minus 1.
    /// </summary>
    public int day;
    public Image dayImg;
    public RawImage iconImg;
    public Text countText;
    public Image signImg;
    public Image getImg;
    public Button duyBtn;

    private YKQUiEquipTip equipTip;
    /// <summary>
    /// Week page index from SetData; together with day it gives the cell's absolute position in the
    /// sign sequence.
    /// </summary>
    private int week;
    /// <summary>
    /// Item ID from config, kept so a later click can look up the tip description.
    /// </summary>
    private int equipID;

    /// <summary>
    /// Must run before SetData: it registers the click listener and hides the icon, count and
    /// markers, so a slot with no config entry stays empty.
    /// </summary>
    public void Init()
    {
        duyBtn.onClick.AddListener(DayBtnClick);
        iconImg.gameObject.SetActive(false);
        countText.text = "";
        signImg.gameObject.SetActive(false);
        getImg.gameObject.SetActive(false);
    }

    private void DayBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The cell is claimable when it is on the current week, signType is 0 and the sign day
        // count modulo WEEK_DAY equals day; with a WEEK_DAY of 7 and a count of 9, day 2 of the
        // current week matches. Any other click shows the item tip.
        if (week == MyGirl.sceneMgr.ykq.ui.sign.GetCurrentWeek() && MyGirl.sceneMgr.ykq.data.sign.signType == 0 && MyGirl.sceneMgr.ykq.data.sign.day % MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY == day)
        {
            MyGirl.commandMgr.ykq.Sign();
        }
        else
        {
            EquipItemClick();
        }
    }

    public void UpdateUi()
    {
        // A cell is signed when its absolute index week*WEEK_DAY+day is below the sign day count;
        // with a WEEK_DAY of 7 and a count of 10, week 1 day 2 (index 9) shows the signed marker.
        // Neither branch hides a marker again, so a cell that matches neither case keeps its
        // current look.
        if (MyGirl.sceneMgr.ykq.data.sign.day > 0 && ((week * MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY) + day) < MyGirl.sceneMgr.ykq.data.sign.day)
        {
            signImg.gameObject.SetActive(true);
            getImg.gameObject.SetActive(false);
            dayImg.sprite = MyGirl.sceneMgr.ykq.resources.signedSprite;
        }
        else if (week == MyGirl.sceneMgr.ykq.ui.sign.GetCurrentWeek() && MyGirl.sceneMgr.ykq.data.sign.signType == 0 && MyGirl.sceneMgr.ykq.data.sign.day % MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY == day)
        {
            signImg.gameObject.SetActive(false);
            getImg.gameObject.SetActive(true);
            dayImg.sprite = MyGirl.sceneMgr.ykq.resources.signedSprite;
        }   
    }

    public void SetData(int _week,ConfigDefYKQ.YKQSignin _signData)
    {
        week = _week;
        if (_signData != null)
        {
            equipID = _signData.item;
            ConfigDefYKQ.YKQEquip equip = MyGirl.configMgr.ykq.GetEquip(_signData.item);
            if (equip != null)
            {
                // The count text is filled only when the item exists in config; otherwise it stays
                // as Init left it.
                countText.text = equip.name + "x" + _signData.num;
            }
            iconImg.gameObject.SetActive(true);
            if (!string.IsNullOrEmpty(_signData.icon))
            {
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_signData.icon);
            
            }
            // Same marker rules as UpdateUi, applied as soon as the data is bound.
            if (MyGirl.sceneMgr.ykq.data.sign.day > 0 && ((week * MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY) + day) < MyGirl.sceneMgr.ykq.data.sign.day)
            {
                signImg.gameObject.SetActive(true);
                getImg.gameObject.SetActive(false);
                dayImg.sprite = MyGirl.sceneMgr.ykq.resources.signedSprite;
            }
            else if (week == MyGirl.sceneMgr.ykq.ui.sign.GetCurrentWeek() && MyGirl.sceneMgr.ykq.data.sign.signType == 0 && MyGirl.sceneMgr.ykq.data.sign.day % MyGirl.sceneMgr.ykq.ui.sign.WEEK_DAY == day)
            {
                signImg.gameObject.SetActive(false);
                getImg.gameObject.SetActive(true);
                dayImg.sprite = MyGirl.sceneMgr.ykq.resources.signedSprite;
            }
        }
    }

    public void ClearEquipTip()
    {
        if (equipTip != null)
        {
            // Clearing the reference after destroying it makes a repeated call do nothing.
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }

    }

    private void EquipItemClick()
    {
        // Closes this cell's tip and those of every other cell on the current page, so at most one
        // tip is open.
        ClearEquipTip();
        MyGirl.sceneMgr.ykq.ui.sign.GetCurrentWeekPage().ClearDayEquipTip(this);

        if (MyGirl.sceneMgr.ykq.resources.equipTip != null)
        {
            // Starts from the cell's position in its parent's space and moves to the icon's
            // top-left corner, using half of the icon's scaled size.
            Vector3 tipPos = transform.localPosition;

            tipPos.x = tipPos.x - (iconImg.rectTransform.rect.width * iconImg.transform.localScale.x / 2);
            tipPos.y = tipPos.y + (iconImg.rectTransform.rect.height * iconImg.transform.localScale.y / 2);

            // Parented beside the cell, so tipPos is in the same local space as the cell.
            GameObject equipTipObj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipTip, transform.parent);
            equipTipObj.transform.localScale = Vector3.one;
            equipTip = equipTipObj.GetComponent<YKQUiEquipTip>();
            equipTip.Init();

            ConfigDefYKQ.YKQEquip equip = MyGirl.configMgr.ykq.GetEquip(equipID);
            if (equip != null)
            {
                equipTip.SetDesc(equip.des);
            }

            // Moves right by half the tip width so the tip's left edge lines up with the icon
            // corner.
            tipPos.x = tipPos.x + (equipTip.tipImg.rectTransform.rect.width / 2);
            equipTipObj.transform.localPosition = tipPos;

            // When the tip's right edge passes half the weekMask width it is pulled back inside;
            // with a mask of 700, a tip of 200 and x at 300, the edge of 400 exceeds 350, so x
            // becomes 250.
            if (tipPos.x + (equipTip.tipImg.rectTransform.rect.width / 2) > MyGirl.sceneMgr.ykq.ui.sign.weekMask.rectTransform.rect.width / 2)
            {
                tipPos.x = (MyGirl.sceneMgr.ykq.ui.sign.weekMask.rectTransform.rect.width / 2) - (equipTip.tipImg.rectTransform.rect.width / 2);
                equipTipObj.transform.localPosition = tipPos;
            }

           
        }

    }
}
