/*
 * Shows two groups of role stats read from the role data. Init writes fixed titles and hides the
 * panel. Open resets every field, fills each one from the role data, and then shows the panel.
 * Each capped stat appears as value/max beside a bar filled to the same ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiRoleInfo : MonoBehaviour
{
    public Button closeBtn;
    public Text titleText;
    public Text gTitleText;
    public Text talentTitleText;
    public Text heartTitleText;
    public Text healthTitleText;
    public Text gCharmTitleText;
    public Text gHeartTitleText;
    public Text gHotTitleText;
    public Text talentText;
    public Text heartText;
    public Text healthText;
    public Text gHeartText;
    public Text gHotText;
    public Text gCharmText;
    public Image heartBar;
    public Image healthBar;
    public Image gHeartBar;
    public Image gHotBar;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);

        // Titles are fixed in code, not read from config.
        titleText.text = "男主屬性";
        gTitleText.text = "女主屬性";
        talentTitleText.text = "修養";
        heartTitleText.text = "心情";
        healthTitleText.text = "精力";
        gCharmTitleText.text = "魅力";
        gHeartTitleText.text = "心情";
        gHotTitleText.text = "活力";

        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        // These zero placeholders use the same formats UpdateUi writes.
        talentText.text = "0";
        heartText.text = "0/0";
        healthText.text = "0/0";
        gCharmText.text = "0";
        gHeartText.text = "0/0";
        gHotText.text = "0/0";
        heartBar.fillAmount = 0;
        healthBar.fillAmount = 0;
        gHeartBar.fillAmount = 0;
        gHotBar.fillAmount = 0;
    }

    public void UpdateUi()
    {
        talentText.text = MyGirl.sceneMgr.yj.data.role.talent.ToString();

        heartText.text = MyGirl.sceneMgr.yj.data.role.heart.ToString() + "/" + MyGirl.sceneMgr.yj.data.role.heartMax.ToString();
        // The float casts give a fractional fill, so heart 30 of 120 gives 0.25 in the 0 to 1
        // range that fillAmount uses.
        heartBar.fillAmount = (float)MyGirl.sceneMgr.yj.data.role.heart / (float)MyGirl.sceneMgr.yj.data.role.heartMax;

        healthText.text = MyGirl.sceneMgr.yj.data.role.health.ToString() + "/" + MyGirl.sceneMgr.yj.data.role.healthMax.ToString();
        healthBar.fillAmount = (float)MyGirl.sceneMgr.yj.data.role.health / (float)MyGirl.sceneMgr.yj.data.role.healthMax;

        gCharmText.text = MyGirl.sceneMgr.yj.data.role.gCharm.ToString();

        gHeartText.text = MyGirl.sceneMgr.yj.data.role.gHeart.ToString() + "/" + MyGirl.sceneMgr.yj.data.role.gHeartMax.ToString();
        gHeartBar.fillAmount = (float)MyGirl.sceneMgr.yj.data.role.gHeart / (float)MyGirl.sceneMgr.yj.data.role.gHeartMax;

        gHotText.text = MyGirl.sceneMgr.yj.data.role.gHot.ToString()  + "/" + MyGirl.sceneMgr.yj.data.role.gHotMax.ToString();
        gHotBar.fillAmount = (float)MyGirl.sceneMgr.yj.data.role.gHot / (float)MyGirl.sceneMgr.yj.data.role.gHotMax;
    }

    public void Open()
    {
        // Values are filled in before activation, so the panel appears with current numbers.
        Clear();
        UpdateUi();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
}
