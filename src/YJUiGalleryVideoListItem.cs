/*
 * Shows one video card and drives its actions from its config entry and the player's owned, new
 * and bag state. SetData stores the entry, fills the icon and texts, and calls UpdateUi, which
 * picks the sprite and which lock, price, buy, equip and select controls show for video types 1,
 * 2, 4 and 6. The select buttons go through the list, which calls Select and Unselect. Buy and
 * equip clicks open a confirm tip whose OK sends a purchase command. Play starts the gallery
 * player, with type 1 gated by a separate unlock.
 */
using UnityEngine;
using UnityEngine.UI;
public class YJUiGalleryVideoListItem : MonoBehaviour{
    //视屏列表内容
    public Sprite normalSprite;
    public Sprite lockSprite;
    public Sprite selectSprite;

    /// <summary>
    /// Select applies this scale to itemImg only, and the list reads it to work out how far to
    /// shift the cards after it.
    /// </summary>
    Vector3 SELECT_SCALE = new Vector3(1.15f,1.15f,0f);

    public Image itemImg;
    //内容显示
    public RawImage icon;
    public Text nameText;
    public Image lockImg;
    public Text lockText;
    public Image priceIcon;
    public Text priceText;
    public Text equipText;
    public Image newImg;
    //按钮
    public Button selectBtn;//选择按钮
    public Button unselectBtn;//取消选择按钮
    public Button buyBtn;//购买按钮
    public Button equipBtn;//装备按钮
    public Button playBtn;//播放按钮

