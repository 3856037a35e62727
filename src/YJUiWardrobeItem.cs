/*
 * One wardrobe grid cell. SetData clears the cell, then copies a config entry into its fields and
 * labels. UpdateUi then decides which of the buy button, use button, in-use icon and lock text are
 * visible, from ownership, the index background, heroine level and bag count. Cell, buy and use
 * clicks forward to the wardrobe screen or to the unlock command. The getters expose the stored
 * video name, video ID and audio names to the screen.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class YJUiWardrobeItem : MonoBehaviour {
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

    float startSelectTime;      //选择起始时间

    Int32 videoID;      
    String wardrobeVideoName;   //时装视频名
    Int32 price;        //水晶价格
    Int32 money;        //金币价格
    Int32 equipID;      //物品ID
    Int32 equipNum;     //需要物品数量
    Int32 unlockLevel;  //解锁等级
    String audio0;      //战斗音频1
    String audio1;      //战斗音频2
    String audio2;      //战斗音频3
    String audio3;      //战斗音频4

    #region 对外接口

    public void Init() {
        itemBtn.onClick.AddListener(ItemClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        useBtn.onClick.AddListener(UseBtnClick);
        Clear();
    }

    //物体被点击
    void ItemClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.wardrobe.SelectItem(this);
    }

    void BuyBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.UnlockWardrobe(videoID);
    }

    //替换视频
    void UseBtnClick() {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.wardrobe.UseItem(this);
    }

    public void Clear() {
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

    public void UpdateUi() {
        Boolean isHave = MyGirl.sceneMgr.yj.data.wardrobe.IsHave(videoID);
        Boolean isUsing = false;    //是否正在使用
        YJDataCharacterItem girlData = MyGirl.sceneMgr.yj.data.character.GetHeroineCharacter();
        // An item counts as in use when its video ID equals the player's index background ID.
        if (videoID == MyGirl.sceneMgr.yj.data.role.indexBgID) {
            isUsing = true;
        }

        if (isHave) {
            if (!isUsing) {
                buyBtn.gameObject.SetActive(false);
                useBtn.gameObject.SetActive(true);
                usingIcon.gameObject.SetActive(false);
            }
            else {
                buyBtn.gameObject.SetActive(false);
                useBtn.gameObject.SetActive(false);
                usingIcon.gameObject.SetActive(true);
            }
        }
        else {
            useBtn.gameObject.SetActive(false);
            usingIcon.gameObject.SetActive(false);
            // Level-gated items never show a buy button. The lock text hides once the heroine
            // level reaches unlockLevel; for example, unlocklevel 5 and heroine level 5 hide the
            // text, but the item still is not buyable.
            if (unlockLevel > 0) {
                buyBtn.gameObject.SetActive(false);
                if (girlData != null && girlData.level >= unlockLevel) {
                    lockText.gameObject.SetActive(false);
                }
                else {
                    lockText.gameObject.SetActive(true);
                }
            }
            else {
                buyBtn.gameObject.SetActive(true);
                lockText.gameObject.SetActive(false);

                //判断购买类型
                Int32 num = MyGirl.sceneMgr.yj.data.bag.GetItemCount(equipID);
                // Payment priority is items if the bag holds enough, else crystal price, else
                // money, else no button. For example, equipNum 3 with 2 in the bag and price 50
                // shows crystal 50.
                if (equipID != 0 && equipNum > 0 && num >= equipNum) {
                    buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("小花花");
                    buyBtnText.text = equipNum.ToString();
                }
                else {
                    if (price > 0) {
                        buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("水晶");
                        buyBtnText.text = price.ToString();
                    }
                    else if (money > 0) {
                        buyBtnIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("金币");
                        buyBtnText.text = money.ToString();
                    }
                    else {
                        buyBtn.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_data"></param>
    public void SetData(ConfigDefYJ.YJWardrobe _data) {
        Clear();
        if (_data != null) {
            videoID = _data.id;
            wardrobeVideoName = _data.playvideo;
            price = _data.price;
            money = _data.money;
            equipID = _data.itemid;
            equipNum = _data.itemnum;
            unlockLevel = _data.unlocklevel;
            // Config fields audio1 to audio4 are stored shifted into audio0 to audio3.
            audio0 = _data.audio1;
            audio1 = _data.audio2;
            audio2 = _data.audio3;
            audio3 = _data.audio4;

            nameText.text = _data.title;
            // Lock text is written only for gated items; otherwise the text cleared by Clear stays
            // empty.
            if (_data.unlocklevel > 0) {
                lockText.text = "女主等级达到" + _data.unlocklevel + "级解锁";
            }
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
            // SetNativeSize sizes the icon to its loaded texture.
            icon.SetNativeSize();

            // UpdateUi runs last so the buttons reflect the newly stored values.
            UpdateUi();
        }
    }

    public float GetWidth() {
        return itemImg.rectTransform.rect.width;
    }

    public float GetHeight() {
        // The extra 65 adds space below the image, and the wardrobe grid uses this value as its
        // row height.
        return itemImg.rectTransform.rect.height + 65f;
    }

    public String GetWardrobeVideoName() {
        return wardrobeVideoName;
    }

    public Int32 GetVideoID() {
        return videoID;
    }

    public String GetAudio0() {
        return audio0;
    }

    public String GetAudio1() {
        return audio1;
    }

    public String GetAudio2() {
        return audio2;
    }

    public String GetAudio3() {
        return audio3;
    }


    #endregion
}
