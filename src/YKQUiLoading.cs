using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//loading
/// <summary>
/// Downloads media for the YKQ screens through LoadingMgr and shows a loading page while it runs.
/// The caller sets loadingComplete and loadingFail first, then starts a download; the callers have
/// already asked the player about the size. The page is made from YKQResources.loadingPage (on the
/// canvas root, over a random loading background) or loadingWardrobePage (inside the wardrobe),
/// and is destroyed when the download ends. Added at run time by YKQUi, so the page's parts are
/// found by name in the prefab.
/// </summary>
public class YKQUiLoading : MonoBehaviour
{
    public delegate void LoadingComplete();
    public delegate void LoadingFail();

    public LoadingComplete loadingComplete = null;
    public LoadingFail loadingFail = null;

    private GameObject loadingPage;
    private Text progressText;
    private Image progressBar;

    private float totalLoad;
    private float loadingProgress;
    private float loadingCount;

    public void Init()
    {
        loadingComplete = null;
        loadingFail = null;
        loadingPage = null;
        progressText = null;
        progressBar = null;
        totalLoad = 0f;
        loadingProgress = 0f;
        loadingCount = 0f;
    }

    public void Run(float _time)
    {
        if (loadingPage != null && MyGirl.loadingMgr.IsHaveWWW())
        {
            float _progress = MyGirl.loadingMgr.GetProgress();
            if (_progress > loadingProgress)
            {
                // The manager reports progress for the current file only. A rise adds the
                // difference. A drop means a new file has started, so the rest of the old file plus
                // the new progress is added. Example: 0.8 then 0.1 adds 0.2 + 0.1 = 0.3.
                totalLoad += _progress - loadingProgress;
                loadingProgress = _progress;
            }
            else if (_progress < loadingProgress && totalLoad > 0f)
            {
                totalLoad += 1f - loadingProgress + _progress;
                loadingProgress = _progress;
            }

            // totalLoad counts whole-file fractions, so with 4 files and totalLoad 1.0 the bar
            // shows 0.25.
            if (loadingCount > 0f)
            {
                SetProgress(totalLoad / loadingCount);
            }
        }
    }

    /// <summary>
    /// The list is taken as video names.
    /// </summary>
    public void StartLoading(List<string> _videoList)
    {
        StartLoading(_videoList, null, null);
    }

    public void StartLoading(List<string> _videoList, List<string> _audioList, List<string> _pictureList)
    {
        // Counts the files that will be fetched, for the progress bar.
        MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, _audioList, _pictureList);
        OpenPage(false, MyGirl.loadingMgr.loadingRes.GetDownLoadCount());

        // The callbacks are set before StartLoading, which completes at once when nothing needs
        // downloading.
        MyGirl.loadingMgr.loadingComplete = LoadingResComplete;
        MyGirl.loadingMgr.loadingFail = LoadingResFail;
        MyGirl.loadingMgr.StartLoading(_videoList, _audioList, _pictureList);
    }

    /// <summary>
    /// Downloads every resource of the config that is still missing or old. _count is the number of
    /// files, as LoadingRes.GetDownLoadCount gives after GetResidueResSize.
    /// </summary>
    public void StartLoadingResidueRes(int _count)
    {
        OpenPage(false, _count);

        MyGirl.loadingMgr.loadingComplete = LoadingResComplete;
        MyGirl.loadingMgr.loadingFail = LoadingResFail;
        MyGirl.loadingMgr.StartLoadingResidueRes();
    }

    /// <summary>
    /// Same as StartLoading with no pictures, with the wardrobe's own loading page.
    /// </summary>
    public void StartLoadingWardrobeRes(List<string> _videoList, List<string> _audioList)
    {
        MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, _audioList, null);
        OpenPage(true, MyGirl.loadingMgr.loadingRes.GetDownLoadCount());

        MyGirl.loadingMgr.loadingComplete = LoadingResComplete;
        MyGirl.loadingMgr.loadingFail = LoadingResFail;
        MyGirl.loadingMgr.StartLoading(_videoList, _audioList, null);
    }

    private void OpenPage(bool _isWardrobe, float _count)
    {
        ClosePage();

        totalLoad = 0f;
        loadingProgress = 0f;
        loadingCount = _count;

        if (_isWardrobe)
        {
            if (MyGirl.sceneMgr.ykq.resources.loadingWardrobePage != null)
            {
                loadingPage = Instantiate(MyGirl.sceneMgr.ykq.resources.loadingWardrobePage, MyGirl.sceneMgr.ykq.ui.wardrobe.transform);
            }
        }
        else
        {
            if (MyGirl.sceneMgr.ykq.resources.loadingPage != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
            {
                loadingPage = Instantiate(MyGirl.sceneMgr.ykq.resources.loadingPage, MyGirl.resourcesMgr.lab.canvasRoot.transform);
            }
        }

        if (loadingPage != null)
        {
            loadingPage.transform.localScale = Vector3.one;
            loadingPage.transform.localPosition = Vector3.zero;
            // Drawn over everything else under the same parent.
            loadingPage.transform.SetAsLastSibling();

            progressText = loadingPage.transform.Find("ProgressText").GetComponent<Text>();
            progressBar = loadingPage.transform.Find("ProgressBar").GetComponent<Image>();

            // Only the full page has a background, and GetLoadingBgTexture needs a texture in the
            // list to pick from.
            if (!_isWardrobe && MyGirl.sceneMgr.ykq.resources.loadingBgTextureList != null && MyGirl.sceneMgr.ykq.resources.loadingBgTextureList.Count > 0)
            {
                RawImage bgImg = loadingPage.transform.Find("BgImg").GetComponent<RawImage>();
                bgImg.texture = MyGirl.sceneMgr.ykq.resources.GetLoadingBgTexture();
                bgImg.SetNativeSize();
            }

            SetProgress(0f);
        }
    }

    private void ClosePage()
    {
        progressText = null;
        progressBar = null;
        if (loadingPage != null)
        {
            DestroyImmediate(loadingPage);
            loadingPage = null;
        }
    }

    private void SetProgress(float _progress)
    {
        if (progressText != null && progressBar != null)
        {
            string _value = (_progress * 100).ToString();

            // The value is cut, not rounded: 0.123456 gives "12.3456", which shows as "12.34".
            if (_value.Length > 5)
            {
                _value = _value.Substring(0, 5);
            }

            List<string> _param = new List<string>();
            _param.Add(_value);
            progressText.text = MyGirl.language.ykq.Loading(1, _param);
            progressBar.fillAmount = _progress;
        }
    }

    /// <summary>
    /// The manager's callbacks are dropped first, so it keeps no reference to this download, then
    /// the page goes and the caller's callback runs.
    /// </summary>
    private void LoadingResComplete()
    {
        MyGirl.loadingMgr.loadingComplete = null;
        MyGirl.loadingMgr.loadingFail = null;
        ClosePage();
        if (loadingComplete != null)
        {
            loadingComplete();
        }
    }

    private void LoadingResFail()
    {
        MyGirl.loadingMgr.loadingComplete = null;
        MyGirl.loadingMgr.loadingFail = null;
        ClosePage();
        if (loadingFail != null)
        {
            loadingFail();
        }
    }
}