    /// ***变量*** ///
    private Vector3 itemPos;
    /// <summary>
    /// Config entry set by SetData; every handler checks it for null before use.
    /// </summary>
    private ConfigDefYJ.YJVideo data;
    public void Init()
    {
        // Init hides every label and button, so nothing shows until SetData runs UpdateUi.
        this.nameText.text = "";
        this.nameText.gameObject.SetActive(false);
        this.lockImg.gameObject.SetActive(false);
        this.lockText.text = "";
        this.priceText.text = "0";
        this.priceText.gameObject.SetActive(false);
        this.equipText.text = "0";
        this.equipText.gameObject.SetActive(false);
        this.newImg.gameObject.SetActive(false);
        
        this.selectBtn.onClick.AddListener(this.SelectBtnClick);
        this.selectBtn.gameObject.SetActive(false);
        this.unselectBtn.onClick.AddListener(this.UnselectBtnClick);
        this.unselectBtn.gameObject.SetActive(false);
        this.buyBtn.onClick.AddListener(this.BuyBtnClick);
        this.buyBtn.gameObject.SetActive(false);
        this.equipBtn.onClick.AddListener(this.EquipBtnClick);
        this.equipBtn.gameObject.SetActive(false);
        this.playBtn.onClick.AddListener(this.PlayBtnClick);
        this.playBtn.gameObject.SetActive(false);

        // Captures the position Create set just before calling Init, for Unselect to restore.
        this.itemPos = this.transform.localPosition;
    }
    private void SelectBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Unselecting all first returns content width and card positions to their base, so the new
        // selection's growth does not stack on an earlier one.
        MyGirl.sceneMgr.yj.ui.gallery.videoList.UnselectItem();
        MyGirl.sceneMgr.yj.ui.gallery.videoList.SelectItem(this);
    }
    private void UnselectBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.gallery.videoList.UnselectItem();
    }
    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Buying is offered only for type 4. A diamond price takes precedence over a money price,
        // and with neither the prompt text stays empty.
        if(data!=null&&data.videotype==4){
            string _t = "";
            if(data.price>0)
            {
                _t = "是否消耗" + data.price.ToString() + "钻石解锁？";
            } else if(data.money>0)
            {
                _t = "是否消耗" + data.money.ToString() + "金币解锁？";
            }
            // The handler is set before the tip opens, so the tip's OK button sends the buy
            // command for this card.
            MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = BuyTipOkBtnClick;
            MyGirl.sceneMgr.yj.ui.tip.Open2(_t, true, true);
        }
    }
    private void EquipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if(data!=null)
        {
            // Item unlock is offered for types 2, 4 and 6, as UpdateUi shows it. The prompt opens
            // only when the item config is found.
            if(data.videotype == 2||data.videotype==4||data.videotype==6){
                // itemid and itemnum give which bag item unlocks the card and how many; the prompt
                // also shows the item's config name.
                ConfigDefYJ.YJEquip _equip = MyGirl.configMgr.yj.GetEquip(data.itemid);
                if(_equip!=null){
                    string _t = "是否消耗" + data.itemnum.ToString() + "个" + _equip.name + "解锁？";
                    MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = BuyTipOkBtnClick;
                    MyGirl.sceneMgr.yj.ui.tip.Open2(_t, true, true);
                }

            }
        }
    }
    private void PlayBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if(data!=null){
            bool _isPhone = false;
            // Type 6 videos play as phone videos, which get the other back-button prefab.
            if(data.videotype == 6){
                _isPhone = true;
            }

            //需要检查一下是否是回忆清单，是回忆清单，并且没有解锁，需要钻石解锁
            if(data.videotype == 1){
                // Type 1 plays only when the role's isUnlockHYVideo flag is 1. Otherwise a tip
                // offers the unlock at the huiYiUnlock price from base config, and its OK sends
                // GalleryUnLockHy.
                if(MyGirl.sceneMgr.yj.data.role.isUnlockHYVideo==1){
                    MyGirl.sceneMgr.yj.ui.gallery.videoPlay.PlayVideo(data.name,_isPhone);
                } else {
                    MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = HYTipOkBtnClick;
                    MyGirl.sceneMgr.yj.ui.tip.Open2("是否花费"+MyGirl.configMgr.yj.GetBase().huiYiUnlock.ToString()+"钻石购买回忆回看功能？",true,true);
                }
            } else {
                MyGirl.sceneMgr.yj.ui.gallery.videoPlay.PlayVideo(data.name,_isPhone);
            }
        }
    }
    private void HYTipOkBtnClick()
    {
        MyGirl.commandMgr.yj.GalleryUnLockHy();
    }
    private void BuyTipOkBtnClick()
    {
        if(data!=null){
            // Buy and equip confirmations both send the same GalleryBuyMomeryVideo command with
            // this card's id.
            MyGirl.commandMgr.yj.GalleryBuyMomeryVideo(data.id);
        }
    }
    public void UpdateUi()
    {
        if(data!=null){
            // State is read fresh on every call, so UpdateUi can be rerun after a purchase or bag
            // change; the gallery's UpdateUi does this for all cards.
            bool _ishave = MyGirl.sceneMgr.yj.data.video.IsHave(data.id);
            bool _isnew = MyGirl.sceneMgr.yj.data.video.IsNew(data.id);
            // This single count, of the card's unlock item, is used in every item unlock check below.
            int _hasItemNum = MyGirl.sceneMgr.yj.data.bag.GetItemCount(data.itemid);
            //根据不同的类型调整
            if(_isnew){
                this.newImg.gameObject.SetActive(true);
            } else {
                this.newImg.gameObject.SetActive(false);
            }
            if(_ishave){
                this.itemImg.sprite = this.normalSprite;
                this.selectBtn.gameObject.SetActive(true);
            } else {
                this.itemImg.sprite = this.lockSprite;
                this.selectBtn.gameObject.SetActive(false);
            }
            // Unselect and play buttons are hidden on every refresh, so a selected card's buttons
            // fall back to the unselected set.
            this.unselectBtn.gameObject.SetActive(false);
            this.playBtn.gameObject.SetActive(false);
            // Type 1 cards have no unlock controls: owned cards show the name, others the lock
            // image. A type outside 1, 2, 4 and 6 gets only the badge, sprite and select button
            // set above.
            if(data.videotype == 1){
                this.buyBtn.gameObject.SetActive(false);
                this.equipBtn.gameObject.SetActive(false);
                this.priceIcon.gameObject.SetActive(false);
                this.priceText.gameObject.SetActive(false);
                this.equipText.gameObject.SetActive(false);
                if(_ishave){
                    this.nameText.gameObject.SetActive(true);
                    this.lockImg.gameObject.SetActive(false);
                } else {
                    this.nameText.gameObject.SetActive(false);
                    this.lockImg.gameObject.SetActive(true);
                }
            } else if(data.videotype == 2 || data.videotype == 6){
                this.buyBtn.gameObject.SetActive(false);
                this.priceText.gameObject.SetActive(false);
                if(_ishave){
                    this.nameText.gameObject.SetActive(true);
                    this.lockImg.gameObject.SetActive(false);
                    this.priceIcon.gameObject.SetActive(false);
                    this.equipBtn.gameObject.SetActive(false);
                    this.equipText.gameObject.SetActive(false);
                } else {
                    this.nameText.gameObject.SetActive(false);
                    this.lockImg.gameObject.SetActive(true);
                    if(_hasItemNum>0&&_hasItemNum>=data.itemnum){
                        this.equipBtn.gameObject.SetActive(true);
                        this.equipText.gameObject.SetActive(true);
                        this.priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("小花花");
                        this.priceIcon.SetNativeSize();
                        this.priceIcon.gameObject.SetActive(true);
                    } else {
                        this.equipBtn.gameObject.SetActive(false);
                        this.equipText.gameObject.SetActive(false);
                        this.priceIcon.gameObject.SetActive(false);
                    }
                }
            } else if(data.videotype == 4){
                if(_ishave){
                    this.nameText.gameObject.SetActive(true);
                    this.lockImg.gameObject.SetActive(false);
                    this.buyBtn.gameObject.SetActive(false);
                    this.equipBtn.gameObject.SetActive(false);
                    this.priceIcon.gameObject.SetActive(false);
                    this.priceText.gameObject.SetActive(false);
                    this.equipText.gameObject.SetActive(false);
                } else {
                    this.nameText.gameObject.SetActive(false);
                    // For type 4 an item unlock wins over buying, and while it is offered the lock
                    // image is hidden.
                    if(_hasItemNum>0&&_hasItemNum>=data.itemnum){
                        this.equipBtn.gameObject.SetActive(true);
                        this.buyBtn.gameObject.SetActive(false);
                        this.priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("小花花");
                        this.priceIcon.SetNativeSize();
                        this.priceIcon.gameObject.SetActive(true);
                        this.priceText.gameObject.SetActive(false);
                        this.equipText.gameObject.SetActive(true);
                        this.lockImg.gameObject.SetActive(false);
                    } else {
                        this.equipBtn.gameObject.SetActive(false);
                        this.equipText.gameObject.SetActive(false);
                        // Without enough items, a diamond price wins over a money price, each with
                        // its own icon; with neither price the card only shows as locked.
                        if(data.price>0){
                            this.buyBtn.gameObject.SetActive(true);
                            this.priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("水晶");
                            this.priceIcon.SetNativeSize();
                            this.priceIcon.gameObject.SetActive(true);
                            this.priceText.gameObject.SetActive(true);
                            this.lockImg.gameObject.SetActive(false);
                        } else if(data.money>0){
                            this.buyBtn.gameObject.SetActive(true);
                            this.priceIcon.sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("金币");
                            this.priceIcon.SetNativeSize();
                            this.priceIcon.gameObject.SetActive(true);
                            this.priceText.gameObject.SetActive(true);
                            this.lockImg.gameObject.SetActive(false);
                        } else {
                            this.buyBtn.gameObject.SetActive(false);
                            this.priceIcon.gameObject.SetActive(false);
                            this.priceText.gameObject.SetActive(false);
                            this.lockImg.gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }
    public void SetData(ConfigDefYJ.YJVideo _data)
    {
        this.data = _data;
        // SetData reads fields of its argument, so it needs a non-null entry, and it needs Init
        // first, since it ends with UpdateUi.
        this.icon.texture = MyGirl.resourcesMgr.load.GetIconResources(this.data.icon);
        this.nameText.text = this.data.title;
        this.lockText.text = this.data.desc;
        // priceText shows the diamond price if set, else the money price, matching the buy prompt;
        // with neither it keeps the "0" set in Init.
        if(_data.price>0)
        {
            this.priceText.text = _data.price.ToString();
        } else if(_data.money>0)
        {
            this.priceText.text = _data.money.ToString();
        }
        this.equipText.text = _data.itemnum.ToString();
        this.UpdateUi();
    }
    public void Select()
    {
        
        // Select changes the card only when it is owned: it swaps in the select sprite, enlarges
        // itemImg and trades the select button for unselect and play.
        if(this.data!=null&&MyGirl.sceneMgr.yj.data.video.IsHave(data.id)){
            this.itemImg.sprite = this.selectSprite;
            this.itemImg.transform.localScale = SELECT_SCALE;
            this.unselectBtn.gameObject.SetActive(true);
            this.selectBtn.gameObject.SetActive(false);
            this.playBtn.gameObject.SetActive(true);
        }
    }
    public void Unselect()
    {
        this.unselectBtn.gameObject.SetActive(false);
        // Only owned videos can be selected, as UpdateUi shows it.
        this.selectBtn.gameObject.SetActive(this.data!=null&&MyGirl.sceneMgr.yj.data.video.IsHave(data.id));
        this.playBtn.gameObject.SetActive(false);
        // Restores the scale and the Init position that SelectItem changed; the sprite then
        // follows ownership as in UpdateUi.
        this.itemImg.transform.localScale = Vector3.one;
        this.gameObject.transform.localPosition = this.itemPos;
        if(this.data!=null){
            if(MyGirl.sceneMgr.yj.data.video.IsHave(data.id)){
                this.itemImg.sprite = this.normalSprite;
            } else {
                this.itemImg.sprite = this.lockSprite;
            }
        }
    }
    //***** get/set *****//
    public float GetItemWidth()
    {
        // rect.width ignores localScale, so this is the unscaled width the list uses for both
        // layout and the select offset.
        return this.itemImg.rectTransform.rect.width;
    }
    public Vector3 GetSelectScale()
    {
        return this.SELECT_SCALE;
    }
}
