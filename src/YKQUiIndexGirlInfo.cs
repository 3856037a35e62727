/*
 * Shows the girl's status on the idle screen: the favor value and the unlock requirements of the
 * next main-story entry. It also provides buttons that open the memorandum, activity, role info
 * and sign panels or request a power reward. UpdateUi rebuilds the requirement row each time, by
 * clearing every slot and filling slots in a fixed order. A flag shared by ClosePowerBtnEffect and
 * OpenPowerBtnEffect decides whether the power button effect may be shown, and other panels flip
 * it while they are open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//待机界面角色信息
public class YKQUiIndexGirlInfo : MonoBehaviour
{
    public RawImage faceImg;
    public Text charmText;
    public Text tipText;
    public Image tipBg;
    public List<Image> unlockImgList;
    public List<Image> unlockArrowImgList;
    public List<Text> unlockTextList;
    public Button memorandumBtn;
    public Text memorandumBtnText;
    public Button activityBtn;
    public Text activityBtnText;
    public Button signBtn;
    public Text signBtnText;
    public Button powerBtn;
    public Text powerBtnText;
    public GameObject powerBtnEffect;
    public Button faceBtn;

    /// <summary>
    /// ClosePowerBtnEffect sets this false, and OpenPowerBtnEffect with its default argument sets
    /// it true.
    /// </summary>
    private bool isOpenPowerBtnEffect;

    public void Init()
    {
        memorandumBtnText.text = MyGirl.language.ykq.Index(11);
        activityBtnText.text = MyGirl.language.ykq.Index(12);
        signBtnText.text = MyGirl.language.ykq.Index(10);
        powerBtnText.text = MyGirl.language.ykq.Index(13);

        tipText.text = MyGirl.language.ykq.Index(1);
        charmText.text = "0";

        memorandumBtn.onClick.AddListener(MemorandumBtnClick);
        // The memorandum button gets its listener but starts hidden; nothing here shows it.
        memorandumBtn.gameObject.SetActive(false);
        activityBtn.onClick.AddListener(ActivityBtnClick);
        signBtn.onClick.AddListener(SignBtnClick);
        powerBtn.onClick.AddListener(PowerBtnClick);
        faceBtn.onClick.AddListener(FaceBtnClick);

        // Setting the flag before the call makes the effect follow the current power-receive state
        // right away.
        isOpenPowerBtnEffect = true;
        OpenPowerBtnEffect();

        Clear();
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //清理数据
    private void Clear()
    {
        // Hides the tip background and empties each unlock slot, so UpdateUi only has to fill the
        // ones it needs. Null lists are skipped.
        tipBg.gameObject.SetActive(false);
        if (unlockTextList != null)
        {
            for (int i = 0; i < unlockTextList.Count; i++)
            {
                unlockTextList[i].text = "";
            }
        }
        if (unlockImgList != null)
        {
            for (int i = 0; i < unlockImgList.Count; i++)
            {
                unlockImgList[i].gameObject.SetActive(false);
            }
        }
        if (unlockArrowImgList != null)
        {
            for (int i = 0; i < unlockArrowImgList.Count; i++)
            {
                unlockArrowImgList[i].gameObject.SetActive(false);
            }
        }

    }

    public void ClosePowerBtnEffect()
    {
        isOpenPowerBtnEffect = false;
        powerBtnEffect.SetActive(false);
    }

    /// <summary>
    /// OpenPowerBtnEffect(false) refreshes the effect only while the flag is still true, so after
    /// ClosePowerBtnEffect the effect stays hidden. A plain OpenPowerBtnEffect() reopens it. When
    /// allowed, the effect is on exactly while powerReceive.IsCanReceive() is true.
    /// </summary>
    public void OpenPowerBtnEffect(bool _isOpen = true)
    {
        if (_isOpen)
        {
            isOpenPowerBtnEffect = true;
        }

        if (isOpenPowerBtnEffect)
        {
            if (MyGirl.sceneMgr.ykq.data.powerReceive.IsCanReceive())
            {
                powerBtnEffect.SetActive(true);
            }
            else
            {
                powerBtnEffect.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same as the activity button, but without the click sound.
    /// </summary>
    public void OpenActivity()
    {
        MyGirl.sceneMgr.ykq.ui.activity.Show();
    }

    public void UpdateUi()
    {
        // Clearing first removes slots filled by a previous call.
        Clear();

        charmText.text = MyGirl.sceneMgr.ykq.data.role.girlFavor.ToString();

        // Requirements appear only when the current entry has type 1 and a par value. par is
        // parsed as the ID of another main-story entry whose needs are displayed; a non-numeric
        // par makes int.Parse throw.
        ConfigDefYKQ.YKQMainStory config = MyGirl.configMgr.ykq.GetMainStroyInfo(MyGirl.sceneMgr.ykq.data.role.mainID);
        if (config != null && config.type == 1 && !string.IsNullOrEmpty(config.par))
        {
            config = MyGirl.configMgr.ykq.GetMainStroyInfo(int.Parse(config.par));
            if (config != null)
            {
                // index is the next free slot. Needs are checked in a fixed order: charm, health,
                // heart, money, talent, theart, hot, target. Each positive need takes the next
                // slot, and zero or negative ones are skipped. For example, needCharm 50,
                // needHealth 0 and needMoney 200 put 50 in slot 0 and 200 in slot 1.
                int index = 0;

                // The three bounds checks stop filling once the shortest of the three lists is
                // used up.
                if (config.needCharm > 0 && index < unlockTextList.Count && index < unlockImgList.Count && index < unlockArrowImgList.Count)
                {
                    // The tip background is shown only when at least one requirement is displayed.
                    tipBg.gameObject.SetActive(true);
                    unlockTextList[index].text = config.needCharm.ToString();
                    unlockImgList[index].gameObject.SetActive(true);
                    // Each requirement type has its own small icon sprite, set to its native size.
                    unlockImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite("魅力-小");
                    unlockImgList[index].SetNativeSize();
                    unlockArrowImgList[index].gameObject.SetActive(true);
                    index++;
                }
                if (config.needHealth > 0 && index < unlockTextList.Count && index < unlockImgList.Count && index < unlockArrowImgList.Count)
                {
                    tipBg.gameObject.SetActive(true);
                    unlockTextList[index].text = config.needHealth.ToString();
                    unlockImgList[index].gameObject.SetActive(true);
                    unlockImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite("热度-小");
                    unlockImgList[index].SetNativeSize();
                    unlockArrowImgList[index].gameObject.SetActive(true);
                    index++;
                }
                if (config.needHeart > 0 && index < unlockTextList.Count && index < unlockImgList.Count && index < unlockArrowImgList.Count)
                {
                    tipBg.gameObject.SetActive(true);
                    unlockTextList[index].text = config.needHeart.ToString();
                    unlockImgList[index].gameObject.SetActive(true);
                    unlockImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite("心情男-小");
                    unlockImgList[index].SetNativeSize();
                    unlockArrowImgList[index].gameObject.SetActive(true);
                    index++;
                }
                if (config.needMoney > 0 && index < unlockTextList.Count && index < unlockImgList.Count && index < unlockArrowImgList.Count)
                {
                    tipBg.gameObject.SetActive(true);
                    unlockTextList[index].text = config.needMoney.ToString();
                    unlockImgList[index].gameObject.SetActive(true);
                    unlockImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite("钱-小");
                    unlockImgList[index].SetNativeSize();
                    unlockArrowImgList[index].gameObject.SetActive(true);
                    index++;
                }
                if (config.needTalent > 0 && index < unlockTextList.Count && index < unlockImgList.Count && index < unlockArrowImgList.Count)
                {
                    tipBg.gameObject.SetActive(true);
                    unlockTextList[index].text = config.needTalent.ToString();
                    unlockImgList[index].gameObject.SetActive(true);
                    unlockImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite("休养-小");
                    unlockImgList[index].SetNativeSize();
                    unlockArrowImgList[index].gameObject.SetActive(true);
                    index++;
                }
                if (config.needTheart > 0 && index < unlockTextList.Count && index < unlockImgList.Count && index < unlockArrowImgList.Count)
                {
                    tipBg.gameObject.SetActive(true);
                    unlockTextList[index].text = config.needTheart.ToString();
                    unlockImgList[index].gameObject.SetActive(true);
                    unlockImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite("心情女-小");
                    unlockImgList[index].SetNativeSize();
                    unlockArrowImgList[index].gameObject.SetActive(true);
                    index++;
                }
                if (config.needHot > 0 && index < unlockTextList.Count && index < unlockImgList.Count && index < unlockArrowImgList.Count)
                {
                    tipBg.gameObject.SetActive(true);
                    unlockTextList[index].text = config.needHot.ToString();
                    unlockImgList[index].gameObject.SetActive(true);
                    unlockImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite("活力-小");
                    unlockImgList[index].SetNativeSize();
                    unlockArrowImgList[index].gameObject.SetActive(true);
                    index++;
                }
                if (config.needTarget > 0 && index < unlockTextList.Count && index < unlockImgList.Count && index < unlockArrowImgList.Count)
                {
                    tipBg.gameObject.SetActive(true);
                    unlockTextList[index].text = config.needTarget.ToString();
                    unlockImgList[index].gameObject.SetActive(true);
                    unlockImgList[index].sprite = MyGirl.sceneMgr.ykq.resources.GetGirlInfoIconSprite("亲密值-小");
                    unlockImgList[index].SetNativeSize();
                    unlockArrowImgList[index].gameObject.SetActive(true);
                    index++;
                }
            }
        }
    }

    private void MemorandumBtnClick()
    {
        // Each button plays the click sound before opening its panel.
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.memorandum.Show();
    }

    private void ActivityBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.activity.Show();
    }

    private void FaceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.roleInfo.Show();
    }

    private void SignBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.sign.Show();
    }

    /// <summary>
    /// Sends the power receive command; the effect is not refreshed here.
    /// </summary>
    private void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.ykq.PowerReceive();
    }
}
