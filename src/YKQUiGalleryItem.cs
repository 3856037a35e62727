/*
 * Shows one video slot in the gallery and routes its buttons back to the gallery screen. `Init`
 * must run first: it records the slot's unscaled size and home position, wires the buttons and
 * leaves only the lock mask visible. `SetData` then stores a video config and sets every widget
 * from three lookups: whether the video is owned, whether it is new, and how many of its required
 * item the player holds. `Select` and `UnSelect` switch the slot between its enlarged selected
 * look and its normal look. The click handlers do nothing until `SetData` has stored a video; they
 * then hand the work to the gallery's buy page or video player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGalleryItem : MonoBehaviour
{


    public Sprite     lockSprite;
    public Sprite     normalSprite;
    public Sprite     selectSprite;
    public Image      itemImg;
    public RawImage   icon;
    public Image      newImg;
    public Text       nameText;
    public Text       lockText;              
    public Image      lockMask;                   
    public Button     playBtn;
    public Button     buyBtn;
    public Button     equipBtn;
    public Image      equipImg;
    public Image      moneyImg;
    public Image      diamondImg;
    public Text       priceText;
    public Text       equipText;
    public Button     selectBtn;
    public Button     unSelectBtn;

    /// <summary>
    /// Used to scale `itemImg` when the slot is selected; `GetSelectScale` reports only its x
    /// value, 1.15. The z value is 0, which has no effect on a flat UI image.
    /// </summary>
    private Vector3 SELECT_SCALE       = new Vector3( 1.15f , 1.15f , 0f );
    /// <summary>
    /// Read from the rect in `Init`, before any selection scale is applied, so `GetItemWidth` and
    /// `GetItemHeight` return the unscaled size.
    /// </summary>
    private float   itemImgWidht;
    private float   itemImgHeight;
    /// <summary>
    /// Set only by `SetData`. Every click handler and `Select` check it for null, so the slot
    /// ignores input until data is assigned.
    /// </summary>
    private ConfigDefYKQ.YKQVideo videoData;
    /// <summary>
    /// The local position captured in `Init`. `UnSelect` moves the slot back here, which undoes any
    /// move made while it was selected.
    /// </summary>
    private Vector3 itemPos;

    /************************************       初始化           *******************************************/
    public void Init()
    {
        // Width and height are read once, here. Changing the item image's rect later does not
        // update the values the getters return.
        this.itemImgWidht   = this.itemImg.rectTransform.rect.width;
        this.itemImgHeight  = this.itemImg.rectTransform.rect.height;
        this.itemPos        = this.gameObject.transform.localPosition;


        // `AddListener` adds to the existing handlers and does not replace them, so calling `Init`
        // twice would run each handler twice per click.
        this.playBtn.onClick.AddListener( this.PlayBtnClick );
        this.buyBtn.onClick.AddListener( this.BuyBtnClick );
        this.equipBtn.onClick.AddListener( this.EquipBtnClick );
        this.selectBtn.onClick.AddListener( this.SelectBtnClick );
        this.unSelectBtn.onClick.AddListener( this.UnSelectClick );
        // Starting state: everything is hidden except the lock mask. `SetData` later sets each
        // widget for the actual video.
        this.newImg.gameObject.SetActive( false );
        this.nameText.gameObject.SetActive( false );
        this.lockMask.gameObject.SetActive( true );
        this.playBtn.gameObject.SetActive( false );
        this.buyBtn.gameObject.SetActive( false );
        this.equipBtn.gameObject.SetActive( false );
        this.equipImg.gameObject.SetActive( false );
        this.moneyImg.gameObject.SetActive( false );
        this.diamondImg.gameObject.SetActive( false );
        this.priceText.gameObject.SetActive( false );
        this.equipText.gameObject.SetActive( false );
    }

    /************************************       监听事件           *******************************************/
    //播放按钮
    private void PlayBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Type 1 videos check the role's `hyVideoLockState`: 0 opens `BuyHy`, and any other value
        // plays the video. Every other type plays the video by its `name` straight away.
        if( this.videoData != null )
        {
            //好友视频
            if( this.videoData.videotype == 1 )
            {
                if( MyGirl.sceneMgr.ykq.data.role.hyVideoLockState == 0 )
                {//vip道具购买界面
                    MyGirl.sceneMgr.ykq.ui.gallery.BuyHy();
                }
                else
                {//播放客户端视频
                    MyGirl.sceneMgr.ykq.ui.gallery.VideoPlay( this.videoData.name );
                }
            }
            else
            {//播放客户端视频
                MyGirl.sceneMgr.ykq.ui.gallery.VideoPlay( this.videoData.name );
            }
        }
    }

    //购买按钮
    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if( this.videoData != null )
        {
            // Only type 4 videos can be bought here. A positive `price` wins over `money`: with
            // price 50 and money 1000, text 3 is built with "50". If both are 0, the buy page
            // opens with empty content.
            if( this.videoData.videotype == 4 )
            {
                string content = "";
                if( videoData.price > 0 )
                {
                    List<string> keys = new List<string>();
                    keys.Add( this.videoData.price.ToString() );
                    content = MyGirl.language.General( 3 , keys );
                }
                else if( this.videoData.money > 0  )
                {
                    List<string> keys = new List<string>();
                    keys.Add( this.videoData.money.ToString() );
                    content = MyGirl.language.General( 4 , keys );
                }
                //显示购买确认界面
                MyGirl.sceneMgr.ykq.ui.gallery.buyPage.Show( this.videoData.id , content );
            }
        }
    }

    //装备按钮
    private void EquipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if( this.videoData != null )
        {
            //装备
            if( this.videoData.videotype == 2 || this.videoData.videotype == 4 )
            {
                ConfigDefYKQ.YKQEquip equipdata = MyGirl.configMgr.ykq.GetEquip( this.videoData.itemid );
                if( equipdata != null )
                {
                    // Key order matters for text 4: the needed count comes first, then the item
                    // name. For example, itemnum 3 gives ["3", name].
                    List<string> keys = new List<string>();
                    keys.Add( this.videoData.itemnum.ToString() );
                    keys.Add( equipdata.name );
                    string content = MyGirl.language.ykq.Gallery( 4 , keys );
                    // The same buy page handles both buying and item unlock, keyed by the video
                    // id; the two cases differ only in the text shown.
                    MyGirl.sceneMgr.ykq.ui.gallery.buyPage.Show( this.videoData.id , content );
                }
            }
        }
    }

    //选中某个视频
    private void SelectBtnClick()
    {
        if( this.videoData != null )
        {
            //获取当前拥有的视频
            if( MyGirl.sceneMgr.ykq.data.viedo.IsHave( this.videoData.id ) )
            {
                MyGirl.sceneMgr.ykq.ui.gallery.UnSelectItem( this );
                MyGirl.sceneMgr.ykq.ui.gallery.SelectItem( this );
            }
        }
    }

    //取消按钮
    private void UnSelectClick()
    {
        // Forwards to the gallery instead of calling `UnSelect` directly, so the gallery decides
        // which items change.
        MyGirl.sceneMgr.ykq.ui.gallery.UnSelectItem( this );
    }

    //刷新
    public void UpdateUi()
    {
        // Re-runs `SetData` with the stored video so ownership, new flag and item count changes
        // show up. It does nothing before the first `SetData`.
        if( this.videoData != null )
        {
            SetData( this.videoData );
        }
    }

    //选中
    public void Select()
    {
        if( this.videoData != null )
        {
            //获取当前拥有的视频
            if( MyGirl.sceneMgr.ykq.data.viedo.IsHave( this.videoData.id ) )
            {
                // Selected look: the select sprite, scaled by `SELECT_SCALE`, with the unselect
                // and play buttons replacing the select button. Videos that are not owned are left
                // unchanged.
                this.itemImg.sprite     = selectSprite;
                this.itemImg.transform.localScale       = this.SELECT_SCALE;
                this.unSelectBtn.gameObject.SetActive( true );
                this.selectBtn.gameObject.SetActive( false );
                this.playBtn.gameObject.SetActive( true );
            }
        }
    }

    //取消选中
    public void UnSelect()
    {
        // The buttons, scale and position reset even when no data is set. The sprite only changes
        // once a video is stored, choosing normal or lock by ownership.
        this.unSelectBtn.gameObject.SetActive( false );
        this.selectBtn.gameObject.SetActive( true );
        this.playBtn.gameObject.SetActive( false );
        this.itemImg.transform.localScale       = Vector3.one;
        this.gameObject.transform.localPosition = this.itemPos;
        if( this.videoData != null )
        {
            //获取当前拥有的视频
            if( MyGirl.sceneMgr.ykq.data.viedo.IsHave( this.videoData.id ) )
            {
                this.itemImg.sprite = this.normalSprite;
            }
            else
            {
                this.itemImg.sprite = this.lockSprite;
            }
        }
    }
    /************************************       更新显示          *********************************************/
    //设置图片等资源
    public void SetData( ConfigDefYKQ.YKQVideo _data )
    {
        if( _data != null )
        {
            if( this.videoData != _data )
            {
                // Stores the reference that `UpdateUi`, `Select` and the click handlers read
                // later; the lookups below use this stored value.
                this.videoData = _data;
            }
            this.nameText.text  = _data.title;
            this.lockText.text  = _data.desc;
            // `price` takes priority over `money`, matching `BuyBtnClick`. If both are 0, the
            // price text keeps whatever it showed before.
            if( _data.price > 0 )
            {
                this.priceText.text = _data.price.ToString();
            }
            else if( _data.money > 0 )
            {
                this.priceText.text = _data.money.ToString();
            }

            this.equipText.text = _data.itemnum.ToString();
            //获取当前拥有的视频
            bool            videoIsHave     = MyGirl.sceneMgr.ykq.data.viedo.IsHave( _data.id );
            bool            videoIsNew      = MyGirl.sceneMgr.ykq.data.viedo.IsNew( _data.id );
            YKQDataEquipItem myEquipData    = MyGirl.sceneMgr.ykq.data.equip.GetEquip( this.videoData.itemid );
            // An empty icon name leaves the previous texture in place. `SetNativeSize` resizes the
            // RawImage to match the loaded texture.
            if( !string.IsNullOrEmpty( _data.icon ) )
            {
                this.icon.texture   = MyGirl.resourcesMgr.load.GetIconResources( _data.icon );
                this.icon.SetNativeSize();
            }
            //新视频
            if( videoIsNew )
            {
                this.newImg.gameObject.SetActive( true );
            }
            else
            {
                this.newImg.gameObject.SetActive( false );
            }

            // Ownership alone decides the base sprite and whether the select button shows, before
            // the per-type branches run.
            if( videoIsHave )
            {
                this.itemImg.sprite = this.normalSprite;
                this.selectBtn.gameObject.SetActive( true );
            }
            else
            {
                this.itemImg.sprite = this.lockSprite;
                this.selectBtn.gameObject.SetActive( false );
            }
            // Play and unselect are always hidden here, so refreshing a slot clears its selected
            // buttons; `Select` must be called again to restore them.
            this.playBtn.gameObject.SetActive( false );
            this.unSelectBtn.gameObject.SetActive( false );

            //秀场视频
            if( _data.videotype == 1 )
            {
                this.buyBtn.gameObject.SetActive( false );
                this.equipBtn.gameObject.SetActive( false );
                this.equipImg.gameObject.SetActive( false );
                this.moneyImg.gameObject.SetActive( false );
                this.diamondImg.gameObject.SetActive( false );
                this.priceText.gameObject.SetActive( false );
                this.equipText.gameObject.SetActive( false );
                if( videoIsHave )
                {
                    this.nameText.gameObject.SetActive( true );
                    this.lockMask.gameObject.SetActive( false );
                }
                else
                {
                    this.nameText.gameObject.SetActive( false );
                    this.lockMask.gameObject.SetActive( true );
                }
            }
            //电话视频
            else if( _data.videotype == 2 )
            {
                // Type 2 is never bought with currency, so the buy, currency icons and price text
                // are always hidden.
                this.buyBtn.gameObject.SetActive( false );
                this.moneyImg.gameObject.SetActive( false );
                this.diamondImg.gameObject.SetActive( false );
                this.priceText.gameObject.SetActive( false );
                if( videoIsHave )
                {
                    this.nameText.gameObject.SetActive( true );
                    this.lockMask.gameObject.SetActive( false );
                    this.equipImg.gameObject.SetActive( false );
                    this.equipBtn.gameObject.SetActive( false );
                    this.equipText.gameObject.SetActive( false );
                }
                else
                {
                    this.nameText.gameObject.SetActive( false );
                    this.lockMask.gameObject.SetActive( true );
                    //有道具
                    if( myEquipData != null && myEquipData.count >= _data.itemnum )
                    {
                        this.equipBtn.gameObject.SetActive( true );
                        this.equipImg.gameObject.SetActive( true );
                        this.equipText.gameObject.SetActive( true );
                    }
                    else
                    {
                        this.equipBtn.gameObject.SetActive( false );
                        this.equipImg.gameObject.SetActive( false );
                        this.equipText.gameObject.SetActive( false );
                    }
                }
            }
            //多人视频
            else if( _data.videotype == 4 )
            {
                // An owned type 4 video shows only its name; every purchase and unlock control is
                // hidden.
                if( videoIsHave )
                {
                    this.nameText.gameObject.SetActive( true );
                    this.lockMask.gameObject.SetActive( false );
                    this.buyBtn.gameObject.SetActive( false );
                    this.equipBtn.gameObject.SetActive( false );
                    this.equipImg.gameObject.SetActive( false );
                    this.moneyImg.gameObject.SetActive( false );
                    this.diamondImg.gameObject.SetActive( false );
                    this.priceText.gameObject.SetActive( false );
                    this.equipText.gameObject.SetActive( false );
                }
                else
                {
                    this.nameText.gameObject.SetActive( false );
                    //有道具
                    if( myEquipData != null && myEquipData.count >= _data.itemnum )
                    {
                        this.equipBtn.gameObject.SetActive( true );
                        this.buyBtn.gameObject.SetActive( false );
                        this.equipImg.gameObject.SetActive( true );
                        this.priceText.gameObject.SetActive( false );
                        this.equipText.gameObject.SetActive( true );
                    }
                    else
                    {
                        this.equipBtn.gameObject.SetActive( false );
                        this.equipImg.gameObject.SetActive( false );
                        this.equipText.gameObject.SetActive( false );
                        // Without enough items, the currency decides: price > 0 shows the diamond
                        // icon, otherwise money > 0 shows the money icon. When a price shows, the
                        // lock mask is hidden. With price and money both 0, nothing can be bought
                        // and only the lock mask shows.
                        if( _data.price > 0 )
                        {
                            this.buyBtn.gameObject.SetActive( true );
                            this.moneyImg.gameObject.SetActive( false );
                            this.diamondImg.gameObject.SetActive( true );
                            this.priceText.gameObject.SetActive( true );
                            this.lockMask.gameObject.SetActive( false );
                        }
                        else if( _data.money > 0 )
                        {
                            this.buyBtn.gameObject.SetActive( true );
                            this.moneyImg.gameObject.SetActive( true );
                            this.diamondImg.gameObject.SetActive( false );
                            this.priceText.gameObject.SetActive( true );
                            this.lockMask.gameObject.SetActive( false );
                        }
                        else
                        {
                            this.buyBtn.gameObject.SetActive( false );
                            this.moneyImg.gameObject.SetActive( false );
                            this.diamondImg.gameObject.SetActive( false );
                            this.priceText.gameObject.SetActive( false );
                            this.lockMask.gameObject.SetActive( true );
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unscaled width captured in `Init`; multiply by `GetSelectScale` for the selected size.
    /// </summary>
    public float GetItemWidth()
    {
        return this.itemImgWidht;
    }

    public float GetItemHeight()
    {
        return this.itemImgHeight;
    }

    /// <summary>
    /// Returns only the x scale (1.15), since the selection scale is uniform in x and y.
    /// </summary>
    public float GetSelectScale()
    {
        return this.SELECT_SCALE.x;
    }

}
