/*
 * Displays the player's and the girlfriend's stats in one panel, reading them from
 * MyGirl.sceneMgr.ykq.data.role. Init fills the fixed captions from the language table, blanks
 * every value and hooks the close button. Show turns off the menu's love and power button effects,
 * refreshes the values through UpdateUi, and only then activates the panel and runs the guide
 * check. Closing hides the panel and picks which button effects to restore based on which other
 * panels are still open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiRoleInfo : MonoBehaviour
{
    public Text myNameText;
    public Text girlNameText;
    public Text tipTalentText;
    public Text tipHealthText;
    public Text tipHeartText;
    public Text tipCharmText;
    public Text tipGirlHotText;
    public Text tipGirlHeartText;

    /// <summary>
    /// 精力
    /// </summary>
    public Image healthBar;
    /// <summary>
    /// 心情
    /// </summary>
    public Image heartBar;
    /// <summary>
    /// 女友心情
    /// </summary>
    public Image girlHeartBar;
    /// <summary>
    /// 女友活力
    /// </summary>
    public Image girlHotBar;
    public Text talentText;
    public Text healthText;
    public Text heartText;
    public Text charmText;
    public Text girlHotText;
    public Text girlHeartText;
    public Text playerIDText;
    public Button closeBtn;

    public List<GameObject> guideTalentList;
    public List<GameObject> guideHealthList;
    public List<GameObject> guideHeartList;
    public List<GameObject> guideGirlCharmList;
    public List<GameObject> guideGirlHotList;
    public List<GameObject> guideGirlHeartList;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Fixed captions come from MyGirl.language.General by id; the girlfriend's heart caption
        // reuses id 19, the same text as the player's heart caption.
        myNameText.text = MyGirl.language.General(16, null);
        girlNameText.text = MyGirl.language.General(14, null);
        tipTalentText.text = MyGirl.language.General(17, null);
        tipHealthText.text = MyGirl.language.General(18, null);
        tipHeartText.text = MyGirl.language.General(19, null);
        tipCharmText.text = MyGirl.language.General(20, null);
        tipGirlHotText.text = MyGirl.language.General(21, null);
        tipGirlHeartText.text = MyGirl.language.General(19, null);

        // The panel starts hidden and holds the zeroed bars and empty texts below until the first
        // UpdateUi.
        Hide();

        healthBar.fillAmount = 0;
        heartBar.fillAmount = 0;
        girlHeartBar.fillAmount = 0;
        girlHotBar.fillAmount = 0;
        talentText.text = "";
        healthText.text = "";
        heartText.text = "";
        charmText.text = "";
        girlHotText.text = "";
        girlHeartText.text = "";
        playerIDText.text = "";
        closeBtn.onClick.AddListener(CloseBtnClick);
    }
    /// <summary>
    /// 显示界面
    /// </summary>
    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        // Values are refreshed before SetActive so the panel never appears with the blank state
        // from Init or with old numbers.
        UpdateUi();
        gameObject.SetActive(true);

        //新手引导
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateUi()
    {
        //显示id
        playerIDText.text = "ID: " + MyGirl.sceneMgr.ykq.data.role.playerID.ToString();
        //显示数据
        talentText.text = MyGirl.sceneMgr.ykq.data.role.myTalent.ToString();
        // Talent and charm are shown as bare numbers, while the other four stats show current/max,
        // e.g. myHealth 40 with myHealthMax 100 gives "40/100".
        charmText.text = MyGirl.sceneMgr.ykq.data.role.girlCharm.ToString();
        girlHotText.text = MyGirl.sceneMgr.ykq.data.role.girlHot.ToString() + "/" + MyGirl.sceneMgr.ykq.data.role.girlHotMax.ToString();
        healthText.text = MyGirl.sceneMgr.ykq.data.role.myHealth.ToString() + "/" + MyGirl.sceneMgr.ykq.data.role.myHealthMax.ToString();
        heartText.text = MyGirl.sceneMgr.ykq.data.role.myHeart.ToString() + "/" + MyGirl.sceneMgr.ykq.data.role.myHeartMax.ToString();
        girlHeartText.text = MyGirl.sceneMgr.ykq.data.role.girlHeart.ToString() + "/" + MyGirl.sceneMgr.ykq.data.role.girlHeartMax.ToString();

        // Each bar's fill is current divided by max as floats, so heart 30 of 100 gives fillAmount
        // 0.3; without the casts, integer division would turn every partial value into 0.
        heartBar.fillAmount = (float)MyGirl.sceneMgr.ykq.data.role.myHeart / (float)MyGirl.sceneMgr.ykq.data.role.myHeartMax;
        healthBar.fillAmount = (float)MyGirl.sceneMgr.ykq.data.role.myHealth / (float)MyGirl.sceneMgr.ykq.data.role.myHealthMax;
        girlHeartBar.fillAmount = (float)MyGirl.sceneMgr.ykq.data.role.girlHeart / (float)MyGirl.sceneMgr.ykq.data.role.girlHeartMax;
        girlHotBar.fillAmount = (float)MyGirl.sceneMgr.ykq.data.role.girlHot / (float)MyGirl.sceneMgr.ykq.data.role.girlHotMax;
    }
    public void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();

        //剧情界面打开，比较特殊
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf ||
            MyGirl.sceneMgr.ykq.ui.calendar.gameObject.activeSelf ||
            MyGirl.sceneMgr.ykq.ui.daily.gameObject.activeSelf)
        {
            // While the story line, calendar or daily panel is still open, only the love button
            // check runs, with false, and the power button effect is not reopened.
            MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(false);
        }
        else
        {
            // With none of those panels open, both effects that Show turned off are restored.
            MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
            MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
        }
    }
}
