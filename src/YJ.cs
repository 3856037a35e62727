/*
 * Sets up the YJ scene's subsystems and runs its first data load. Init creates or initializes
 * resources, code, data, timer, story messages, UI and sound, then arms isInitFirst and sends the
 * GetMyInfo request. CheckIsInitFirst acts once per Init: it shows a wait mask, passes role info
 * to the SDK object of the active login channel and sends a batch of 15 list requests.
 * InitDataFinish counts completions of that batch and, on the last one, removes the mask and
 * starts the guide. Run ticks the timer, story messages and UI each frame, and ExitToLogin clears
 * their state.
 */
using UnityEngine;

public class YJ : MonoBehaviour {
    /// <summary>
    /// resources and ui are never created here, so both must be assigned before Init runs, because
    /// Init calls their Init directly.
    /// </summary>
    public YJResources resources;
    public YJCode code;
    public YJData data;
    public YJTimer timer;
    public YJStroyMessage stroyMsg;
    public YJUi ui;
    public YJSound sound;
    /// <summary>
    /// isInitFirst lets CheckIsInitFirst act only once after each Init; isInitData limits
    /// InitDataFinish to the period while the request batch is outstanding.
    /// </summary>
    private bool isInitFirst = false;
    private bool isInitData = false;
    /// <summary>
    /// initDataCount counts InitDataFinish calls until it equals initDataTotal.
    /// </summary>
    private int initDataTotal = 0;
    private int initDataCount = 0;
    public void Init() {
        MyGirl.dataMgr.login.SetIsBackToSceneLogin(false);
        resources.Init();
        code = new YJCode();
        code.Init();
        data = new YJData();
        data.Init();
        timer = new YJTimer();
        timer.Init();
        stroyMsg = new YJStroyMessage();
        stroyMsg.Init();
        ui.Init();
        sound = new YJSound();
        sound.Init();
        isInitFirst = true;
        isInitData = false;
        initDataTotal = 0;
        initDataCount = 0;
        // Sent last, once every subsystem it might feed has been created.
        MyGirl.commandMgr.yj.GetMyInfo();
    }
    public void Destroy() {

    }
    /// <summary>
    /// The null checks let Run be called before Init, while timer and stroyMsg have not been
    /// created yet.
    /// </summary>
    public void Run (float _time) {
        if (timer != null) {
            timer.Run(_time);
        }
        if (stroyMsg != null) {
            stroyMsg.Run(_time);
        }
        if (ui != null) {
            ui.Run(_time);
        }
    }
    /// <summary>
    /// Only data, timers, story messages, UI effects and sound are cleared; the UI panels and
    /// resources keep their state.
    /// </summary>
    public void ExitToLogin() {
        data.Clear();
        timer.Clear();
        stroyMsg.Clear();
        ui.effect.Clear();
        sound.Clear();
    }
    public void CheckIsInitFirst() {
        if (isInitFirst) {
            MyGirl.sceneMgr.waitMask.SetData(MyGirl.sceneMgr.yj.resources.GetYJRoot(), 0f);
            MyGirl.sceneMgr.waitMask.Open("遊戲初始化中");
            // Flipping both flags here makes a repeated call do nothing and starts the completion
            // count for InitDataFinish.
            isInitFirst = false;
            isInitData = true;
            // 进入游戏
            if (MyGirl.dataMgr.login.IsKCDaLuChannel() && MyGirl.sdkMgr.kc != null && MyGirl.sdkMgr.kc.IsInit()) {
                MyGirl.sdkMgr.kc.RoleInfo();
            }
            if (MyGirl.dataMgr.login.IsXDNAChannel() && MyGirl.sdkMgr.xdna != null) {
                MyGirl.sdkMgr.xdna.SetUser();
                MyGirl.sdkMgr.xdna.SetName();
            }
            if (MyGirl.dataMgr.login.IsSHANZHUChannel() && MyGirl.sdkMgr.shanzhu != null) {
                MyGirl.sdkMgr.shanzhu.SetUserInfo();
            }
            // Must equal the number of requests sent below (15), because InitDataFinish closes the
            // wait mask only when its count reaches exactly this value; change both together.
            initDataTotal = 15;
            initDataCount = 0;
            // 请求 装备
            MyGirl.commandMgr.yj.GetEquipList();
            // 请求 商店
            MyGirl.commandMgr.yj.GetShopList();
            // 请求 签到记录
            MyGirl.commandMgr.yj.GetSignInfo();
            // 请求 当月活动活动记录
            MyGirl.commandMgr.yj.GetActivityList();
            // 请求 所有微信记录
            MyGirl.commandMgr.yj.GetWeiXinRecordList();
            // 请求 所有电话记录
            MyGirl.commandMgr.yj.GetPhoneRecordList();
            // 请求 所有剧情记录
            MyGirl.commandMgr.yj.GetStroyLine();
            // 请求 邮件
            MyGirl.commandMgr.yj.GetMailList();
            // 请求 衣橱
            MyGirl.commandMgr.yj.GetWardrobeList();
            // 请求 公司
            MyGirl.commandMgr.yj.GetCharacterList();
            // 请求 传情
            MyGirl.commandMgr.yj.GetChapterList();
            // 请求 图鉴
            MyGirl.commandMgr.yj.GetGalleryList();
            // 请求 冲榜记录
            MyGirl.commandMgr.yj.GetLastRankList();
            // 请求 邀请码记录
            MyGirl.commandMgr.yj.GetInvitationInfo();
            // 请求 月卡信息
            MyGirl.commandMgr.yj.GetMoonCardInfo();
        }
    }
    public void InitDataFinish() {
        // Calls made before CheckIsInitFirst, or after the batch has finished, are ignored.
        if (isInitData) {
            initDataCount += 1;
            // Example: the 15th call makes the count equal initDataTotal and switches counting
            // off, so later calls have no effect.
            if (initDataCount == initDataTotal) {
                isInitData = false;
                MyGirl.sceneMgr.waitMask.Clear();
                MyGirl.sceneMgr.yj.ui.index.bottomMenu.UpdateUi();
                MyGirl.sceneMgr.yj.ui.guide.StartGuide();
                // The activity panel opens only if StartGuide left no guide running and net.isapp
                // is false.
                if (!MyGirl.sceneMgr.yj.ui.guide.IsGuideNow()) {
                    if (!MyGirl.dataMgr.net.isapp) {
                        MyGirl.sceneMgr.yj.ui.index.activity.Open();
                    }
                }
            }
        }
    }
}
