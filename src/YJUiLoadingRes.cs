/*
 * Runs a resource download before content plays. LoadingRes asks the loading manager whether any
 * of the given video, audio or picture files still need loading; if none do, it finishes at once
 * through loadingCompleteFun. Otherwise the download starts straight away on a local-area network,
 * after a confirmation showing the size in MB when isTip is set, or silently when it is not. While
 * the download runs, Run turns the manager's per-file progress into an overall fraction shown by
 * YJUiLoadingResNormal, and the manager's complete or fail callback closes the panel and forwards
 * to the caller's delegates. Set the delegates before calling LoadingRes, because completion can
 * happen inside that call.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiLoadingRes : MonoBehaviour
{
    public YJUiLoadingResNormal normal;
    /// <summary>
    /// Caller-supplied callbacks, each null-checked before it is invoked. Clear does not reset
    /// them, so they carry over between loads.
    /// </summary>
    public LoadingCompleteFun loadingCompleteFun;
    public LoadingFailFun loadingFailFun;
    public LoadingStartFun loadingStartFun;
    private List<string> videoList;
    private List<string> audioList;
    private List<string> pictureList;
    /// <summary>
    /// Decides both whether to ask before downloading and whether the progress panel stays visible.
    /// </summary>
    private bool isTip;
    /// <summary>
    /// totalLoad counts progress in whole files across the batch, loadingProgress is the last
    /// per-file value seen, and loadingCount is the number of files being downloaded.
    /// </summary>
    private float totalLoad;
    private float loadingProgress;
    private float loadingCount;

    public void Init()
    {
        normal.Init();
    }

    public void Run(float _time)
    {
        // Progress is tracked only while the manager has an active request.
        if (MyGirl.loadingMgr.IsHaveWWW())
        {
            var progress = MyGirl.loadingMgr.GetProgress();
            // When progress rises within the same file, the difference is added; going from 0.2 to
            // 0.5 adds 0.3.
            if (progress > loadingProgress)
            {
                totalLoad += progress - loadingProgress;
                loadingProgress = progress;
            }
            else if (progress < loadingProgress && totalLoad > 0f)
            {
                totalLoad += 1f - loadingProgress + progress;
                loadingProgress = progress;
            }

            if (normal != null)
            {
                // Dividing by the file count gives the overall fraction; 2.5 of 5 files shows 0.5,
                // which is 50%.
                normal.SetProgress(totalLoad / loadingCount);
            }
        }
    }

    public void Clear()
    {
        videoList = null;
        audioList = null;
        pictureList = null;
        // isTip goes back to its default of true.
        isTip = true;
        totalLoad = 0f;
        loadingProgress = 0f;
        loadingCount = 0f;
    }

    public void UpdateUi()
    {
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        normal.Close();
        gameObject.SetActive(false);
    }

    public void LoadingRes(List<string> _videoList, List<string> _audioList, List<string> _pictureList, bool _isTip = true)
    {
        // The progress panel is reset and shown first; LoadingRes() hides it again later when
        // isTip is false.
        normal.Clear();
        normal.Open();
        isTip = _isTip;
        StartLoadingRes(_videoList, _audioList, _pictureList);
    }

    private void StartLoadingRes(List<string> _videoList, List<string> _audioList, List<string> _pictureList)
    {
        // True means something still needs fetching. The lists are stored in fields because the
        // confirmed path runs later, from the tip callback.
        if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, _audioList, _pictureList))
        {
            videoList = _videoList;
            audioList = _audioList;
            pictureList = _pictureList;

            // On a local-area network the download starts without asking, whatever isTip is.
            if (MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork)
            {
                this.LoadingRes();
                return;
            }

            var resSize = MyGirl.loadingMgr.loadingRes.GetDownloadResSize();

            // When the size is not positive, no download starts and neither callback runs.
            if (resSize > 0f)
            {
                if (isTip)
                {
                    MyGirl.sceneMgr.yj.ui.tip.Open2("需要下载" + resSize + "MB资源，是否下载？");
                    MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = LoadingRes;
                }
                else
                {
                    this.LoadingRes();
                }
            }
            return;
        }

        // Nothing needs downloading, so the panel closes and completion is reported synchronously
        // within LoadingRes.
        Close();
        if (loadingCompleteFun != null)
        {
            loadingCompleteFun();
        }
    }

    private void LoadingRes()
    {
        if (loadingStartFun != null)
        {
            loadingStartFun();
        }

        // The counters restart at zero for each batch, so Run measures only this download.
        totalLoad = 0f;
        loadingProgress = 0f;
        loadingCount = MyGirl.loadingMgr.loadingRes.GetDownLoadCount();
        Open();

        if (isTip)
        {
            normal.Open();
        }
        else
        {
            normal.Close();
        }

        // The manager's callbacks are set before StartLoading so that its completion or failure
        // reaches this panel.
        MyGirl.loadingMgr.loadingComplete = LoadingResComplete;
        MyGirl.loadingMgr.loadingFail = LoadingResFail;
        MyGirl.loadingMgr.StartLoading(videoList, audioList, pictureList);
    }

    private void LoadingResComplete()
    {
        // Close clears state before the callback runs, so the caller can start another load from
        // inside it.
        Close();
        if (loadingCompleteFun != null)
        {
            loadingCompleteFun();
        }
    }

    private void LoadingResFail()
    {
        Close();
        if (loadingFailFun != null)
        {
            loadingFailFun();
        }
    }

    public delegate void LoadingCompleteFun();
    public delegate void LoadingFailFun();
    public delegate void LoadingStartFun();
}


public class YJUiLoadingResNormal : MonoBehaviour
{
    public RawImage bgImg;
    public Text progressText;
    public Image progressBarBg;
    public Image progressBar;

    public void Init()
    {
        progressText.text = "正在加載：0%";
        progressBar.fillAmount = 0f;
        Close();
    }

    public void Clear()
    {
        progressText.text = "正在加載：0%";
        progressBar.fillAmount = 0f;
    }

    public void UpdateUi()
    {

    }

    public void Open()
    {
        // The background is chosen by story mode; when neither mode matches, the previous texture
        // stays.
        if (MyGirl.dataMgr.stroy.IsYJ())
        {
            bgImg.texture = MyGirl.sceneMgr.yj.resources.GetLoadingResBg();
            bgImg.SetNativeSize();
        }
        else if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            bgImg.texture = MyGirl.sceneMgr.yj.resources.GetLoadingResYKQBg();
            bgImg.SetNativeSize();
        }

        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void SetProgress(float _progress)
    {
        // The percentage is cut to five characters rather than rounded: a progress of 0.123456
        // gives "12.3456", which becomes "12.34", and 1 gives "100".
        var value = (_progress * 100).ToString();

        if (value.Length > 5)
        {
            value = value.Substring(0, 5);
        }

        progressText.text = "正在加載：" + value + "%";
        progressBar.fillAmount = _progress;
    }

    public bool IsOpen()
    {
        return gameObject.activeSelf;
    }
}
