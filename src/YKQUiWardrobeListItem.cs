/*
 * Shows one wardrobe entry and forwards its clicks to the wardrobe screen and the command manager.
 * SetData copies the config record's ID, video and voice names, shows its title and icon, and
 * chooses the displayed price. It also chooses whether the use button, the in-use image or the
 * unlock button appears. UpdateUi clears the entry and re-applies the record looked up by the
 * stored ID. The use button sends the wardrobe to different methods depending on which files still
 * need downloading.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class YKQUiWardrobeListItem : MonoBehaviour
{
    public Image itemImg;                               // 背景
    public Button itemBtn;                              // 道具选择按钮

    public RawImage icon;                               // 道具icon

    public Text nameText;                               // 名字

    public Button useBtn;                               // 使用按钮
    public Image usingImg;                              // 已使用图片

    public Button buyBtn;                               // 解锁按钮
    public Image buyBtnEquipIcon;                       // 解锁按钮装备图标
    public Image buyBtnMoneyIcon;                       // 解锁按钮金钱图标
    public Image buyBtnDiamondIcon;                     // 解锁按钮钻石图标
    public Text buyBtnText;                             //  解锁按钮价格

    /// <summary>
    /// Records which price SetData chose to show; Clear resets it to NULL.
    /// </summary>
    private enum BuyType
    {
        NULL,
        MONEY,
        DIAMOND,
        EQUIP,
    };

    private int videoID;                                            // 道具视频ID
    private string videoName;                                       // 道具视频名字
    private string playVideoName;                                   // 播放视频名字
    private string audio0;                                          // 声音0
    private string audio1;                                          // 声音1
    private string audio2;                                          // 声音2
    private string audio3;                                          // 声音3
    private BuyType buyType;                                        // 购买道具类型
    
    // 初始化
    public void Init()
    {
        useBtn.onClick.AddListener(UseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        itemBtn.onClick.AddListener(ItemBtnClick);

        Clear();
    }

    // 道具选择按钮点击
    private void ItemBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.wardrobe.SelectItem(this);
    }

    // 使用按钮点击
    private void UseBtnClick()
    {
        // Looks up a video config under this entry's ID as the background to switch to. _bool
        // covers the item video and voices, and _bool2 covers the background video.
        ConfigDefYKQ.YKQVideo _video = MyGirl.configMgr.ykq.GetVideo(videoID);
        if (_video != null)
        {
            List<string> _videoList = new List<string>();
            _videoList.Add(playVideoName);
            List<string> _audioList = new List<string>();
            _audioList.Add(audio0);
            _audioList.Add(audio1);
            _audioList.Add(audio2);
            _audioList.Add(audio3);

            List<string> _videoList2 = new List<string>();
            _videoList2.Add(_video.name);

            bool _bool = MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList, _audioList, null);
            bool _bool2 = MyGirl.loadingMgr.loadingRes.IsLoadingRes(_videoList2, null, null);
            // Only the background needs downloading: the item video plays now, and ChangeIndexBg
            // handles the prompt for the background.
            if (!_bool && _bool2)
            {
                MyGirl.sceneMgr.ykq.ui.wardrobe.PlayItemVideo(playVideoName);
                MyGirl.sceneMgr.ykq.ui.wardrobe.ChangeIndexBg(_video.id, _video.name);
            }
            else if (_bool && !_bool2)
            {
                // Only the item files need downloading: SelectItem prompts for them, while the
                // background command is sent straight away.
                MyGirl.sceneMgr.ykq.ui.wardrobe.SelectItem(this);
                MyGirl.commandMgr.ykq.ChangeIndexBg(videoID);
            }
            else
            {
                // Both or neither need downloading, so the combined path handles it; with nothing
                // to download, it runs straight through.
                _videoList.Add(_video.name);
                MyGirl.sceneMgr.ykq.ui.wardrobe.ChangeIndexBgAndItemVideo(_videoList, _audioList, _video.id, _video.name, this);
            }
        }
    }

    // 购买按钮点击
    private void BuyBtnClick()
    {
        MyGirl.commandMgr.ykq.UnlockWardrobe(videoID);
    }

    // 执行
    public void Run(float _time)
    {

    }

    // 刷新
    public void UpdateUi()
    {
        // Clear hides every button and icon first, so SetData only has to turn on the ones that
        // apply.
        Clear();
        ConfigDefYKQ.YKQWardrobe data = MyGirl.configMgr.ykq.GetWardrobe(videoID);
        if (data != null)
        {
            SetData(data);
        }
    }

    // 清理
    public void Clear()
    {
        buyType = BuyType.NULL;

        nameText.text = "";

        usingImg.gameObject.SetActive(false);
        useBtn.gameObject.SetActive(false);
        buyBtn.gameObject.SetActive(false);

        buyBtnEquipIcon.gameObject.SetActive(false);
        buyBtnDiamondIcon.gameObject.SetActive(false);
        buyBtnMoneyIcon.gameObject.SetActive(false);
        buyBtnText.gameObject.SetActive(false);
    }

    // 设置数据
    public void SetData(ConfigDefYKQ.YKQWardrobe _data)
    {
        if (_data != null)
        {
            videoID = _data.id;
            videoName = _data.name;
            playVideoName = _data.playvideo;
            // The config fields audio1 to audio4 map to audio0 to audio3.
            audio0 = _data.audio1;
            audio1 = _data.audio2;
            audio2 = _data.audio3;
            audio3 = _data.audio4;

            nameText.text = _data.title;

            YKQDataEquipItem _equipItem = MyGirl.sceneMgr.ykq.data.equip.GetEquip(_data.itemid);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
            icon.SetNativeSize();

            // The price is chosen in this order: equipment when enough is owned, then the diamond
            // price, then money. For example, itemnum 2 with 1 owned and a price of 50 shows the
            // diamond icon with 50. If no price applies, the icons and text stay hidden from
            // Clear.
            if (_equipItem !=null && _data.itemnum != 0 && _equipItem.count >= _data.itemnum)
            {
                buyType = BuyType.EQUIP;

                buyBtnEquipIcon.gameObject.SetActive(true);
                buyBtnDiamondIcon.gameObject.SetActive(false);
                buyBtnMoneyIcon.gameObject.SetActive(false);

                buyBtnText.gameObject.SetActive(true);
                buyBtnText.text = _data.itemnum.ToString();
            }
            else if (_data.price > 0)
            {
                buyType = BuyType.DIAMOND;

                buyBtnEquipIcon.gameObject.SetActive(false);
                buyBtnDiamondIcon.gameObject.SetActive(true);
                buyBtnMoneyIcon.gameObject.SetActive(false);

                buyBtnText.gameObject.SetActive(true);
                buyBtnText.text = _data.price.ToString();
            }
            else if (_data.money > 0)
            {
                buyType = BuyType.MONEY;

                buyBtnEquipIcon.gameObject.SetActive(false);
                buyBtnDiamondIcon.gameObject.SetActive(false);
                buyBtnMoneyIcon.gameObject.SetActive(true);

                buyBtnText.gameObject.SetActive(true);
                buyBtnText.text = _data.money.ToString();
            }

            bool _bool = MyGirl.sceneMgr.ykq.data.wardrobe.IsHave(_data.id);
            bool _bool2 = false;
            if (_data.id == MyGirl.sceneMgr.ykq.data.role.indexBgID)
            {
                _bool2 = true;
            }
            // An owned entry that is the current background shows the in-use image, any other
            // owned entry shows the use button, and an unowned entry shows the unlock button.
            if (_bool)
            {
                if (!_bool2)
                {
                    useBtn.gameObject.SetActive(true);
                }
                else
                {
                    usingImg.gameObject.SetActive(true);
                }
            }
            else
            {
                buyBtn.gameObject.SetActive(true);
            }
        }
    }

    // 获取宽高
    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }
    public float GetHeight()
    {
        // Adds a fixed 65 to the image height; CreateListItem uses this value for row spacing and
        // content height.
        return (itemImg.rectTransform.rect.height + 65);
    }

    // 获取视频名字
    public string GetPlayVideoName()
    {
        return playVideoName;
    }
    public string GetVideoName()
    {
        return videoName;
    }

    // 获取ID
    public int GetVideoID()
    {
        return videoID;
    }

    // 获取声音名
    public string GetAudio0()
    {
        return audio0;
    }
    public string GetAudio1()
    {
        return audio1;
    }
    public string GetAudio2()
    {
        return audio2;
    }
    public string GetAudio3()
    {
        return audio3;
    }
}
