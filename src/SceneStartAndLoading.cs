/*
 * Drives the start screen for one chosen stroy ID through selection, connection, download and
 * entry. Init builds the UI and puts a video background behind it, choosing the clip by stroy
 * type. Clicking start sends SelectStroy once. SelectComplete drops the current connection and
 * connects to the stroy server, and on success a session-open command is sent. SessionOpen then
 * sends a login with the stroy sign. StartLoading hands progress, completion and failure callbacks
 * to the loading manager, and LoadingComplete parses config and reports the finish. StartStroy
 * replaces this screen with the stroy scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// 视频资源

public class SceneStartAndLoadingResources : MonoBehaviour
{    

    // 毓秀背景视频

    public VideoClip yjBgVideo;
    /// <summary>
    /// This clip is used when the selected stroy is YKQ. The yj clip, or the sh clip in place of
    /// it, is used when the stroy is YJ.
    /// </summary>
    public VideoClip ykqBgVideo;

    // 兽化背景视频

    public VideoClip shBgVideo;

    // 初始化
    public void Init()
    {
      
    }

}

/// 开始和加载

public class SceneStartAndLoading : MonoBehaviour
{

    // 资源

    public SceneStartAndLoadingResources resources;

    // 组件

    public Image bgImg;
    public Button startBtn;
    public Button startAgainBtn;
    public Text loadingTipText;
    /// <summary>
    /// loadingBar is the container that gets shown or hidden, and barImg is the image whose
    /// fillAmount shows progress from 0 to 1.
    /// </summary>
    public Image loadingBar;
    public Image barImg;

    // 视频背景

    private MyVideoPlayer videoBg;

    // 选中的剧本

    private int selectStroyID;

    // 是否可以选择

    private bool isCanSelect; 

    // 初始化

    public void Init(int _selectStroyID)
    {
        resources.Init();

        // 隐藏 背景
        this.bgImg.gameObject.SetActive(false);

        // 选中的剧本
        this.selectStroyID = _selectStroyID;

        // 进度条
        this.loadingBar.gameObject.SetActive(false);

        // 进度文本
        this.loadingTipText.text = "";
        // The tip text stays hidden until StartLoading decides between text and bar.
        this.loadingTipText.gameObject.SetActive(false);

        // 按钮事件
        this.startBtn.onClick.AddListener(StartBtnClick);
        this.startAgainBtn.onClick.AddListener(StartAgainBtnClick);
        // The retry button stays hidden until TipLoadingSizeCancel shows it.
        this.startAgainBtn.gameObject.SetActive(false);

        // Both the video prefab and the canvas root are needed; otherwise the static bgImg is
        // shown instead.
        if (MyGirl.resourcesMgr.lab.myVideoPlayerObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
        {
            GameObject go = GameObject.Instantiate(MyGirl.resourcesMgr.lab.myVideoPlayerObj , this.transform);
            // On 4:3 the prefab's own x/y scale is kept. Otherwise the scale becomes the canvas
            // size, forced to 16:9 by width: a 1080×2340 canvas gives 46 ≠ 177, so y = 1080 / 16 ×
            // 9 = 607.5.
            if (MyGirl.sceneMgr.Is43Scene())
            {
                go.transform.localScale = new Vector3(go.transform.localScale.x, go.transform.localScale.y, 1);
            }
            else
            {
                RectTransform rt = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>();
                go.transform.localScale = new Vector3(rt.rect.width, rt.rect.height, 1);
                MyGirl.sceneMgr.Check169Scale(go);
            }
                
            go.transform.localPosition = Vector3.zero;
            // Earlier siblings draw first in UI, so index 0 puts the video behind the buttons and
            // bars.
            go.transform.SetSiblingIndex(0);    // 放到最底层 

            this.videoBg = go.GetComponent<MyVideoPlayer>();
            this.videoBg.Init(VideoSource.VideoClip);

            // A YJ stroy plays the sh clip when IsCloseLoadingBar() returns 2 or isapp is set, and
            // the yj clip otherwise. A stroy that is neither YJ nor YKQ leaves the player created
            // but never playing.
            if (MyGirl.dataMgr.stroy.IsYJ(_selectStroyID) && resources.yjBgVideo != null)
            {
                if(MyGirl.dataMgr.loading.IsCloseLoadingBar() == 2 || MyGirl.dataMgr.net.isapp)
                {
                    this.videoBg.SetVideoClip(resources.shBgVideo, true, -1, -1);
                }
                else
                {
                    this.videoBg.SetVideoClip(resources.yjBgVideo, true, -1, -1);
                }
                
                this.videoBg.Play();
            }
            else if (MyGirl.dataMgr.stroy.IsYKQ(_selectStroyID) && resources.ykqBgVideo != null)
            {
                this.videoBg.SetVideoClip(resources.ykqBgVideo, true, -1, -1);
                this.videoBg.Play();
            }
        }
        else
        {
            this.bgImg.gameObject.SetActive(true);
        }
        // 可以选择
        isCanSelect = true;     
    }

    // 销毁

    public void Destroy()
    {

    }

    // 运行

    public void Run(float _time)
    {

    }

    // 点击开始按钮

    private void StartBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // isCanSelect blocks repeat clicks until SelectComplete or SelectFail sets it back to
        // true.
        if (isCanSelect)
        {
            isCanSelect = false;
            // 发送选择剧本命令
            MyGirl.commandMgr.login.SelectStroy(selectStroyID);
            if (MyGirl.dataMgr.net.topIadShow)
            {
                // The ID falls back to GetFBUid when no account user is saved, and it also
                // prefixes the PlayerPrefs keys below.
                string userId = string.IsNullOrEmpty(MyGirl.dataMgr.account.GetUser()) ? MyGirl.dataMgr.account.GetFBUid() : MyGirl.dataMgr.account.GetUser();
                if (MyGirl.sdkMgr.gp != null)
                {
                    MyGirl.sdkMgr.gp.AdjustLink(userId);
                }


                if (selectStroyID == 2)
                {
                    // The banner is hidden only if this per-user key holds 1; the default 0 or any
                    // other value shows it. Stroy IDs other than 1 and 2 leave the banner alone.
                    if (PlayerPrefs.GetInt(userId + "401", 0) != 1)
                    {
                        if (MyGirl.sdkMgr.fb != null)
                        {
                            MyGirl.sdkMgr.fb.ShowBannerIad(false);
                        }
                    }
                    else
                    {
                        if (MyGirl.sdkMgr.fb != null)
                        {
                            MyGirl.sdkMgr.fb.HideBannerIad();
                        }
                    }
                }
                else if (selectStroyID == 1)
                {
                    if (PlayerPrefs.GetInt(userId + "19402", 0) != 1)
                    {
                        if (MyGirl.sdkMgr.fb != null)
                        {
                            MyGirl.sdkMgr.fb.ShowBannerIad(false);
                        }
                    }
                    else
                    {
                        if (MyGirl.sdkMgr.fb != null)
                        {
                            MyGirl.sdkMgr.fb.HideBannerIad();
                        }
                    }
                }
            }

        }
    }

    /// 点击开始再试一次

    private void StartAgainBtnClick()
    {

        MyGirl.sound.PlayBtnSound();

        // Retrying hides the button and reruns the whole StartLoading setup, including the
        // callback wiring.
        this.startAgainBtn.gameObject.SetActive(false); 
        this.StartLoading();
    }

    // 剧本选择完成

    public void SelectComplete()
    {
        this.isCanSelect = true;      

        //注销 进入游戏之后就关闭链接
        MyGirl.netMgr.Close();
        // The connected flag drops to false before reconnecting, and stays false until
        // ConnectSuccess sets it true again.
        MyGirl.dataMgr.net.SetIsConnect(false);
        this.Connect();
    }

    // 剧本选择失败

    public void SelectFail()
    {
        this.isCanSelect = true;
    }

    // 连接

    private void Connect()
    {
        // The callback is assigned before ConnectStroy so that it is already in place when the
        // connection completes.
        MyGirl.netMgr.connectComplete = ConnectSuccess;
        MyGirl.netMgr.ConnectStroy();
    }

    // 连接成功

    private void ConnectSuccess()
    {
        // 发送 剧情服会话打开
        MyGirl.dataMgr.net.SetIsConnect(true);
        // The chain continues in SessionOpen, which sends Login with the stroy sign.
        MyGirl.commandMgr.yj.SessionOpen();
    }

    /// 剧情服会话打开

    public void SessionOpen()
    {
        MyGirl.commandMgr.yj.Login(MyGirl.dataMgr.stroy.GetSign());
    }

    /// 登录完成

    public void LoginComplete()
    {
        // 隐藏开始按钮

        this.startBtn.gameObject.SetActive(false);          
    }

    // 开始加载

    public void StartLoading()
    {
        if (MyGirl.dataMgr.loading.IsLoadingFirst())
        {
            // The first-load flag only picks the tip text; LoadingComplete is where it is saved.
            loadingTipText.text = "进入恋爱世界吧";
        }
        else
        {
            loadingTipText.text = "序章：相识的第一天就感觉像是磁铁的正负极，互相被吸引，一闭上眼，曾经的在一起的一幕幕画面都在我的脑海...";
        }

        // A value of 1 shows text without a bar. Any other value shows the bar reset to empty.
        if (MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
        {
            this.loadingTipText.gameObject.SetActive(true);
            this.loadingBar.gameObject.SetActive(false);
        }
        else
        {
            this.loadingTipText.gameObject.SetActive(false);
            this.loadingBar.gameObject.SetActive(true);
            this.barImg.fillAmount = 0;
        }

        // The callbacks are set before StartLoading so that progress from the very start reaches
        // this screen.
        MyGirl.loadingMgr.loadingComplete = LoadingComplete;
        MyGirl.loadingMgr.loadingFail = LoadingFail;
        MyGirl.loadingMgr.loadingProgress = LoadingProgress;
        MyGirl.loadingMgr.StartLoading();
    }

    // 提示加载大小确定

    private void TipLoadingSizeOk()
    {
        // Unlike StartLoading, this path chooses bar visibility by first-load state, and it never
        // shows the tip text.
        if (!MyGirl.dataMgr.loading.IsLoadingFirst())
        {
            this.loadingBar.gameObject.SetActive(true);
            this.barImg.fillAmount = 0;
        }
        else
        {
            this.loadingBar.gameObject.SetActive(false);
        }

        // The tip callbacks are cleared so that a later tip cannot call back into this screen.
        MyGirl.sceneMgr.tip.okBtnClickFun = null;
        MyGirl.sceneMgr.tip.cancelBtnClickFun = null;
        MyGirl.loadingMgr.loadingComplete = LoadingComplete;
        MyGirl.loadingMgr.loadingFail = LoadingFail;
        MyGirl.loadingMgr.loadingProgress = LoadingProgress;
        MyGirl.loadingMgr.StartLoading();
    }

    // 提示加载大小取消
    private void TipLoadingSizeCancel()
    {
        MyGirl.sceneMgr.tip.okBtnClickFun = null;
        MyGirl.sceneMgr.tip.cancelBtnClickFun = null;

        // Cancel leaves only the retry button, which restarts through StartLoading.
        this.startAgainBtn.gameObject.SetActive(true);
        this.loadingBar.gameObject.SetActive(false);
    }

    /// 加载完成 

    private void LoadingComplete()
    {
        MyGirl.dataMgr.loading.SaveIsLoadingFirst();
        // The callbacks are cleared first so that later calls from the loading manager no longer
        // reach this object.
        MyGirl.loadingMgr.loadingComplete = null;
        MyGirl.loadingMgr.loadingFail = null;
        MyGirl.loadingMgr.loadingProgress = null;
        // The bar is forced full whatever the last progress value was.
        this.barImg.fillAmount = 1;

        // 解析配置
        MyGirl.configMgr.Analytical();

        // 发送登录完成命令
        MyGirl.commandMgr.yj.LoadingFinish();
    }

    /// 加载失败

    private void LoadingFail()
    {

    }

    /// 加载进度

    private void LoadingProgress(float _current, float _total)
    {
        if (_total != 0)
        {
            // The zero check avoids dividing by zero. For example, 30 of 120 gives a fill of 0.25.
            this.barImg.fillAmount = _current / _total;
        }
    }

    // 开始剧情
    public void StartStroy()
    {
        // OpenScene's CloseScene destroys this screen before the stroy scene is created, so
        // nothing should run on this object after this call.
        MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.STROY);
    }
}
