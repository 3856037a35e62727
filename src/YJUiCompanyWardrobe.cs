/*
 * Manages the wardrobe panel: a three-column scrolling grid of wardrobe items built once from
 * config, each tied to a background video and four voice clips. SelectItem highlights one item and
 * plays its video on the company page, going through the shared loading UI when needed. A cooldown
 * kept in startSelectTime and cleared by Run limits how often the selection can change. UseItem
 * decides whether the wardrobe video, the index background video or both must be loaded. It stores
 * the targets in loadWardrobeVideo and loadBgVideoID so the completion callbacks know what to play
 * or apply, and every completion and failure callback clears them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiCompanyWardrobe : MonoBehaviour
{
    public Sprite selectSprite;
    public Sprite normalSprite;
    //item预制件
    public YJUiCompanyWardrobeItem wardrobeItemPrefab;
    //列表
    private List<YJUiCompanyWardrobeItem> itemList = new List<YJUiCompanyWardrobeItem>();
    public Button closeBtn;
    public ScrollRect itemScroll;
    /// <summary>
    /// Initial content position and size, captured in Init before any item exists. Clear restores
    /// the position and CreateItem lays out items from the width.
    /// </summary>
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;
    private YJUiCompanyWardrobeItem currentSelectItem;

    /// <summary>
    /// Zero means no selection cooldown is running. SelectItem sets it to Time.time and Run clears
    /// it once the configured interval has passed.
    /// </summary>
    private float startSelectTime;//开始选择时间

    //加载选中的衣橱
    private string loadWardrobeVideo;
    /// <summary>
    /// Targets of the pending load, read by the completion callbacks because the loading UI calls
    /// them without arguments. Every callback and Clear reset them to empty and zero.
    /// </summary>
    private int loadBgVideoID;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        //滚动条的初始状态
        scrollPos = itemScroll.content.localPosition;
        scrollWidth = itemScroll.content.rect.width;
        scrollHeight = itemScroll.content.rect.height;

        CreateItem();

        // The panel starts hidden; Close also runs Clear.
        Close();
    }
    /// <summary>
    /// 关闭选项
    /// </summary>
    void CloseBtnClick()
    {
        Close();
    }
    /// <summary>
    /// 帧更新
    /// </summary>
    public void Run(float _time)
    {
        // _time should be on the same clock as the Time.time used in SelectItem. With a 1.5 second
        // interval and a selection at 10.0, further selections are ignored until a Run call at
        // 11.5 or later.
        if(startSelectTime != 0f)
        {
            if(_time - startSelectTime >= MyGirl.configMgr.yj.GetBase().wardrobeSelectInterval)
            {
                startSelectTime = 0f;
            }
        }
    }
    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        Clear();
        UpdateUi();
        gameObject.SetActive(true);
    }
    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        // Dropping the selection here means that after Open or Close, GetVideoItem has to find the
        // item again.
        itemScroll.content.localPosition = scrollPos;
        currentSelectItem = null;
        startSelectTime = 0f;
        //加载视频
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }
    /// <summary>
    /// 更新UI
    /// </summary>
    public void UpdateUi()
    {
        for(int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }
    /// <summary>
    /// 点击列表中的选项
    /// </summary>
    /// <param name="_item">选择项</param>
    public void SelectItem(YJUiCompanyWardrobeItem _item)
    {
        // A null item or a running cooldown makes the whole call do nothing, including the
        // highlight.
        if (_item != null && startSelectTime == 0f)
        {
            startSelectTime = Time.time;
            for (int i = 0; i < itemList.Count; i++)
            {
                if(itemList[i] == _item)
                {
                    currentSelectItem = itemList[i];
                    // The chosen item gets the selected sprite and every other item the normal
                    // one.
                    itemList[i].itemImg.sprite = selectSprite;
                    List<string> list = new List<string>();
                    list.Add(_item.GetWardrobeVideoName());
                    //加载视频
                    loadWardrobeVideo = _item.GetWardrobeVideoName();
                    //资源是否已经存在
                    if (MyGirl.loadingMgr.loadingRes.IsLoadingRes(list, null, null))
                    {
                        LoadingWardrobe(list,null);
                    }
                    else
                    {
                        MyGirl.sceneMgr.yj.ui.company.index.PlayWardrobeVideo(_item.GetWardrobeVideoName());
                    }
                }
                else
                {
                    itemList[i].itemImg.sprite = normalSprite;
                }
            }
        }
    }
    /// <summary>
    /// 使用衣橱
    /// </summary>
    /// <param name="_item"></param>
    public void UseItem(YJUiCompanyWardrobeItem _item)
    {
        if (_item != null)
        {
            // Nothing happens when the item's video ID has no video config entry.
            ConfigDefYJ.YJVideo bg = MyGirl.configMgr.yj.GetVideo(_item.GetVideoID());
            if (bg != null)
            {
                //视频资源
                List<string> videoList = new List<string>();
                videoList.Add(_item.GetWardrobeVideoName());
                //加载视频
                loadWardrobeVideo = _item.GetWardrobeVideoName();

                //音频资源
                List<string> audioList = new List<string>();
                audioList.Add(_item.GetAudio0());
                audioList.Add(_item.GetAudio1());
                audioList.Add(_item.GetAudio2());
                audioList.Add(_item.GetAudio3());

                //背包背景资源
                List<string> videoBgList = new List<string>();
                videoBgList.Add(bg.name);
                //加载衣橱
                loadBgVideoID = _item.GetVideoID();
                // Two checks with the same loader query: the wardrobe video together with its four
                // clips, and the background video alone.
                bool isLoadingVideo = MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoList, audioList, null);
                bool isLoadingVideoBg = MyGirl.loadingMgr.loadingRes.IsLoadingRes(videoBgList, null, null);
                // Only the background needs loading: the wardrobe video plays now and the index
                // background changes when LoadingBgComplete runs.
                if (!isLoadingVideo && isLoadingVideoBg)
                {
                    MyGirl.sceneMgr.yj.ui.company.index.PlayWardrobeVideo(_item.GetWardrobeVideoName());

                    LoadingBg(videoBgList, audioList);
                }
                else if (isLoadingVideo && !isLoadingVideoBg)
                {
                    // Only the wardrobe needs loading: the background is changed at once and the
                    // video plays when loading completes.
                    LoadingWardrobe(videoList, audioList);

                    MyGirl.commandMgr.yj.ChangeIndexBg(_item.GetVideoID());
                }
                else
                {
                    //背包视频和背景视频都加载
                    videoList.Add(bg.name);
                    // Reached when both checks report true or both report false. Both video names
                    // go into one load whose completion plays the wardrobe video and changes the
                    // background.
                    LoadingWardrobeAndBg(videoList, audioList);
                }
            }
        }
    }
    //加载开始
    private void LoadingStart()
    {
        // Pauses the company page video while the loading UI works; the failure callbacks resume
        // it.
        if(MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Pause();
        }
    }
    /// <summary>
    /// 加载视频
    /// </summary>
    /// <param name="_videoList">视频列表</param>
    private void LoadingWardrobe(List<string> _videoList,List<string> _audioList)
    {
        // The loading UI holds one start, one completion and one failure callback. They are
        // assigned before LoadingRes and replace any set by another caller.
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingWardrobeComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingWardrobeFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null, true);
    }
    /// <summary>
    /// 衣柜加载完成
    /// </summary>
    private void LoadingWardrobeComplete()
    {
        // Plays the stored name through PlayWardrobeVideo, so a new URL is loaded rather than the
        // paused player simply resuming.
        MyGirl.sceneMgr.yj.ui.company.index.PlayWardrobeVideo(loadWardrobeVideo);
        //加载视频全部赋没
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }
    /// <summary>
    /// 加载衣柜失败
    /// </summary>
    private void LoadingWardrobeFail()
    {
        //加载视频全部赋没
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
        if (MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Play();
        }
    }
    /// <summary>
    /// 加载背景
    /// </summary>
    /// <param name="_videoList">背景视频列表</param>
    /// <param name="_audioList">音频列表</param>
    private void LoadingBg(List<string> _videoList, List<string> _audioList)
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingBgComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingBgFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null, true);
    }
    /// <summary>
    /// 背景视频加载完成
    /// </summary>
    private void LoadingBgComplete()
    {
        // The paused wardrobe video resumes and the role's index background switches to the stored
        // video ID.
        if(MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Play();
        }
        //换背包背景
        MyGirl.commandMgr.yj.ChangeIndexBg(loadBgVideoID);
        //加载视频全部赋没
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }
    /// <summary>
    /// 背景视频加载失败
    /// </summary>
    private void LoadingBgFail()
    {
        if (MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Play();
        }
        //加载视频全部赋没
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }
    /// <summary>
    /// 加载视频和背景视频
    /// </summary>
    private void LoadingWardrobeAndBg(List<string> _videoList, List<string> _audioList)
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingStartFun = LoadingStart;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingWardrobeAndBgComplete;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadingWardrobeAndBgFail;
        MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(_videoList, _audioList, null, true);
    }
    /// <summary>
    /// 衣柜加载完成和背景视频加载
    /// </summary>
    private void LoadingWardrobeAndBgComplete()
    {
        MyGirl.sceneMgr.yj.ui.company.index.PlayWardrobeVideo(loadWardrobeVideo);
        //换背包背景
        MyGirl.commandMgr.yj.ChangeIndexBg(loadBgVideoID);
        //加载视频全部赋没
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }
    /// <summary>
    /// 衣柜加载失败和背景视频失败
    /// </summary>
    private void LoadingWardrobeAndBgFail()
    {
        if (MyGirl.sceneMgr.yj.ui.company.index.videoPlayer != null)
        {
            MyGirl.sceneMgr.yj.ui.company.index.videoPlayer.Play();
        }
        //加载视频全部赋没
        loadWardrobeVideo = "";
        loadBgVideoID = 0;
    }
    /// <summary>
    /// 创建项
    /// </summary>
    private void CreateItem()
    {
        //列表数据
        List<ConfigDefYJ.YJWardrobe> wardrobeList = MyGirl.configMgr.yj.GetWardrobeList();
        if(wardrobeList != null && wardrobeList.Count > 0 && wardrobeItemPrefab != null)
        {
            // Item size comes from the prefab; three items share a row, with 10 units between
            // them.
            float w = wardrobeItemPrefab.GetWidth();
            float h = wardrobeItemPrefab.GetHeight();
            float xDivide = 10f;//间距
            float yDivide = 10f;
            // Leftmost column position: for scrollWidth 600 and item width 160, x = 300 - 160 - 80
            // - 10 = 50, giving columns at 50, 220 and 390.
            float x = scrollWidth / 2f - w - w / 2f - xDivide;
            float y = 0f;

            float height = 0f;
            int rowNum = 0;
            for(int i = 0; i < wardrobeList.Count;i++)
            {
                GameObject wardrobeGameObj = GameObject.Instantiate(wardrobeItemPrefab.gameObject,itemScroll.content.transform);
                wardrobeGameObj.transform.localScale = Vector3.one;
                //列表项位置
                wardrobeGameObj.transform.localPosition = new Vector3(x, y, 0f);

                YJUiCompanyWardrobeItem wardrobeItem = wardrobeGameObj.GetComponent<YJUiCompanyWardrobeItem>();
                wardrobeItem.Init();
                wardrobeItem.SetData(wardrobeList[i]);
                itemList.Add(wardrobeItem);
                // Height grows by one row at the first item of each row, so 7 items make 3 rows
                // and a height of 3 × (h + 10).
                if(rowNum == 0)
                {
                    height += h + yDivide;
                }
                rowNum++;
                // After the third item, x returns to the first column and y moves down one row.
                if(rowNum >= 3)
                {
                    x = scrollWidth / 2f - w - w / 2f - xDivide;
                    y -= h + yDivide;
                    rowNum = 0;
                }
                else
                {
                    x += w + xDivide;
                }
            }

            //设置滚动条的高度
            if(height > itemScroll.content.rect.height)
            {
                // The content is resized only when the rows need more height than it has, and it
                // takes the width captured in Init; otherwise its size is left alone.
                itemScroll.content.sizeDelta = new Vector2(scrollWidth, height);
            }
        }
    }
    /// <summary>
    /// 购买衣橱失败
    /// </summary>
    /// <param name="_result">-1：钻石不足</param>
    public void WardrobeBuyFail(int _result)
    {
        // Forwarded only while the company page is the current page.
        if (MyGirl.sceneMgr.yj.ui.IsPageCompany())
        {
            MyGirl.sceneMgr.yj.ui.errorTip.CompanyWardrobeBuyFail(_result);
        }
    }
    /// <summary>
    /// 当前正在播放的衣橱，在SelectItem里赋值
    /// </summary>
    public YJUiCompanyWardrobeItem GetCurrentItem()
    {
        return currentSelectItem;
    }
    /// <summary>
    /// 安装衣橱item关联的背景视频
    /// </summary>
    public YJUiCompanyWardrobeItem GetVideoItem()
    {
        // Returns the current selection when there is one.
        if (currentSelectItem != null)
        {
            return currentSelectItem;
        }
        else
        {
            if(itemList != null && itemList.Count > 0)
            {
                for(int i = 0; i < itemList.Count; i++)
                {
                    // Otherwise selects the item whose video matches the role's index background,
                    // which also starts its video and the selection cooldown. With no match, the
                    // first item is returned without being selected.
                    if (itemList[i].GetVideoID() == MyGirl.sceneMgr.yj.data.role.indexBgID)
                    {
                        SelectItem(itemList[i]);
                        return currentSelectItem;
                    }
                }
                return itemList[0];
            }
        }

        return null;
    }
}
