/*
 * Shows one wardrobe entry in a list. SetData copies a YJWardrobe config row into private fields,
 * and UpdateUi then decides which of the buy button, use button, in-use icon and lock text are
 * visible. That decision uses ownership, the role's current indexBgID, the heroine's level and the
 * bag counts. Clicks on the entry and on the use button are handed to the company wardrobe page,
 * while the buy button sends an unlock command with the stored id. The getters let that page read
 * the video name, the id and the four audio names once an entry is selected. Init must run once
 * before SetData, because it wires the listeners and blanks the texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyWardrobeItem : MonoBehaviour
{
    public Image itemImg;
    public Button itemBtn;
    public RawImage icon;
    public Text nameText;
    public Text lockText;
    public Button buyBtn;
    public Image buyBtnIcon;
    public Text buyBtnText;
    public Image usingIcon;
    public Button useBtn;

    private float startSelectTime = 0;
    //装扮id
    private int videoID = 0;
    private string wardrobeVideoName = "";
    /// <summary>
    /// 价格
    /// </summary>
    private int price = 0;
    /// <summary>
    /// 金额
    /// </summary>
    private int money = 0;
    //装备id
    private int equipID = 0;
    //装备数量
    private int equipNum = 0;

    //解锁女朋友等级
    private int unlockLevel = 0;

    //详情界面视频播放后的按钮语音
    private string audio0 = "";
    private string audio1 = "";
    private string audio2 = "";
    private string audio3 = "";

    /// <summary>
    /// Call once; each call adds another listener to all three buttons.
    /// </summary>
    public void Init()
    {
        itemBtn.onClick.AddListener(ItemClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        useBtn.onClick.AddListener(UseBtnClick);

        Clear();
    }

    /// <summary>
    /// 按钮点击
    /// </summary>
    void ItemClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.company.wardrobe.SelectItem(this);
    }
    /// <summary>
    /// 购买按钮点击
    /// </summary>
    void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Only the id goes with the command; which cost is paid is not chosen here.
        MyGirl.commandMgr.yj.UnlockWardrobe(videoID);
    }
    /// <summary>
    /// 使用按钮点击
    /// </summary>
    void UseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.company.wardrobe.UseItem(this);
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void Clear()
    {
        // Leaves the icon texture as it is; only texts, visibility and the stored fields are
        // reset.
        nameText.text = "";

        lockText.text = "";
        lockText.gameObject.SetActive(false);
        buyBtnText.text = "";
        buyBtn.gameObject.SetActive(false);

        usingIcon.gameObject.SetActive(false);
        useBtn.gameObject.SetActive(false);

        videoID = 0;
        wardrobeVideoName = "";
        price = 0;
        money = 0;
        equipID = 0;
        equipNum = 0;

        unlockLevel = 0;

        audio0 = "";
        audio1 = "";
        audio2 = "";
        audio3 = "";
    }

    /// <summary>
    /// The item counts as in use when its id equals the role's indexBgID; an owned item then shows
    /// either the in-use icon or the use button, never the buy button.
    /// </summary>
    public void UpdateUi()
    {
        bool have = MyGirl.sceneMgr.yj.data.wardrobe.IsHave(videoID);
        bool using1 = false;
        YJDataCharacterItem heroineData = MyGirl.sceneMgr.yj.data.character.GetHeroineCharacter();

        if (videoID == MyGirl.sceneMgr.yj.data.role.indexBgID)
        {
            using1 = true;
        }

        if (have)
        {
            if (!using1)
            {
                buyBtn.gameObject.SetActive(false);
                useBtn.gameObject.SetActive(true);
                usingIcon.gameObject.SetActive(false);
            }
            else
            {
                buyBtn.gameObject.SetActive(false);
                useBtn.gameObject.SetActive(false);
                usingIcon.gameObject.SetActive(true);
            }
        }
        else
        {
            useBtn.gameObject.SetActive(false);
            usingIcon.gameObject.SetActive(false);

            // A level-locked item has no buy button here; only the lock text changes. It stays
            // shown until a heroine exists and her level reaches unlockLevel, and a null heroine
            // keeps it shown.
            if (unlockLevel > 0)
            {
                buyBtn.gameObject.SetActive(false);

                if (heroineData != null && heroineData.level >= unlockLevel)
                {
                    lockText.gameObject.SetActive(false);
                }
                else
                {
                    lockText.gameObject.SetActive(true);
                }
            }
            else
            {
                buyBtn.gameObject.SetActive(true);
                lockText.gameObject.SetActive(false);

                // Cost is picked in this order: the bag item when equipID is set, equipNum is
                // positive and the bag holds at least equipNum; else price; else money; with none
                // of them positive the buy button is hidden. Example: equipNum 3 with 2 in the bag
                // and price 50 shows the price icon and "50".
                int itemCount = MyGirl.sceneMgr.yj.data.bag.GetItemCount(equipID);
                if (equipID != 0 && equipNum > 0 && itemCount >= equipNum)
                {
                    buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("小花花");
                    buyBtnText.text = equipNum.ToString();
                }
                else if (price > 0)
                {
                    buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("水晶");
                    buyBtnText.text = price.ToString();
                }
                else if (money > 0)
                {
                    buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("金币");
                    buyBtnText.text = money.ToString();
                }
                else
                {
                    buyBtn.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_data"></param>
    public void SetData(ConfigDefYJ.YJWardrobe _data)
    {
        // Clearing first stops values of a previously shown row from leaking into this one; with
        // null data the item stays blank and UpdateUi is not run.
        Clear();

        if (_data != null)
        {
            videoID = _data.id;
            wardrobeVideoName = _data.playvideo;
            price = _data.price;
            money = _data.money;
            equipID = _data.itemid;
            equipNum = _data.itemnum;
            unlockLevel = _data.unlocklevel;
            // Config fields audio1 to audio4 are stored as audio0 to audio3.
            audio0 = _data.audio1;
            audio1 = _data.audio2;
            audio2 = _data.audio3;
            audio3 = _data.audio4;
            nameText.text = _data.title;

            // Without a level requirement the lock text stays empty from Clear.
            if (_data.unlocklevel > 0)
            {
                lockText.text = "女主等级达到" + _data.unlocklevel.ToString() + "级解锁";
            }

            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);

            // Resizes the icon to the loaded texture's pixel size.
            icon.SetNativeSize();

            UpdateUi();
        }
    }

    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        // The layout height is the item image height plus a fixed 65, so an image 200 high gives
        // 265.
        return itemImg.rectTransform.rect.height + 65;
    }

    public string GetWardrobeVideoName()
    {
        return wardrobeVideoName;
    }

    public int GetVideoID()
    {
        return videoID;
    }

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
