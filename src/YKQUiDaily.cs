/*
 * Runs the daily-task screen: YKQUiDaily owns a personal-info panel, a girl-info panel, a select
 * page and an unlock tip, and calls their Init from its own Init, which must run before anything
 * else because it also wires every button listener. The select page shows one button per daily
 * config entry, and the button selected last supplies the type that the start button sends as
 * DailyRun or DailyFastRun, chosen by the config value dailyRunType. Timed (fast) runs are tracked
 * inside each select button and advanced by the _time passed down through Run, so Run's clock must
 * match Time.time. Command results come back through RunDailyFastCopmlete, RunFail,
 * BuyFastComplete, BuyFastFail and Settlement, which set the start and buy-fast buttons and start,
 * finish or drop the timers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一刻钱，每日任务界面脚本
/// </summary>

public class YKQUiDaily : MonoBehaviour
{
    public Button backBtn;
    public Button startBtn;
    public Button buyFastBtn;
    /// <summary>
    /// Holds the energy cost of starting, written once in Init from eventPower, so an eventPower of
    /// 5 shows "-5"; it is empty when no base config exists.
    /// </summary>
    public Text startBtnPowerText;

    public YKQUiDailyMyInfo myInfo;//个人信息页面
    public YKQUiDailyGirlInfo girlInfo;//女生信息
    public YKQUiDailySelectPage selectPage;//选择页面
    public YKQUiDailyFastTip fastTip;//加速提示

    //初始化
    public void Init()
    {
        myInfo.Init();
        girlInfo.Init();
        selectPage.Init();
        fastTip.Init();
        backBtn.onClick.AddListener(BackBtnClick);
        startBtn.onClick.AddListener(StartBtnClick);
        buyFastBtn.onClick.AddListener(BuyFastBtnClick);
        // The buy-fast button starts hidden; it is shown only by RunDailyFastCopmlete, while a
        // timed run is pending and dailyLockState is 0.
        buyFastBtn.gameObject.SetActive(false);
        
        ConfigDefYKQ.YKQBase baseData = MyGirl.configMgr.ykq.GetYKQBase();
        if (baseData != null)
        {
            startBtnPowerText.text = "-" + baseData.eventPower;
        }
        else
        {
            startBtnPowerText.text = "";
        }

        // Init leaves the screen inactive; it stays hidden until one of the two Show overloads is
        // called.
        Hide();
    }

    //运行
    public void Run(float _time)
    {
        if (selectPage != null)
        {
            selectPage.Run(_time);
        }
    }

    //显示
    public void Show()
    {
        // These index-screen button effects are switched off while this screen is open and
        // switched back on in BackBtnClick.
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        // Passes this screen's transform to the shared prize tip, then clears it before the screen
        // becomes visible.
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        gameObject.SetActive(true);
        startBtn.gameObject.SetActive(true);
        buyFastBtn.gameObject.SetActive(false);
        // Selects the first button, but only if that button is active after CreateBtnList.
        selectPage.Show();
        fastTip.Hide();
    }

    //显示
    public void Show(int _dailyType)
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        gameObject.SetActive(true);
        startBtn.gameObject.SetActive(true);
        buyFastBtn.gameObject.SetActive(false);
        selectPage.Show(_dailyType);
        fastTip.Hide();
    }

    //隐藏
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //刷新界面
    public void UpdateUi()
    {
        myInfo.UpdateUi();
        girlInfo.UpdateUi();        
    }
    
    //返回按钮点击
    public void BackBtnClick()
    {
        // Calls EndFast on every button, which stops timers without sending the finish command, so
        // a timed run that has not finished is dropped on this screen when leaving.
        startBtn.gameObject.SetActive(true);
        buyFastBtn.gameObject.SetActive(false);
        selectPage.EndFast();
        myInfo.CloseRefreshTimeTip();
        fastTip.Hide();

        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Hide();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();

        // Turns back on the index effects that Show switched off.
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    //开始按钮点击
    private void StartBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // dailyRunType 0 starts a normal run and 1 starts a timed run; any other value sends
        // nothing. The type comes from the select page and is 0 until a button has been selected.
        if (MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == 0)
        {
            MyGirl.commandMgr.ykq.DailyRun(selectPage.GetDailyType());
        }
        else if (MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == 1)
        {
            MyGirl.commandMgr.ykq.DailyFastRun(selectPage.GetDailyType());
        }
    }

    //加速按钮点击
    private void BuyFastBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        CreateBuyFastTip();
    }

    //执行失败返回
    public void RunFail(int _result)
    {
        // Codes -4 and -6 open a confirm tip with an extra line, and its OK leads to buying
        // energy; any other code is passed to the error tip with true and gets no follow-up
        // handlers.
        if (_result == -4 || _result == -6)//体力不足||金币不足
        {
            string tip = MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventRunFail(_result, false);
            tip += "，" + MyGirl.language.General(34);
            MyGirl.sceneMgr.tip.OpenTip1(tip, false);

            // The handlers are set after OpenTip1, so they replace whatever handlers the shared
            // tip held from an earlier call.
            MyGirl.sceneMgr.tip.okBtnClickFun = RunFailTipOkBtnClick;
            MyGirl.sceneMgr.tip.cancelBtnClickFun = RunFailTipCancelBtnClcik;
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.errorTip.DailyStroyLineEventRunFail(_result, true);
        }
    }

    private void RunFailTipOkBtnClick()
    {
        // Opens the buy-power tip that myInfo created in its Init.
        myInfo.buyPowerTip.Open();
    }

    private void RunFailTipCancelBtnClcik()
    {
        MyGirl.sceneMgr.tip.SetIsClear(true);
    }

    //执行每日任务
    public void RunDailyFastCopmlete(int _dailyType, int _second, int _stroyID)
    {
        // Settlement data is stored first for every result. When _second is 0 or less, nothing
        // else changes, and the start and buy-fast buttons keep their state.
        MyGirl.sceneMgr.ykq.ui.settlement.SetEventData(_stroyID);
        if (_second > 0)
        {
            // Offers buy-fast only when dailyLockState is 0 and the timed run type is set in
            // config; in every other case the button is hidden.
            if (MyGirl.sceneMgr.ykq.data.role.dailyLockState == 0 && MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == 1)
            {
                buyFastBtn.gameObject.SetActive(true);
            }
            else
            {
                buyFastBtn.gameObject.SetActive(false);
            }

            // During a guide, the timer is skipped and the run finishes at once, with the current
            // guide ID and skip value; otherwise the matching button starts counting _second
            // seconds.
            if(MyGirl.sceneMgr.ykq.ui.guide.IsGuideNow())
            {
                int guideID = MyGirl.sceneMgr.ykq.ui.guide.GetCurrentGuideID();
                int guideSkip = MyGirl.sceneMgr.ykq.ui.guide.GetCurrentGuideSkip();
                MyGirl.commandMgr.ykq.DailyStroyLineFinish(_stroyID, null, guideID, guideSkip);
            }
            else
            {
                selectPage.StartFast(_dailyType, _second, _stroyID);
            }
        }
    }

    //创建加速提示
    private void CreateBuyFastTip()
    {
        fastTip.Show();
    }

    //购买加速完成
    public void BuyFastComplete()
    {
        // Calls FinishFast on every button; only a button whose timer is running sends the finish
        // command, and the others only reset their visuals.
        selectPage.FinishFastImmediately();
    }

    //购买加速失败
    public void BuyFastFail(int _result)
    {
        MyGirl.sceneMgr.ykq.ui.errorTip.BuyDailyFastFail(_result);
        // Only result -1 sets a follow-up: the tip's OK stops all timers, hides this screen and
        // opens the shop. Other codes only show the error text.
        if (_result == -1)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyFastFailTipOkBtnClick;
        }       
    }

    //购买加速失败提示确定按钮点击
    private void BuyFastFailTipOkBtnClick()
    {
        startBtn.gameObject.SetActive(true);
        buyFastBtn.gameObject.SetActive(false);
        selectPage.EndFast();
        myInfo.CloseRefreshTimeTip();
        fastTip.Hide();

        Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true);
    }

    //每日任务结算完成
    public void Settlement()
    {
        // Restores the idle layout after a settlement: start button visible, buy-fast hidden.
        startBtn.gameObject.SetActive(true);
        buyFastBtn.gameObject.SetActive(false);
    }
}

/// <summary>
/// 加速提示组件
/// </summary>

public class YKQUiDailyFastTip : MonoBehaviour
{
    public Button closeBtn;
    public Button buyBtn;
    public RawImage icon;

    //初始化
    public void Init()
    {
        // Wires both buttons and hides the tip; YKQUiDaily.Init calls this before any Show.
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        Hide();
    }

    //关闭按钮点击
    private void CloseBtnClick()
    {
        Hide();
    }

    //购买按钮点击
    private void BuyBtnClick()
    {
        // Sends the unlock command and closes the tip at once; its result is not handled in this
        // class.
        MyGirl.commandMgr.ykq.UnlockDailyFast();
        Hide();
    }

    //显示
    public void Show()
    {
        gameObject.SetActive(true);
        ConfigDefYKQ.YKQBase baseData = MyGirl.configMgr.ykq.GetYKQBase();
        // Loads the icon named in config; when there is no base config or the name is empty, the
        // texture is cleared rather than left from a previous show.
        if (baseData != null && !string.IsNullOrEmpty(baseData.dailyUnlockIcon))
        {
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(baseData.dailyUnlockIcon);
        }
        else
        {
            icon.texture = null;
        }
    }

    //隐藏
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

/// <summary>
/// 女生信息组件
/// </summary>

public class YKQUiDailyGirlInfo : MonoBehaviour
{
    public RawImage faceImg;//头像
    public Text charmText;//魅力值
    public Button faceBtn;//头像按钮

    //初始化
    public void Init()
    {
        charmText.text = "0";
        faceBtn.onClick.AddListener(FaceBtnClick);
    }

    //刷新界面
    public void UpdateUi()
    {
        // The charm text shows the role's girlFavor value; it starts at "0" until UpdateUi runs.
        charmText.text = MyGirl.sceneMgr.ykq.data.role.girlFavor.ToString();
    }
    
    //头像按钮点击
    private void FaceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.roleInfo.Show();
    }
}

/// <summary>
/// 个人信息组件
/// </summary>

public class YKQUiDailyMyInfo : MonoBehaviour
{
    public Text powerText;//精力值
    public Button powerBtn;//精力按钮
    public Button powerTipBtn;//精力按钮提示文字
    public GameObject powerTip;//精力按钮提示节点
    public Text powerTipText;//精力提示文本

    public Text moneyText;//金币
    public Button moneyBtn;//金币按钮

    public Text diamondText;//钻石
    public Button diamondBtn;//钻石按钮

    public YKQUiBuyPowerTip buyPowerTip;//购买精力提示

    //初始化
    public void Init()
    {
        powerText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";
        powerBtn.onClick.AddListener(PowerBtnClick);
        powerTipBtn.onClick.AddListener(PowerTipBtnClick);
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);
        powerTip.SetActive(false);
        powerTipText.text = "";

        // Init replaces buyPowerTip with a new instance, and that instance is the one opened here
        // and from YKQUiDaily's run-failure tip.
        buyPowerTip = new YKQUiBuyPowerTip();
        buyPowerTip.Init();
    }

    //刷新界面
    public void UpdateUi()
    {
        // Copies energy, money and diamonds from the shared role data; the texts read "0" until
        // the first call.
        powerText.text = MyGirl.sceneMgr.ykq.data.role.myPower.ToString();
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }

    //精力按钮点击
    private void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        buyPowerTip.Open();
    }

    //精力按钮提示文字按钮点击
    private void PowerTipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        OpenRefreshTimeTip();
    }

    //金币按钮点击
    private void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Both currency buttons open the shop, with different arguments, and hide the index live
        // tip.
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    //钻石按钮点击
    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    //打开购买精力失败提示
    public void OpenBuyPowerFailTip(int _result)
    {
        // Only codes -3 and -6 show a tip, whose OK opens the shop; for any other code this method
        // shows nothing.
        if (_result == -3 || _result == -6)//钻石不足
        {
            string tip = MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(_result, false);
            tip += "，" + MyGirl.language.General(33);
            MyGirl.sceneMgr.tip.OpenTip1(tip, true);

            MyGirl.sceneMgr.tip.okBtnClickFun = BuyPowerFailTipOkBtnClick;
        }
    }

    //购买精力失败提示确定按钮点击
    private void BuyPowerFailTipOkBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.shop.Show(true);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }
    
    //打开恢复时间提示
    private void OpenRefreshTimeTip()
    {
        // Toggles the tip. When it is hidden, refreshPower for the current story is read in
        // seconds and shown as whole minutes, so 300 gives "5" and 90 gives "1". When refreshPower
        // is 0 or less, the tip stays hidden.
        if (!powerTip.activeSelf)
        { 
            int time = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID()).refreshPower;
            if (time > 0)
            {
                int minute = time / 60;
                powerTip.SetActive(true);
                List<string> ls = new List<string>();
                ls.Add(minute.ToString());
                powerTipText.text = MyGirl.language.General(1, ls);
            }
        }
        else
        {
            powerTip.SetActive(false);
        }
    }

    //关闭恢复时间提示
    public void CloseRefreshTimeTip()
    {
        powerTip.gameObject.SetActive(false);
    }
}

/// <summary>
/// My Girl 选择按钮组件
/// </summary>

public class YKQUiDailySelectBtn : MonoBehaviour
{
    public Button btn;//按钮
    public RawImage btnImg;//按钮节点
    public Text btnText;//按钮文本
    public Image iconImg;//按钮奖励图标
    public Image selectImg;//选择图标
    public Image timeBar;//加速时间条
    public Image timeBarImg;//加速时间条图片
    public Text timeBarText;//加速时间文本

    /// <summary>
    /// The daily type given by SetDailyType, 0 until then; the select page matches buttons by this
    /// value.
    /// </summary>
    private int dailyType;//类型
    private bool isStartFast;//是否加速任务
    /// <summary>
    /// The Time.time value when StartFast ran; Run measures elapsed time from it, so the _time
    /// passed to Run must be on the same clock.
    /// </summary>
    private float startFastTime;//开始加速时间
    /// <summary>
    /// Duration of the timed run in whole seconds, from the command result.
    /// </summary>
    private int fastTime;//加速任务时间
    private int fastStroyID;//故事ID

    //初始化
    public void Init()
    {
        dailyType = 0;
        isStartFast = false;
        startFastTime = 0;
        fastTime = 0;
        fastStroyID = 0;
        btnText.text = "";
        selectImg.gameObject.SetActive(false);
        btn.onClick.AddListener(BtnClick);

        btnText.gameObject.SetActive(true);
        iconImg.gameObject.SetActive(true);
        timeBar.gameObject.SetActive(false);
        timeBarText.text = "";
    }

    //按钮点击
    private void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.daily.selectPage.SelectBtnClick(this);
    }

    //运行
    public void Run(float _time)
    {
        // Progress is elapsed time divided by fastTime. For example, with a start at 10, a
        // fastTime of 40 and a _time of 25, the scale is 0.375, the text shows "37 %" and the bar
        // gets 37.5% of timeBar's width. Once elapsed time reaches fastTime, FinishFast sends the
        // command.
        if (isStartFast)
        {
            if(_time - startFastTime >= fastTime)
            {
                FinishFast();
            }
            else
            {
                float scale = (_time - startFastTime) / fastTime;
                if (scale > 1)
                {
                    scale = 1;
                }

                // Cuts off the fraction at the first ".", so the percentage is always rounded
                // down.
                string perStr = (scale * 100).ToString();
                int index = perStr.IndexOf(".");
                if (index != -1)
                {
                    perStr = perStr.Substring(0, index);
                }
                timeBarText.text = perStr + " %";
                timeBarImg.rectTransform.sizeDelta = new Vector2(timeBar.rectTransform.rect.width * scale, timeBarImg.rectTransform.rect.height);
            }            
        }
    }

    //显示
    public void Show()
    {
        gameObject.SetActive(true);
    }

    //隐藏
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //设置类型
    public void SetDailyType(ConfigDefYKQ.YKQDaily _data)
    {
        // Each known type, 1 to 8, sets its own reward icon and label. Any other type still sets
        // the button image, but keeps the icon and text from before, which after Init means an
        // empty label.
        dailyType = _data.type;
        btnImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
        btnImg.SetNativeSize();
        if (dailyType == 1)
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(18);
        }
        else if (dailyType == 2)
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(19);
        }
        else if (dailyType == 3)
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(24);
        }
        else if (dailyType == 4)
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(17);
        }
        else if (dailyType == 7)
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(30);
        }
        else if (dailyType == 8)
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(25);
        }
        else if (dailyType == 6)
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(20);
        }
        else if (dailyType == 5)
        {
            iconImg.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
            iconImg.SetNativeSize();
            btnText.text = MyGirl.language.General(21);
        }
    }

    //启动加速
    public void StartFast(int _second, int _stroyID)
    {
        // Records the start time and swaps the label and icon for the progress bar, starting at 0
        // width.
        isStartFast = true;
        startFastTime = Time.time;
        fastTime = _second;
        fastStroyID = _stroyID;

        btnText.gameObject.SetActive(false);
        iconImg.gameObject.SetActive(false);
        timeBar.gameObject.SetActive(true);
        timeBarText.text = "0 %";
        timeBarImg.rectTransform.sizeDelta = new Vector2(0, timeBarImg.rectTransform.rect.height);
    }

    //结束加速（直接停止的）
    public void EndFast()
    {
        // Clears all timer state without sending any command and brings back the label and icon.
        // The bar is hidden and reset to full width.
        isStartFast = false;
        startFastTime = 0;
        fastTime = 0;
        fastStroyID = 0;

        btnText.gameObject.SetActive(true);
        iconImg.gameObject.SetActive(true);
        timeBar.gameObject.SetActive(false);
        timeBarText.text = "0 %";
        timeBarImg.rectTransform.sizeDelta = new Vector2(timeBar.rectTransform.rect.width, timeBarImg.rectTransform.rect.height);
    }

    //加速完成
    public void FinishFast()
    {
        // The finish command is sent only while a timer runs, with the stored story ID and zero
        // guide values. EndFast always follows, so a second call does not send the command again.
        if (isStartFast)
        {
            timeBarImg.rectTransform.sizeDelta = new Vector2(timeBar.rectTransform.rect.width, timeBarImg.rectTransform.rect.height);
            //发送每日事件命令
            MyGirl.commandMgr.ykq.DailyStroyLineFinish(fastStroyID, null, 0, 0);
        }
        EndFast();
    }

    //获取ID
    public int GetDailyType()
    {
        return dailyType;
    }
}

/// <summary>
/// My Girl 选择页面组件
/// </summary>

public class YKQUiDailySelectPage : MonoBehaviour
{
    public List<YKQUiDailySelectBtn> btnList;//组件集合
    private int dailyType;//当前选中的按钮类型
    
    //初始化
    public void Init()
    {
        // Every button is initialised and hidden first, so buttons without a config entry stay
        // hidden.
        dailyType = 0;
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Init();
                btnList[i].Hide();
            }
        }
        CreateBtnList();
    }

    //创建按钮列表
    private void CreateBtnList()
    {
        // Config entries are matched to buttons in list order. When there are more entries than
        // buttons, the extra entries are skipped; when there are more buttons, the extra buttons
        // remain hidden.
        List<ConfigDefYKQ.YKQDaily> dataList = MyGirl.configMgr.ykq.GetDailyList();
        if (btnList != null && dataList != null && dataList.Count > 0)
        {
            int count = 0;
            for (int i = 0; i < dataList.Count; i++)
            {
                if (count < btnList.Count)
                {
                    btnList[count].Show();
                    btnList[count].SetDailyType(dataList[i]);
                    count++;
                }
            }
        }
    }

    //运行
    public void Run(float _time)
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Run(_time);
            }
        }
    }

    //显示
    public void Show()
    {
        // Selects the first button only if it was shown by CreateBtnList; otherwise the selection
        // is left unchanged.
        if (btnList != null && btnList[0].gameObject.activeSelf)
        {
            SelectBtnClick(btnList[0]);
        }
    }

    //显示
    public void Show(int _dailyType)
    {
        if (btnList != null)
        {
            for(int i = 0; i < btnList.Count; i++)
            {
                if(btnList[i].GetDailyType() == _dailyType && btnList[i].gameObject.activeSelf)
                {
                    SelectBtnClick(btnList[i]);
                    return;
                }
            }
        }
    }

    //选择按钮点击
    public void SelectBtnClick(YKQUiDailySelectBtn _btn)
    {
        // A null button changes nothing. Otherwise its type becomes the page's dailyType, and only
        // its select image is shown.
        if (_btn != null)
        {
            dailyType = _btn.GetDailyType();
            if (btnList != null)
            {
                for (int i = 0; i < btnList.Count; i++)
                {
                    if (btnList[i] == _btn)
                    {
                        btnList[i].selectImg.gameObject.SetActive(true);
                    }
                    else
                    {
                        btnList[i].selectImg.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    //加速
    public void StartFast(int _dailyType, int _second, int _stroyID)
    {
        // Starts the timer only on the first button whose type matches, whether or not that button
        // is active; with no match, nothing starts.
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                if (btnList[i].GetDailyType() == _dailyType)
                {
                    btnList[i].StartFast(_second, _stroyID);
                    break;
                }
            }
        }
    }

    //结束
    public void EndFast()
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].EndFast();
            }
        }
    }

    //立即完成加速
    public void FinishFastImmediately()
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].FinishFast();
            }
        }
    }

    //获取按钮
    public YKQUiDailySelectBtn GetSelectBtn(int _dailyType)
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                if (btnList[i].GetDailyType() == _dailyType)
                {
                    return btnList[i];
                }
            }
        }
        return null;
    }

    //获取选择的类型
    public int GetDailyType()
    {
        return dailyType;
    }
}
