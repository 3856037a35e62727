/*
 * Shows one memorandum task at a time in a panel with two tabs, job and event, and lets the player
 * page through the tasks of the selected tab and claim a finished task's reward. Init wires the
 * buttons and hides the panel. Show opens it on the job tab. The tab and paging handlers ask the
 * memorandum data for the item at the pair (selectType, showIndex), store it in memorandumData,
 * then call Clear and UpdateUi to redraw. Claiming takes a role-data copy with CopyData and
 * StartData before sending the claim command, and GetPrize later closes that copy with EndData and
 * Clear.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiMemorandum : MonoBehaviour 
{
    //任务类型（YKQWeekTask.type，0为无配置）
    public enum MEMORANDUM_TYPE { JOB = 1, EVENT = 2 }

    //任务状态（YKQDataMemorandumItem.state）
    public enum TaskState { Runing = YKQDataMemorandumDef.STATE_RUNING, Finsh = YKQDataMemorandumDef.STATE_FINISH, Get = YKQDataMemorandumDef.STATE_PRIZE, Timeout = YKQDataMemorandumDef.STATE_OVER_TIME }

    //备忘录标题
    public Text prizeTitleText;

    //工作历练
    public Image jobBtnImg;
    /// <summary>
    /// Highlight image of the event tab; the tab handlers and UpdateUi show it or jobBtnImg,
    /// depending on selectType.
    /// </summary>
    public Image loveBtnImg;
    /// <summary>
    /// Background images mark the tab that is not selected: JobBtnClick hides jobBtnBgImg and shows
    /// loveBtnBgImg, and LoveBtnClick does the reverse.
    /// </summary>
    public Image jobBtnBgImg;
    public Image loveBtnBgImg;

    //任务名称
    public Text nameText;

    //任务条件描述
    public Text descText;

    //任务描述
    public Text taskText;
    /// <summary>
    /// Receives the config's eventdesc, while taskText above it gets the target text plus a
    /// progress count.
    /// </summary>
    public Text taskDescText;

    //下一个任务按钮
    public Button nextBtn;

    //上一个任务按钮
    public Button previousBtn;

    //关闭按钮
    public Button closeBtn;

    //一级菜单切页按钮
    public Button jobBtn;
    public Button loveBtn;

    //领取奖励按钮
    public Button getBtn;

    //任务状态提示
    public Image runingTipImg;
    /// <summary>
    /// finishTipImg is shown both for a finished task and for one whose reward was already claimed;
    /// getedImg tells those two cases apart.
    /// </summary>
    public Image finishTipImg;
    public Image overTimeTipImg;
    public Image getedImg;

    //奖励物品
    public List<YKQUiMemorandumPrizeItem> prizeItem;

    //当前显示的任务数据
    private YKQDataMemorandumItem memorandumData;

    //当前显示的索引
    private int showIndex;

    //当前选择的类型
    private int selectType;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // The title text is set once here, but Clear hides its GameObject, and only UpdateUi shows
        // it again, when a task has a valid reward list.
        prizeTitleText.text = MyGirl.language.ykq.Memorandum(1, null);

        // Clear also calls Init on every prize slot, which hides the slots and destroys any open
        // item tip.
        Clear();

        // Listeners are added on every call, so Init is expected to run once; a second call would
        // register each handler again and run every click twice.
        nextBtn.onClick.AddListener(NextBtnClick);
        previousBtn.onClick.AddListener(PreviousBtnClick);
        closeBtn.onClick.AddListener(CloseBtnClick);
        jobBtn.onClick.AddListener(JobBtnClick);
        loveBtn.onClick.AddListener(LoveBtnClick);
        getBtn.onClick.AddListener(GetBtnClick);

        // With memorandumData null, UpdateUi does nothing until a tab or paging handler finds an
        // item.
        memorandumData = null;
        showIndex = 0;
        selectType = 0;

        Hide();
    }

    /// <summary>
    /// 计时器
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {

    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        // Turns off the highlight effects on the menu's love button and the power button while the
        // panel is open; CloseBtnClick turns them back on.
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        // Gives the wait mask and the prize tip this panel's transform, then clears both before
        // the panel becomes visible.
        MyGirl.sceneMgr.waitMask.SetData(transform, 0.0f);
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0.0f);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        gameObject.SetActive(true);
        // Opening always lands on the job tab at index 0, and this also plays the button sound.
        JobBtnClick();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //刷新UI
    public void UpdateUi()
    {
        // Redraws only while the panel is active and a task is selected.
        if (gameObject.activeSelf && memorandumData != null)
        {
            // Refetches the item at the current type and index, so a state that changed after a
            // claim is picked up on the next call.
            memorandumData = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex);

            if (selectType == (int)MEMORANDUM_TYPE.JOB)
            {
                jobBtnImg.gameObject.SetActive(true);
                loveBtnImg.gameObject.SetActive(false);
            }
            else if (selectType == (int)MEMORANDUM_TYPE.EVENT)
            {
                jobBtnImg.gameObject.SetActive(false);
                loveBtnImg.gameObject.SetActive(true);
            }

            // When the task ID has no config entry, every text, tip and slot keeps the empty state
            // Clear left.
            ConfigDefYKQ.YKQWeekTask config = MyGirl.configMgr.ykq.GetWeekTask(memorandumData.ID);
            if (config != null)
            {
                //任务名称
                nameText.rectTransform.sizeDelta = new Vector2(nameText.fontSize * config.title.Length, nameText.rectTransform.rect.height);
                // The name box was just widened to fontSize times the title length, for example 24
                // × 5 = 120 for a five-character title, so the status tip can be placed after it.
                nameText.text = config.title;

                //任务条件描述
                descText.text = config.desc;

                //任务描述
                taskText.text = config.targetdesc + " (" + memorandumData.finishTime.ToString() + "/" + memorandumData.needTime.ToString() + ")";
                // taskText above reads like "target (2/5)", built from finishTime and needTime.
                taskDescText.text = config.eventdesc;

                // The status tip's x is the title's x plus the title width plus a 10-unit gap. For
                // example, a title at x = -200 with width 120 puts the tip at -70.
                Vector3 tipPos = nameText.transform.localPosition;
                tipPos.x += nameText.rectTransform.rect.width + 10.0f;

                // Each branch shows exactly one status tip. It takes y and z from overTimeTipImg,
                // so whichever tip is visible sits on the same row. Only a finished, unclaimed
                // task shows the claim button.
                if (memorandumData.state == (int)TaskState.Finsh)
                {
                    //任务状态
                    runingTipImg.gameObject.SetActive(false);
                    finishTipImg.gameObject.SetActive(true);
                    overTimeTipImg.gameObject.SetActive(false);
                    finishTipImg.transform.localPosition = new Vector3(tipPos.x, overTimeTipImg.transform.localPosition.y, overTimeTipImg.transform.localPosition.z);

                    //奖励领取
                    getBtn.gameObject.SetActive(true);
                    getedImg.gameObject.SetActive(false);
                }
                else if (memorandumData.state == (int)TaskState.Get)
                {
                    //任务状态
                    runingTipImg.gameObject.SetActive(false);
                    // A claimed task keeps the finish tip and swaps the claim button for the
                    // claimed image.
                    finishTipImg.gameObject.SetActive(true);
                    overTimeTipImg.gameObject.SetActive(false);
                    finishTipImg.transform.localPosition = new Vector3(tipPos.x, overTimeTipImg.transform.localPosition.y, overTimeTipImg.transform.localPosition.z);

                    //奖励领取
                    getBtn.gameObject.SetActive(false);
                    getedImg.gameObject.SetActive(true);
                }
                else if (memorandumData.state == (int)TaskState.Runing)
                {
                    //任务状态
                    runingTipImg.gameObject.SetActive(true);
                    // A running task hides the claim button and the claimed image. Any state
                    // outside the four handled here leaves all tips hidden as Clear set them.
                    finishTipImg.gameObject.SetActive(false);
                    overTimeTipImg.gameObject.SetActive(false);
                    runingTipImg.transform.localPosition = new Vector3(tipPos.x, overTimeTipImg.transform.localPosition.y, overTimeTipImg.transform.localPosition.z);

                    //奖励领取
                    getBtn.gameObject.SetActive(false);
                    getedImg.gameObject.SetActive(false);
                }
                else if (memorandumData.state == (int)TaskState.Timeout)
                {
                    //任务状态
                    runingTipImg.gameObject.SetActive(false);
                    // A timed-out task shows only the overtime tip and offers no claim.
                    finishTipImg.gameObject.SetActive(false);
                    overTimeTipImg.gameObject.SetActive(true);
                    overTimeTipImg.transform.localPosition = new Vector3(tipPos.x, overTimeTipImg.transform.localPosition.y, overTimeTipImg.transform.localPosition.z);

                    //奖励领取
                    getBtn.gameObject.SetActive(false);
                    getedImg.gameObject.SetActive(false);
                }

                //奖励道具
                List<int> itemIDList = MyGirl.utilString.CutStringToInt(config.items, ',');
                List<int> itemNumList = MyGirl.utilString.CutStringToInt(config.nums, ',');

                // Rewards are shown only when both lists parse, have equal lengths and are not
                // empty; otherwise the prize title stays hidden.
                if (prizeItem != null &&
                    itemIDList != null &&
                    itemNumList != null &&
                    itemIDList.Count == itemNumList.Count &&
                    itemIDList.Count > 0)
                {
                    prizeTitleText.gameObject.SetActive(true);
                    // Loops up to the smaller of the reward count and the slot count, so extra
                    // rewards get no slot. Slots left unfilled stay hidden from Clear.
                    for (int i = 0; i < (itemIDList.Count < prizeItem.Count ? itemIDList.Count : prizeItem.Count); i++)
                    {
                        prizeItem[i].SetData(itemIDList[i], itemNumList[i]);
                    }
                }
            }
        }
    }

    //清空
    public void Clear()
    {
        //任务名称
        prizeTitleText.gameObject.SetActive(false);
        // Clear empties the texts and hides every status widget. UpdateUi only shows what it
        // fills, so it relies on this reset before each redraw.
        nameText.text = "";

        //任务条件描述
        descText.text = "";

        //任务描述
        taskText.text = "";
        taskDescText.text = "";

        //工作历练
        jobBtnImg.gameObject.SetActive(false);
        loveBtnImg.gameObject.SetActive(false);

        //任务状态
        runingTipImg.gameObject.SetActive(false);
        finishTipImg.gameObject.SetActive(false);
        overTimeTipImg.gameObject.SetActive(false);

        //奖励领取
        getedImg.gameObject.SetActive(false);
        getBtn.gameObject.SetActive(false);

        //奖励道具
        if (prizeItem != null)
        {
            for (int i = 0; i < prizeItem.Count; i++)
            {
                // Init on each slot hides it and removes its item tip, so stale rewards from the
                // previous task disappear.
                prizeItem[i].Init();
            }
        }
    }

    /// <summary>
    /// Called by a prize slot when its item is clicked. It closes the tips of all other slots, so
    /// at most one reward tip is open.
    /// </summary>
    public void ClearPrizeItemEquipTip(YKQUiMemorandumPrizeItem _prizeItem)
    {
        if (prizeItem != null)
        {
            for (int i = 0; i < prizeItem.Count; i++)
            {
                if (prizeItem[i] != _prizeItem)
                {
                    prizeItem[i].ClearEquipTip();
                }
            }
        }
    }

    /// <summary>
    /// Closes the role-data copy that GetBtnClick opened with CopyData and StartData: EndData
    /// first, then Clear.
    /// </summary>
    public void GetPrize()
    {
        //修正数据
        MyGirl.sceneMgr.ykq.data.roleCopy.EndData();
        //保存数据
        MyGirl.sceneMgr.ykq.data.roleCopy.Clear();
    }

    #region Event

    private void GetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Claims only for a finished task. It opens the role-data copy before sending the command
        // and sends the item's own index rather than showIndex.
        if (memorandumData != null &&
            memorandumData.state == (int)TaskState.Finsh)
        {
            MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();
            MyGirl.sceneMgr.ykq.data.roleCopy.StartData();

            MyGirl.commandMgr.ykq.MemorandumGetPrize(memorandumData.index);
        }
    }

    private void PreviousBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Requests the neighbouring index (-1 when at the first item). A null result leaves the
        // index and the display unchanged, so the click only plays the sound.
        YKQDataMemorandumItem data = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex - 1);
        if (data != null)
        {
            memorandumData = data;
            showIndex = showIndex - 1;

            // Clears first, because UpdateUi does not hide slots or tips left over from the
            // previous task.
            Clear();
            UpdateUi();
        }
    }

    private void NextBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQDataMemorandumItem data = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex + 1);
        if (data != null)
        {
            memorandumData = data;
            showIndex = showIndex + 1;

            Clear();
            UpdateUi();
        }
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Clears and hides the panel, then restores the button effects that Show turned off.
        Clear();
        Hide();

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    private void JobBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Switching tabs restarts at index 0 with no selection. If the tab has no item, the panel
        // stays cleared apart from the tab visuals set below.
        Clear();

        memorandumData = null;
        showIndex = 0;
        selectType = (int)MEMORANDUM_TYPE.JOB;

        // The tab highlight is set here directly, because UpdateUi does not run when the tab has
        // no item.
        jobBtnImg.gameObject.SetActive(true);
        jobBtnBgImg.gameObject.SetActive(false);
        loveBtnBgImg.gameObject.SetActive(true);

        YKQDataMemorandumItem data = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex);
        if (data != null)
        {
            memorandumData = data;
            UpdateUi();
        }
    }

    /// <summary>
    /// Mirrors JobBtnClick for the event type, with the highlight and background images swapped.
    /// </summary>
    private void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Clear();

        memorandumData = null;
        showIndex = 0;
        selectType = (int)MEMORANDUM_TYPE.EVENT;

        loveBtnImg.gameObject.SetActive(true);
        jobBtnBgImg.gameObject.SetActive(true);
        loveBtnBgImg.gameObject.SetActive(false);

        YKQDataMemorandumItem data = MyGirl.sceneMgr.ykq.data.memorandum.GetMemorandum(selectType, showIndex);
        if (data != null)
        {
            memorandumData = data;
            UpdateUi();
        }
    }

    #endregion
}
