/*
 * Sets up the main game scene. Init creates the recharge, time, code and data helpers, initializes
 * the scene's resources and UI, sets the background music and requests the player's info.
 * GetMyInfoFinish refreshes the role display on every run. On its first run after Init, it also
 * refreshes settings, checks the first video and requests the rest of the player's data.
 */
using UnityEngine;
using UnityEngine.UI;


public class YKQ : MonoBehaviour {
    public YKQTimeController timeController;
    public YKQCode code;
    public YKQData data;
    public YKQResources resources;
    public YKQUi ui;

    public RechargeMgr recharge;

    private bool isInitFirst;

    public void Init() {
        MyGirl.dataMgr.login.SetIsBackToSceneLogin(false);

        // These helpers are rebuilt on every Init, replacing any earlier instances.
        recharge = new RechargeMgr();
        recharge.Init();

        timeController = new YKQTimeController();
        timeController.Init();

        code = new YKQCode();
        code.Init();

        data = new YKQData();
        data.Init();

        resources.Init();
        ui.Init();

        BgMusic();

        // Set just before the info request so that the next GetMyInfoFinish does the one-time
        // loading.
        this.isInitFirst = true;
        
        MyGirl.commandMgr.ykq.GetMyInfo();
    }

    public void Destroy() {

    }

    public void Run(float _time) {
        if (ui != null) {
            ui.Run(_time);
        }

        if (timeController != null) {
            timeController.Run(_time);
        }
    }

    // 注：所有玩家信息都在此回调中做！！！！！！
    public void GetMyInfoFinish() {
        ui.UpdateRoleInfo();

        // The role info goes to MyGirl.sdkMgr.kc only on that channel and only once that SDK is
        // initialized.
        if (MyGirl.dataMgr.login.IsKCDaLuChannel() && MyGirl.sdkMgr.kc != null && MyGirl.sdkMgr.kc.IsInit()) {
            MyGirl.sdkMgr.kc.RoleInfo();
        }
        
        // 只有首次获取到玩家信息才会下载玩家数据 此时游戏中的其他请求已发送
        if (isInitFirst) {
            isInitFirst = false;

            // 先更新再下载玩家数据 否则会因为一些数据未缓存导致界面更新失败
            ui.gameSet.UpdateUi();
            ui.index.CheckFirstVideo();
            
            MyGirl.commandMgr.ykq.GetStroyLine();
            MyGirl.commandMgr.ykq.GetCalendar(data.role.week);
            MyGirl.commandMgr.ykq.GetEventList();
            MyGirl.commandMgr.ykq.GetWeiXinRecordList();
            MyGirl.commandMgr.ykq.GetPhoneRecordList();
            MyGirl.commandMgr.ykq.GetEquipList();
            MyGirl.commandMgr.ykq.GetSignInfo();
            MyGirl.commandMgr.ykq.GetMemoryList();
            MyGirl.commandMgr.ykq.GetMemorandumList();
            MyGirl.commandMgr.ykq.GetEventDataList();
            MyGirl.commandMgr.ykq.GetShopList();
            MyGirl.commandMgr.ykq.GetActivityList();
            MyGirl.commandMgr.ykq.GetLiveInfo();
            MyGirl.commandMgr.ykq.GetWardrobeList();
        }
    }

    private void BgMusic() {
        // Reads the music through MyGirl.sceneMgr.ykq; with no clip set, SetBgMusic is not called.
        if (MyGirl.sceneMgr.ykq.resources.bgMusic != null) {
            MyGirl.sound.SetBgMusic(MyGirl.sceneMgr.ykq.resources.bgMusic);
        }
    }
}
