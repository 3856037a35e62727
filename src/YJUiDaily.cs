/*
 * Runs the daily-task page. Init gives the buttons in btnList the seven daily types in a fixed
 * order, and selecting one shows its power cost. Start sends a StartDaily command, and the server
 * reply StartDailyComplete either starts the selected button's timer or, for a fast run, shows the
 * stat gain at once. Run forwards the frame time to every button; when a timer ends, the button
 * calls EndDaily here, which sends FinishDaily, and EndDailyComplete then shows the gain. The
 * shared isStart flag blocks a second start while one is pending or running.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiDaily : MonoBehaviour
{
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public Button startBtn;
    public Button finishBtn;
    public Text powerText;
    public List<YJUiDailyBtn> btnList;

    /// <summary>
    /// 选中的按钮
    /// </summary>
    private YJUiDailyBtn selectBtn;
    /// <summary>
    /// 正在进行
    /// </summary>
    private bool isStart = false;


    //************************************初始化相关方法start************************************

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);
        startBtn.onClick.AddListener(StartBtnClick);
        finishBtn.onClick.AddListener(FinishBtnClick);

        // Becomes visible only once the server confirms a normal start.
        finishBtn.gameObject.SetActive(false);

        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.POWER, YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.FAVOR);

        powerText.text = "";

        // Buttons are matched to types by list position; buttons past the seventh are initialised
        // but keep the NULL type.
        if (btnList != null)
        {
            List<YJDataDailyDef.DailyType> typeList = new List<YJDataDailyDef.DailyType>();
            typeList.Add(YJDataDailyDef.DailyType.FAVOR);
            typeList.Add(YJDataDailyDef.DailyType.TALENT);
            typeList.Add(YJDataDailyDef.DailyType.HEART);
            typeList.Add(YJDataDailyDef.DailyType.HEALTH);
            typeList.Add(YJDataDailyDef.DailyType.GCHARM);
            typeList.Add(YJDataDailyDef.DailyType.GHEART);
            typeList.Add(YJDataDailyDef.DailyType.GHOT);

            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Init();

                if (i < typeList.Count)
                {
                    btnList[i].SetData(typeList[i]);
                }
            }
        }

        // Close runs Clear, which calls into the tip UI, so that UI must be ready before this
        // Init.
        Close();
    }
    //************************************初始化相关方法end************************************



    //************************************按钮点击相关方法start************************************

    /// <summary>
    /// 返回按钮点击
    /// </summary>
    void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);

        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.DAILY);
    }

    /// <summary>
    /// 开始按钮点击
    /// </summary>
    void StartBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // isStart is set before the reply arrives so repeated clicks send only one command; a
        // click while a daily is pending or running, with something selected, does nothing.
        if (selectBtn != null && !isStart)
        {
            isStart = true;

            MyGirl.commandMgr.yj.StartDaily(selectBtn.GetDailyType());
        }
        else if (selectBtn == null)
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("请选择日常项目", true, true);
        }
    }

    /// <summary>
    /// 完成按钮点击
    /// </summary>
    void FinishBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Nothing is finished here; while a daily runs the button only shows a tip.
        if (isStart)
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("前往主界面礼包中购买加速礼包，可获得永久一键完成所有日常", true, true);
        }
    }
    //************************************按钮点击相关方法end************************************



    //************************************界面显示相关方法start************************************
    /// <summary>
    /// 每帧刷新
    /// </summary>
    public void Run(float _time)
    {
        // _time must be on the same clock as Time.time, because each button records its start with
        // Time.time.
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Run(_time);
            }
        }
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void Clear()
    {
        // Resets every button's selection and timer as well as the local state, so a running
        // daily's progress is not carried over a reopen.
        MyGirl.sceneMgr.yj.ui.tip.Clear();

        startBtn.gameObject.SetActive(true);
        finishBtn.gameObject.SetActive(false);

        powerText.text = "";

        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Unselect();
                btnList[i].EndDaily();
            }
        }

        selectBtn = null;
        isStart = false;
    }

    /// <summary>
    /// 更新显示
    /// </summary>
    public void UpdateUi()
    {
        UpdateRoleInfo();
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open(YJDataDailyDef.DailyType _type = YJDataDailyDef.DailyType.NULL)
    {
        // Clear runs before the buttons' Open so each opens without a selection or a timer.
        Clear();

        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                btnList[i].Open();
            }
        }

        gameObject.SetActive(true);

        // With the default NULL only buttons left without a type match, so when every button has a
        // type nothing is selected.
        Select(_type);
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }

    public void Select(YJDataDailyDef.DailyType _type)
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; i++)
            {
                // If several buttons share the type, the last one becomes selectBtn, although all
                // of them show as selected.
                if (btnList[i].GetBtnType() == _type)
                {
                    btnList[i].Select();

                    selectBtn = btnList[i];
                    // Power is shown as a cost, so power 5 gives "-5".
                    powerText.text = "-" + selectBtn.GetPower().ToString();
                }
                else
                {
                    btnList[i].Unselect();
                }
            }
        }
    }

    public void Select(YJUiDailyBtn _btn)
    {
        // Clicking the button that is already selected changes nothing; clicking again does not
        // deselect.
        if (selectBtn == null)
        {
            selectBtn = _btn;
            selectBtn.Select();
            powerText.text = "-" + selectBtn.GetPower().ToString();
        }
        else
        {
            if (selectBtn != _btn)
            {
                selectBtn.Unselect();

                selectBtn = _btn;
                selectBtn.Select();
                powerText.text = "-" + selectBtn.GetPower().ToString();
            }
        }
    }
    //************************************界面显示相关方法end************************************



    //************************************服务器相关方法start************************************
    public void StartDailyComplete(int _dailyType, int _dailyTime, int _dailyValue, int _isFast)
    {
        // _isFast 0 is a normal start with a timer of _dailyTime; 1 finishes at once and shows
        // _dailyValue; any other value only clears the pending flag.
        if (_isFast == 0) //普通开始
        {
            isStart = true;

            startBtn.gameObject.SetActive(false);
            finishBtn.gameObject.SetActive(true);

            // The timer starts only if the current selection still has the daily type named in the
            // reply.
            if (selectBtn != null && selectBtn.GetDailyType() == _dailyType)
            {
                selectBtn.StartDaily(_dailyTime);
            }
        }
        else if (_isFast == 1) //快速完成
        {
            isStart = false;

            ShowDailyValue(_dailyType, _dailyValue);
        }
        else
        {
            isStart = false;
        }
    }

    public void StartDailyFail(int _failRes)
    {
        isStart = false;

        MyGirl.sceneMgr.yj.ui.errorTip.StartDailyFail(_failRes);
    }

    public void EndDailyComplete(int _dailyType, int _dailyValue)
    {
        ShowDailyValue(_dailyType, _dailyValue);
    }

    public void EndDailyFail(int _failRes)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.EndDailyFail(_failRes);
    }

    public void EndDaily(int _dailyType)
    {
        // Ignored unless isStart is set; the flag is cleared before the command goes out, so one
        // finish is sent per start.
        if (isStart)
        {
            startBtn.gameObject.SetActive(true);
            finishBtn.gameObject.SetActive(false);

            isStart = false;

            MyGirl.commandMgr.yj.FinishDaily(_dailyType);
        }
    }

    private void ShowDailyValue(int _dailyType, int _dailyValue)
    {
        // Values of zero or less show nothing. The type numbers follow YJUiDailyBtn.SetData: 1
        // favor, 2 heart, 3 talent, 4 health, 5 gCharm, 6 gHeart, 7 gHot; any other number shows
        // nothing.
        if (_dailyValue > 0)
        {
            if (_dailyType == 1)
            {
                //好感度
                MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.FAVOR, _dailyValue);
            }
            else if (_dailyType == 4)
            {
                //精力
                MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.HEALTH, _dailyValue);
            }
            else if (_dailyType == 2)
            {
                //男心情
                MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.HEART, _dailyValue);
            }
            else if (_dailyType == 3)
            {
                //修养
                MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.TALENT, _dailyValue);
            }
            else if (_dailyType == 5)
            {
                //魅力
                MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.GCHARM, _dailyValue);
            }
            else if (_dailyType == 6)
            {
                //女心情
                MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.GHEART, _dailyValue);
            }
            else if (_dailyType == 7)
            {
                //活力
                MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.GHOT, _dailyValue);
            }
        }
    }
    //************************************服务器相关方法end************************************
}
