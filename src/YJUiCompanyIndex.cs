/*
 * Drives the company home page for the heroine. It shows her level, experience bar, extra income
 * range and level-up gold cost, plays the selected wardrobe's background video, and lets four
 * buttons play that wardrobe's voice clips. Init must run once before anything else, because it
 * adds the AudioSource that Clear and PlayWardrobeAudio use and it wires every button. Open clears
 * the page, refreshes the numbers from the heroine's data and config tables, then asks the
 * wardrobe panel which item's video should play. The wardrobe panel calls back into
 * PlayWardrobeVideo after its loads finish.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using DG.Tweening;

public class YJUiCompanyIndex : MonoBehaviour
{
    public MyRawImgVideoPlayer videoPlayer;
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public Text levelText;
    public Image expBar;
    public Text expText;
    public Button flowerBtn;
    public Text addText;
    public Text levelUpMoneyText;
    public Button levelUpBtn;
    public Button girlBtn;
    public Button wardrobeBtn;
    public Button audioBtn0;
    public Button audioBtn1;
    public Button audioBtn2;
    public Button audioBtn3;
    //标题
    public Text levelTitleText;
    public Text addTitleText;
    //音频
    private AudioSource audioSource;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        levelTitleText.text = "顏佳Lv : ";
        addTitleText.text = "額外收益增加";
        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.PIECE);
        // The player is set up for URL sources, stopped, and given auto play; PlayWardrobeVideo
        // supplies the URL later.
        videoPlayer.Init(VideoSource.Url);
        videoPlayer.SetIsUpdateCheckEnd(false);
        videoPlayer.Stop();
        videoPlayer.SetAutoPlay(true);

        backBtn.onClick.AddListener(BackBtnClick);
        flowerBtn.onClick.AddListener(FlowerBtnClick);
        levelUpBtn.onClick.AddListener(levelUpBtnClick);
        girlBtn.onClick.AddListener(GirlBtnClick);
        wardrobeBtn.onClick.AddListener(WardrobeBtnClick);
        audioBtn0.onClick.AddListener(Audio0BtnClick);
        audioBtn1.onClick.AddListener(Audio1BtnClick);
        audioBtn2.onClick.AddListener(Audio2BtnClick);
        audioBtn3.onClick.AddListener(Audio3BtnClick);
        //音频
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        audioSource.loop = false;

        // Clear uses audioSource, so it must come after the AddComponent call.
        Clear();

        //新审
        if(MyGirl.dataMgr.net.isapp)
        {
            myInfo.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 点击返回
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.COMPANY);
    }
    /// <summary>
    /// 点击了释放经验的永生花按钮
    /// </summary>
    private void FlowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The flower item ID comes from the base config. With at least one in the bag, the
        // equip-use dialog opens for that item and the heroine; otherwise a prompt offers the
        // equipment shop.
        int itemCount = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().flowerItemID);
        if (itemCount > 0)
        {
            MyGirl.sceneMgr.yj.ui.company.equipUse.Open();
            MyGirl.sceneMgr.yj.ui.company.equipUse.SetExpData(
                MyGirl.configMgr.yj.GetBase().flowerItemID,
                MyGirl.configMgr.yj.GetBase().heroineID
                );
        }
        else
        {
            string message = "你还没有永生花，要去商城购买吗？";
            // The prompt uses a generic message when the item has no equipment config entry, and
            // otherwise names the item.
            ConfigDefYJ.YJEquip conifgEquip = MyGirl.configMgr.yj.GetEquip(MyGirl.configMgr.yj.GetBase().flowerItemID);
            if(conifgEquip != null)
            {
                message = "你还没有" + conifgEquip.name +",要去商城购买吗？";
            }

            // The confirm callback is assigned before Open2, so the OK button leads to the equip
            // shop through HaventExpEquipTipOkBtnClick.
            MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = HaventExpEquipTipOkBtnClick;
            MyGirl.sceneMgr.yj.ui.tip.Open2(message, true, true);
        }
    }
    /// <summary>
    /// 角色等级升级点击
    /// </summary>
    private void levelUpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Only sends the level-up command for the heroine; this handler does not refresh the
        // displayed numbers itself.
        MyGirl.commandMgr.yj.characterLevelUp(MyGirl.configMgr.yj.GetBase().heroineID);
    }
    /// <summary>
    /// 点击了顏佳按钮
    /// </summary>
    private void GirlBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Toggles the character page. Opening it also closes the wardrobe panel and this page;
        // closing it leaves this page as it is.
        if (!MyGirl.sceneMgr.yj.ui.company.character.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.yj.ui.company.character.Open();
            MyGirl.sceneMgr.yj.ui.company.wardrobe.Close();
            Close();
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.company.character.Close();
        }
    }
    /// <summary>
    /// 点击了衣橱按钮
    /// </summary>
    private void WardrobeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Toggles the wardrobe panel without leaving this page.
        if (!MyGirl.sceneMgr.yj.ui.company.wardrobe.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.yj.ui.company.wardrobe.Open();
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.company.wardrobe.Close();
        }
    }
    /// <summary>
    /// 播放家里的音频，位置0
    /// </summary>
    private void Audio0BtnClick()
    {
        // The four audio buttons do nothing until the wardrobe has a current item, which only
        // SelectItem sets. Unlike the other buttons, they play no click sound.
        if (MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem() != null)
        {
            string audioName = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem().GetAudio0();
            PlayWardrobeAudio(audioName);
        }
    }
    /// <summary>
    /// 播放家里的音频，位置1
    /// </summary>
    private void Audio1BtnClick()
    {
        if (MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem() != null)
        {
            string audioName = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem().GetAudio1();
            PlayWardrobeAudio(audioName);
        }
    }
    /// <summary>
    /// 播放家里的音频，位置2
    /// </summary>
    private void Audio2BtnClick()
    {
        if (MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem() != null)
        {
            string audioName = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem().GetAudio2();
            PlayWardrobeAudio(audioName);
        }
    }
    /// <summary>
    /// 播放家里的音频，位置3
    /// </summary>
    private void Audio3BtnClick()
    {
        if (MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem() != null)
        {
            string audioName = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetCurrentItem().GetAudio3();
            PlayWardrobeAudio(audioName);
        }
    }
    /// <summary>
    /// 没有经验花的弹框的确定的点击事件
    /// </summary>
    private void HaventExpEquipTipOkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.COMPANY);
    }
    /// <summary>
    /// 显示信息
    /// </summary>
    public void UpdateUi()
    {
        //角色信息
        UpdateRoleInfo();
        //角色信息
        YJDataCharacterItem heroineItem = MyGirl.sceneMgr.yj.data.character.GetHeroineCharacter();
        if (heroineItem != null)
        {
            //配置表
            ConfigDefYJ.YJCharacter heroine = MyGirl.configMgr.yj.GetCharacter(heroineItem.ID);
            if (heroine != null)
            { 
                //顯小
                levelText.text = heroineItem.level.ToString();
                //额外增加
                for(int i = 0; i < heroine.levelUplist.Count; i++)
                {
                    if(heroine.levelUplist[i].level == heroineItem.level)
                    {
                        // The config totals are tenths of a percent: minTotal 25 and maxTotal 80
                        // display as 2.5% ~ 8%.
                        addText.text = ((float)heroine.levelUplist[i].minTotal/10f).ToString() + "% ~ " + ((float)heroine.levelUplist[i].maxTotal/10f).ToString() + "%";
                        break;
                    }
                }  
            }
            //配置表
            ConfigDefYJ.YJMainLevel mainLevel = MyGirl.configMgr.yj.GetMainLevel(heroineItem.level);
            //升级需要的金币
            levelUpMoneyText.text = "x" + mainLevel.mainGold.ToString();
            // At level 1 the bar is experience over the level's totalExp: 30 of 120 fills 0.25,
            // and anything past 1 is clamped.
            if (heroineItem.level == 1)
            {
                expText.text = heroineItem.exp.ToString() + "/" + mainLevel.totalExp.ToString();
                float fillAmount = (float)heroineItem.exp / (float)mainLevel.totalExp;
                if(fillAmount > 1f)
                {
                    fillAmount = 1f;
                }
                expBar.fillAmount = fillAmount;
            }
            else if (heroineItem.level > 1 && heroineItem.level >= MyGirl.configMgr.yj.GetMainLevelMax())
            {
                expBar.fillAmount = 1f;
                expText.text = "MAX";
            }
            else if (heroineItem.level > 1)
            {
                // Between levels, experience is cumulative: progress is experience minus the
                // previous level's totalExp, over this level's mainExp. For level 3 with 450 exp,
                // level 2 totalExp 300 and level 3 mainExp 200, the text reads 150/200 and the bar
                // fills 0.75.
                ConfigDefYJ.YJMainLevel mainLevelLast = MyGirl.configMgr.yj.GetMainLevel(heroineItem.level - 1);
                expText.text = (heroineItem.exp - mainLevelLast.totalExp).ToString() + "/" + mainLevel.mainExp.ToString();
                float fillAmount = (float)(heroineItem.exp - mainLevelLast.totalExp) / (float)mainLevel.mainExp;
                if (fillAmount > 1f)
                {
                    fillAmount = 1f;
                }
                expBar.fillAmount = fillAmount;
            }
        }
    }
    /// <summary>
    /// 更新角色信息
    /// </summary>
    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }
    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        // Clearing and updating happen before activation, so the page appears with fresh numbers.
        Clear();
        UpdateUi();
        gameObject.SetActive(true);

        //背景
        YJUiCompanyWardrobeItem videoItem = MyGirl.sceneMgr.yj.ui.company.wardrobe.GetVideoItem();
        if (videoItem != null)
        {
            PlayWardrobeVideo(videoItem.GetWardrobeVideoName());
        }
        else
        {
            videoPlayer.Stop();
            videoPlayer.gameObject.SetActive(false);
        }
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
        // Resets the texts to zero placeholders and stops both video and audio. Open and Close
        // both run it, so leaving the page stops any clip.
        levelText.text = "0";
        expText.text = "0/0";
        addText.text = "0%";
        levelUpMoneyText.text = "x0";
        videoPlayer.Stop();
        videoPlayer.gameObject.SetActive(false);
        //音频
        audioSource.Stop();
        audioSource.clip = null;
    }
    /// <summary>
    /// 播放衣橱背景视频
    /// </summary>
    public void PlayWardrobeVideo(string _videoName)
    {
        // The video name is resolved to a URL by the resource loader; an empty result hides the
        // player instead of playing.
        string url = MyGirl.resourcesMgr.load.GetVideo(_videoName);
        if (!string.IsNullOrEmpty(url))
        {
            videoPlayer.gameObject.SetActive(true);
            // A new URL stops the player and loads that URL before playing. The same URL just
            // calls Play without reloading.
            if (!videoPlayer.IsSameUrl(url))
            {
                videoPlayer.Stop();
                videoPlayer.SetUrlTime(url, true, -1d, -1L);
                videoPlayer.Play();
            }
            else
            {
                videoPlayer.Play();
            }
        }
        else
        {
            videoPlayer.Stop();
            videoPlayer.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 播放衣橱音频
    /// </summary>
    private void PlayWardrobeAudio(string _audioName)
    {
        //音乐
        AssetBundle bundle = MyGirl.resourcesMgr.load.GetResources(_audioName);
        // The clip is loaded from the bundle using the bundle's own name as the asset name. If the
        // bundle is not available, nothing plays.
        if (bundle != null)//播放音乐
        {
            // Any clip already playing is stopped first, so this single source plays one voice at
            // a time.
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }
            audioSource.clip = bundle.LoadAsset<AudioClip>(_audioName);
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play();
        }
    }
}
