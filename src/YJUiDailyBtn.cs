/*
 * One daily-task button. SetData maps a DailyType to a numeric daily type, a background sprite, an
 * icon, the gain text and the power cost from the YJDaily config. While a daily runs, StartDaily
 * swaps the icon and gain for a progress bar. Run advances that bar from the recorded start time,
 * and once the duration is reached it resets the button and reports the end to the daily page.
 * Selection only toggles selectImg; the page tracks which button is selected.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiDailyBtn : MonoBehaviour
{
    public List<Sprite> bgSpriteList;
    public Button btn;
    public Image bgImg;
    public Image icon;
    public Text valueText;
    public GameObject progressBg;
    public Text progressText;
    public Image progressBar;
    public Image selectImg;

    private YJDataDailyDef.DailyType btnType;
    private int dailyType = 0;
    private int power = 0;

    private bool isStart = false;
    private float startTime = 0;
    private float dailyTime = 0;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Call once; a second call adds another click listener.
        btn.onClick.AddListener(BtnClick);

        bgImg.sprite = null;
        icon.sprite = null;
        valueText.text = "";

        progressBg.SetActive(false);
        progressText.text = "0%";
        progressBar.fillAmount = 0;

        selectImg.gameObject.SetActive(false);

        btnType = YJDataDailyDef.DailyType.NULL;
        dailyType = 0;
        power = 0;
        isStart = false;
        startTime = 0;
        dailyTime = 0;
    }

    void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.daily.Select(this);
    }

    /// <summary>
    /// 每帧刷新
    /// </summary>
    public void Run(float _time)
    {
        if (isStart)
        {
            // The end test runs before any division, so a duration of zero ends on the first frame
            // instead of dividing by zero.
            if ((_time - startTime) >= dailyTime)
            {
                EndDaily();
                // The button resets itself first, so the page's EndDaily sees it already idle.
                MyGirl.sceneMgr.yj.ui.daily.EndDaily(dailyType);
            }
            else
            {
                float currTime = _time - startTime;
                // Example: started at 10 with a duration of 60, a _time of 40 gives 0.5, shown as
                // "50%" with the bar half filled; the int cast truncates, so 0.999 shows "99%".
                float progres = currTime / dailyTime;

                progressText.text = ((int)(progres * 100f)).ToString() + "%";
                progressBar.fillAmount = progres;
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_btnType"></param>
    public void SetData(YJDataDailyDef.DailyType _btnType)
    {
        // dailyType and power are reset, so an unknown type leaves both at 0 and keeps the
        // previous sprites; the numbers 1 to 7 are what the page sends to the server and reads
        // back in ShowDailyValue.
        btnType = _btnType;

        dailyType = 0;
        power = 0;

        if (btnType == YJDataDailyDef.DailyType.FAVOR)
        {
            dailyType = 1;

            bgImg.sprite = GetBgSprite("好感");
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmallFavor();
            icon.SetNativeSize();

            ConfigDefYJ.YJDaily dailyCfg = MyGirl.configMgr.yj.GetDaily(dailyType);
            // Without a config row the gain text keeps its previous value and power stays 0.
            if (dailyCfg != null)
            {
                valueText.text = "+" + dailyCfg.favor.ToString();
                power = dailyCfg.power;
            }
        }
        else if (btnType == YJDataDailyDef.DailyType.TALENT)
        {
            dailyType = 3;

            bgImg.sprite = GetBgSprite("修养");
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmallTalent();
            icon.SetNativeSize();

            ConfigDefYJ.YJDaily dailyCfg = MyGirl.configMgr.yj.GetDaily(dailyType);
            if (dailyCfg != null)
            {
                valueText.text = "+" + dailyCfg.talent.ToString();
                power = dailyCfg.power;
            }
        }
        else if (btnType == YJDataDailyDef.DailyType.HEART)
        {
            dailyType = 2;

            bgImg.sprite = GetBgSprite("男心情");
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmallHeart();
            icon.SetNativeSize();

            ConfigDefYJ.YJDaily dailyCfg = MyGirl.configMgr.yj.GetDaily(dailyType);
            if (dailyCfg != null)
            {
                valueText.text = "+" + dailyCfg.heart.ToString();
                power = dailyCfg.power;
            }
        }
        else if (btnType == YJDataDailyDef.DailyType.HEALTH)
        {
            dailyType = 4;

            bgImg.sprite = GetBgSprite("精力");
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmallHealth();
            icon.SetNativeSize();

            ConfigDefYJ.YJDaily dailyCfg = MyGirl.configMgr.yj.GetDaily(dailyType);
            if (dailyCfg != null)
            {
                valueText.text = "+" + dailyCfg.health.ToString();
                power = dailyCfg.power;
            }
        }
        else if (btnType == YJDataDailyDef.DailyType.GCHARM)
        {
            dailyType = 5;

            bgImg.sprite = GetBgSprite("魅力");
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmallGCharm();
            icon.SetNativeSize();

            ConfigDefYJ.YJDaily dailyCfg = MyGirl.configMgr.yj.GetDaily(dailyType);
            if (dailyCfg != null)
            {
                valueText.text = "+" + dailyCfg.gCharm.ToString();
                power = dailyCfg.power;
            }
        }
        else if (btnType == YJDataDailyDef.DailyType.GHEART)
        {
            dailyType = 6;

            bgImg.sprite = GetBgSprite("女心情");
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmallGHeart();
            icon.SetNativeSize();

            ConfigDefYJ.YJDaily dailyCfg = MyGirl.configMgr.yj.GetDaily(dailyType);
            if (dailyCfg != null)
            {
                valueText.text = "+" + dailyCfg.gHeart.ToString();
                power = dailyCfg.power;
            }
        }
        else if (btnType == YJDataDailyDef.DailyType.GHOT)
        {
            dailyType = 7;

            bgImg.sprite = GetBgSprite("活力");
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmallGHot();
            icon.SetNativeSize();

            ConfigDefYJ.YJDaily dailyCfg = MyGirl.configMgr.yj.GetDaily(dailyType);
            if (dailyCfg != null)
            {
                valueText.text = "+" + dailyCfg.gHot.ToString();
                power = dailyCfg.power;
            }
        }
    }

    /// <summary>
    /// Looks up a background by sprite name in the inspector list; the first match wins, and no
    /// match returns null, which clears bgImg.
    /// </summary>
    private Sprite GetBgSprite(string _name)
    {
        if (bgSpriteList != null)
        {
            for (int i = 0; i < bgSpriteList.Count; i++)
            {
                if (bgSpriteList[i].name == _name)
                {
                    return bgSpriteList[i];
                }
            }
        }

        return null;
    }

    //========================================================

    public void Open()
    {
        // Opening resets any timer, so the page starts without a running daily.
        EndDaily();
    }

    public void Select()
    {
        selectImg.gameObject.SetActive(true);
    }

    public void Unselect()
    {
        selectImg.gameObject.SetActive(false);
    }

    public void StartDaily(float _time)
    {
        icon.gameObject.SetActive(false);
        valueText.gameObject.SetActive(false);

        progressBg.SetActive(true);
        progressText.text = "0%";
        progressBar.fillAmount = 0;

        isStart = true;
        // The start is taken from Time.time, not from the frame time passed to Run, so Run's _time
        // must use that clock.
        startTime = Time.time;
        dailyTime = _time;
    }

    public void EndDaily()
    {
        // Restores the icon and gain text and stops the timer; Run does nothing afterwards until
        // StartDaily runs again.
        icon.gameObject.SetActive(true);
        valueText.gameObject.SetActive(true);

        progressBg.SetActive(false);
        progressText.text = "0%";
        progressBar.fillAmount = 0;

        isStart = false;
        startTime = 0;
        dailyTime = 0;
    }

    public YJDataDailyDef.DailyType GetBtnType()
    {
        return btnType;
    }

    public int GetDailyType()
    {
        return dailyType;
    }

    public int GetPower()
    {
        return power;
    }
}
