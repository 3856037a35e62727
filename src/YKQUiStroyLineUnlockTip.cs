/*
 * Lists the requirements a story line entry needs before it unlocks, one icon and number per
 * requirement, and remembers which requirement the player falls short of first. SetData walks the
 * fields of a YKQStroyLine record in a fixed order. It fills the icon and text slots from index
 * zero, colours each number red when the matching role value is lower, and stores a type code in
 * needType. Show and Hide both blank every slot and reset needType, so rows filled by SetData stay
 * visible only when SetData runs after Show. The daily button in YKQUiStroyLineLoveUnlockTip reads
 * GetNeedType from stroyLine.unlockTip and opens the daily screen on that category, or on its
 * default page for 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// YuanKQ ，  StroyLine 界面 解锁tip 界面 管理
/// </summary>
public class YKQUiStroyLineUnlockTip : MonoBehaviour
{
    //ui 相关 
    public Text titleText;   //标题
    /// <summary>
    /// Icons and texts are paired by index: SetData fills slot i of both lists together and stops
    /// using slots once either list runs out.
    /// </summary>
    public List<Image> tipIconList;  //解锁需求 图标 
    public List<Text> tipTextList;   //解锁需求 tip 信息

    /// <summary>
    /// Holds the first unmet requirement found by the last SetData, or 0 when every shown
    /// requirement is met, nothing was shown, or Show or Hide ran since.
    /// </summary>
    private int needType;  //解锁需求  类型   0-没有 1-精力 2-心情 3-金钱 4-修养 5-活力 6-魅力 7-女生心情 8-好感度

    // 初始化 
    public void Init()
    {
        // The title starts as the normal requirement heading; SetData may swap it for StroyLine(4)
        // and sets it back to this text on each call.
        titleText.text = MyGirl.language.ykq.StroyLine(3);
        this.Hide();
    }

    public void Show()
    {
        // Clearing needType here keeps a requirement code from an earlier entry from reaching the
        // daily button after the panel is reopened.
        needType = 0;
        if (tipIconList != null)
        {
            for (int i = 0; i < tipIconList.Count; i++)
            {
                tipIconList[i].gameObject.SetActive(false);
            }
        }
        if (tipTextList != null)
        {
            for (int i = 0; i < tipTextList.Count; i++)
            {
                tipTextList[i].gameObject.SetActive(false);
            }
        }
        // Every slot is hidden before activation, so a freshly shown panel has no rows until
        // SetData runs.
        this.gameObject.SetActive(true);
    }

    public void Hide()
    {
        // Hide clears the same state as Show, so the next open starts blank either way.
        needType = 0;
        if (tipIconList != null)
        {
            for (int i = 0; i < tipIconList.Count; i++)
            {
                tipIconList[i].gameObject.SetActive(false);
            }
        }
        if (tipTextList != null)
        {
            for (int i = 0; i < tipTextList.Count; i++)
            {
                tipTextList[i].gameObject.SetActive(false);
            }
        }
        this.gameObject.SetActive(false);
    }


    // 设置 数据
    public void SetData(ConfigDefYKQ.YKQStroyLine _data)
    {
        // Resetting the title first undoes a StroyLine(4) heading left by an earlier entry that
        // had no requirements.
        titleText.text = MyGirl.language.ykq.StroyLine(3);

        needType = 0;
        // A null record leaves needType at 0 and changes no slot.
        if (_data != null)
        {
            if (tipIconList != null && tipTextList != null)
            {
                // index is the next free slot; a requirement of 0 or less takes no slot, so the
                // shown rows pack from the top with no gaps.
                int index = 0;

                //金钱需求
                if (_data.money > 0 && index < tipIconList.Count && index < tipTextList.Count)
                {
                    tipIconList[index].gameObject.SetActive(true);
                    // Each icon is looked up by name from the event description sprites, and
                    // SetNativeSize resizes the Image to that sprite's own pixel size.
                    tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
                    tipIconList[index].SetNativeSize();
                    tipTextList[index].gameObject.SetActive(true);
                    tipTextList[index].text = _data.money.ToString();
                    // A requirement counts as met when the role value is equal or higher; only a
                    // strictly larger requirement turns red. Example: money 100 against myMoney 50
                    // is red and sets needType to 3; a later health of 20 against myHealth 10 is
                    // also red but needType stays 3, because only the first shortfall in this
                    // order is kept.
                    if (_data.money > MyGirl.sceneMgr.ykq.data.role.myMoney)
                    {
                        tipTextList[index].color = Color.red;
                        if (needType == 0)
                        {
                            needType = 3;
                        }
                    }
                    else
                    {
                        tipTextList[index].color = Color.white;
                    }
                    index++;
                }
                //修养需求
                if (_data.talent > 0 && index < tipIconList.Count && index < tipTextList.Count)
                {
                    tipIconList[index].gameObject.SetActive(true);
                    tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
                    tipIconList[index].SetNativeSize();
                    tipTextList[index].gameObject.SetActive(true);
                    tipTextList[index].text = _data.talent.ToString();
                    // Talent is compared with role.myTalent and maps to code 4.
                    if (_data.talent > MyGirl.sceneMgr.ykq.data.role.myTalent)
                    {
                        tipTextList[index].color = Color.red;
                        if (needType == 0)
                        {
                            needType = 4;
                        }
                    }
                    else
                    {
                        tipTextList[index].color = Color.white;
                    }
                    index++;
                }
                //体力需求
                if (_data.health > 0 && index < tipIconList.Count && index < tipTextList.Count)
                {
                    tipIconList[index].gameObject.SetActive(true);
                    tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
                    tipIconList[index].SetNativeSize();
                    tipTextList[index].gameObject.SetActive(true);
                    tipTextList[index].text = _data.health.ToString();
                    // The order of checks, not the code number, decides which shortfall wins:
                    // health gives code 1 but loses to an earlier money or talent shortfall.
                    if (_data.health > MyGirl.sceneMgr.ykq.data.role.myHealth)
                    {
                        tipTextList[index].color = Color.red;
                        if (needType == 0)
                        {
                            needType = 1;
                        }
                    }
                    else
                    {
                        tipTextList[index].color = Color.white;
                    }
                    index++;
                }
                //心情需求
                if (_data.heart > 0 && index < tipIconList.Count && index < tipTextList.Count)
                {
                    tipIconList[index].gameObject.SetActive(true);
                    tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
                    tipIconList[index].SetNativeSize();
                    tipTextList[index].gameObject.SetActive(true);
                    tipTextList[index].text = _data.heart.ToString();
                    // The player's heart uses the 心情男 icon and code 2; the girl's heart below uses
                    // 心情女 and code 7.
                    if (_data.heart > MyGirl.sceneMgr.ykq.data.role.myHeart)
                    {
                        tipTextList[index].color = Color.red;
                        if (needType == 0)
                        {
                            needType = 2;
                        }
                    }
                    else
                    {
                        tipTextList[index].color = Color.white;
                    }
                    index++;
                }

                //女生心情需求
                if (_data.girlHeart > 0 && index < tipIconList.Count && index < tipTextList.Count)
                {
                    tipIconList[index].gameObject.SetActive(true);
                    tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
                    tipIconList[index].SetNativeSize();
                    tipTextList[index].gameObject.SetActive(true);
                    tipTextList[index].text = _data.girlHeart.ToString();
                    // girlHeart is compared with role.girlHeart, a separate value from
                    // role.myHeart above.
                    if (_data.girlHeart > MyGirl.sceneMgr.ykq.data.role.girlHeart)
                    {
                        tipTextList[index].color = Color.red;
                        if (needType == 0)
                        {
                            needType = 7;
                        }
                    }
                    else
                    {
                        tipTextList[index].color = Color.white;
                    }
                    index++;
                }

                //好感度需求
                if (_data.favor > 0 && index < tipIconList.Count && index < tipTextList.Count)
                {
                    tipIconList[index].gameObject.SetActive(true);
                    tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
                    tipIconList[index].SetNativeSize();
                    tipTextList[index].gameObject.SetActive(true);
                    tipTextList[index].text = _data.favor.ToString();
                    // Favor is compared with role.girlFavor and maps to code 8.
                    if (_data.favor > MyGirl.sceneMgr.ykq.data.role.girlFavor)
                    {
                        tipTextList[index].color = Color.red;
                        if (needType == 0)
                        {
                            needType = 8;
                        }
                    }
                    else
                    {
                        tipTextList[index].color = Color.white;
                    }
                    index++;
                }

                //活力需求
                if (_data.hot > 0 && index < tipIconList.Count && index < tipTextList.Count)
                {
                    tipIconList[index].gameObject.SetActive(true);
                    tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
                    tipIconList[index].SetNativeSize();
                    tipTextList[index].gameObject.SetActive(true);
                    tipTextList[index].text = _data.hot.ToString();
                    // hot is compared with role.girlHot and maps to code 5.
                    if (_data.hot > MyGirl.sceneMgr.ykq.data.role.girlHot)
                    {
                        tipTextList[index].color = Color.red;
                        if (needType == 0)
                        {
                            needType = 5;
                        }
                    }
                    else
                    {
                        tipTextList[index].color = Color.white;
                    }
                    index++;
                }
                //魅力需求
                if (_data.charm > 0 && index < tipIconList.Count && index < tipTextList.Count)
                {
                    tipIconList[index].gameObject.SetActive(true);
                    tipIconList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
                    tipIconList[index].SetNativeSize();
                    tipTextList[index].gameObject.SetActive(true);
                    tipTextList[index].text = _data.charm.ToString();
                    // Charm is the last check, compared with role.girlCharm; it can set code 6
                    // only when every earlier shown requirement is met.
                    if (_data.charm > MyGirl.sceneMgr.ykq.data.role.girlCharm)
                    {
                        tipTextList[index].color = Color.red;
                        if (needType == 0)
                        {
                            needType = 6;
                        }
                    }
                    else
                    {
                        tipTextList[index].color = Color.white;
                    }
                    index++;
                }

                // index counts filled slots, so the StroyLine(4) title appears when no requirement
                // is positive, and also when either slot list is empty.
                if (index == 0)
                {
                    titleText.text = titleText.text = MyGirl.language.ykq.StroyLine(4);
                }
            }
        }
    }


    /// <summary>
    /// 获取需求类型
    /// </summary>
    /// <returns></returns>
    public int GetNeedType()
    {
        // Returns the value left by the latest SetData, Show or Hide; 0 means no shortfall was
        // recorded.
        return needType;
    }
}
