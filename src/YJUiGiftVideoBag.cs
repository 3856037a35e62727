/*
 * Detail popup for type-2 gifts, which can play a preview video. Open stores the gift's video name
 * and icon. Play asks the shared loadingRes loader to fetch that video, with LoadComplete and
 * LoadFail registered as callbacks, and LoadComplete resolves the playable path and plays it in
 * videoPlayer. Both callbacks clear the loader's callback fields, so later loads by other screens
 * do not call back here. Closing while the video is visible only stops and hides the video; a
 * second close hides the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class YJUiGiftVideoBag : MonoBehaviour
{
    public Button closeBtn;
    public Button buyBtn;
    public Button playBtn;

    public RawImage iconImg;

    public MyRawImgVideoPlayer videoPlayer;

    /// <summary>
    /// Set in Open only when both the gift and the shop config exist; otherwise it keeps the value
    /// from an earlier Open.
    /// </summary>
    private string giftVideoName;
    private ConfigDefYJ.YJGift giftConfig;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        playBtn.onClick.AddListener(PlayBtnClick);

        // The player is set up for URL sources, matching the path passed to SetUrlFrame after
        // loading.
        videoPlayer.Init(VideoSource.Url);

        Close();
    }


    private void CloseBtnClick()
    {
        // When the video is showing, the first press stops and hides it, then returns without the
        // click sound; the popup closes on the next press.
        if (videoPlayer.gameObject.activeSelf)
        {
            videoPlayer.Stop();
            videoPlayer.Hide();

            return;
        }


        MyGirl.sound.PlayBtnSound();

        Close();
    }

    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (giftConfig != null)
        {
            ConfigDefYJ.YJShop config = MyGirl.configMgr.yj.GetShopItem(giftConfig.shopid);
            if (config != null)
            {
                if (config.subtype == 1)
                {
                    MyGirl.sdkMgr.Charge(config.payid, config.price, config.priceUSD, config.title, config.id, 0, 0);
                }
                else
                {
                    MyGirl.commandMgr.yj.ShopBuy(config.id, 1);
                }
            }
        }
    }

    private void PlayBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // A null or empty name means no video is configured, so nothing is loaded.
        if (!string.IsNullOrEmpty(giftVideoName))
        {
            List<string> videoNameList = new List<string>();
            videoNameList.Add(giftVideoName);

            // The callbacks are assigned before LoadingRes starts, so even a quick completion
            // reaches them.
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadComplete;
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadFail;
            MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(videoNameList, null, null, true);
        }
    }


    public void Run(float _time)
    {

    }


    public void Clear()
    {
        // Clear runs on every Close, so the video player is cleared and hidden whenever the popup
        // hides.
        videoPlayer.Clear();
        videoPlayer.Hide();
    }


    public void UpdateUi()
    {

    }


    public void Open(int _shopID)
    {
        giftConfig = MyGirl.configMgr.yj.GetGift(2, _shopID);
        if (giftConfig != null)
        {
            ConfigDefYJ.YJShop config = MyGirl.configMgr.yj.GetShopItem(giftConfig.shopid);
            if (config != null)
            {
                giftVideoName = giftConfig.video;
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(config.icon);
                iconImg.SetNativeSize();
            }
        }

        gameObject.SetActive(true);
    }


    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }


    /// <summary>
    /// 购买礼包完成
    /// </summary>
    /// <param name="_giftBagShopID"></param>
    /// <param name="_giftBagName"></param>
    public void BuyGiftBagComplete(int _giftBagShopID, string _giftBagName)
    {
        if (giftConfig != null)
        {
            if (giftConfig.shopid == _giftBagShopID)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("购买成功", true, true);

                Close();
            }
        }
    }


    /// <summary>
    /// 购买礼包失败
    /// </summary>
    /// <param name="_giftBagShopID"></param>
    /// <param name="_failRes"></param>
    public void BuyGiftBagFail(int _giftBagShopID, int _failRes)
    {
        if (giftConfig != null)
        {
            if (giftConfig.shopid == _giftBagShopID)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("购买失败", true, true);

                Close();
            }
        }
    }


    private void LoadComplete()
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

        // GetVideo maps the name to a playable path. An empty result leaves the player hidden,
        // with no message.
        string playVideoName = MyGirl.resourcesMgr.load.GetVideo(giftVideoName);
        if (!string.IsNullOrEmpty(playVideoName))
        {
            videoPlayer.Show();
            videoPlayer.SetUrlFrame(playVideoName, false, -1, -1);

            // The end callback is set and end checking is turned on before Play, so VideoPlayEnd
            // can clear and hide the player when playback finishes.
            videoPlayer.endFun = VideoPlayEnd;
            videoPlayer.SetIsUpdateCheckEnd(true);

            videoPlayer.Play();
        }
    }


    private void LoadFail()
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

        MyGirl.sceneMgr.yj.ui.tip.Open1("资源下载失败", true, true);
    }


    /// <summary>
    /// The frame argument is not read. The end of playback only clears and hides the player and
    /// leaves the popup open.
    /// </summary>
    private void VideoPlayEnd(long _frame)
    {
        videoPlayer.Clear();
        videoPlayer.Hide();
    }
}
