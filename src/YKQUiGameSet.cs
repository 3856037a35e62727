/*
 * Runs the settings panel: music and sound sliders, story reset, key exchange, extra resource
 * download, account linking and quitting. `Init` loads the saved volumes, wires every control,
 * initialises the four sub-panels and ends hidden. `Show` moves the prize tip and wait mask under
 * this panel and refreshes the link buttons. `Hide` also closes the story, exchange and loading
 * sub-panels. Replies from the server and the SDK come back through the public `…Complete`/`…Fail`
 * methods.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game set.
/// </summary>

public class YKQUiGameSet : MonoBehaviour
{
    public Slider                       musicSlider;
    public Slider                       soundSlider;
    public Button                       closeBtn;
    public Button                       exchangeBtn;
    public Button                       stroyBtn;
    public Button                       loadingBtn;
    public Button                       weiXinBtn;
    public Button                       phoneBtn;
    public Button                       backBtn;   
    public Text weiXinLinkText;
    public Text phoneLinkText;

    public Text titelMusicText;
    public Text titelSoundText;
    public YKQUiGameSetStroy            stroy;
    public YKQUiGameSetExchange         exchange;
    public YKQUiGameSetLoading          loading;
    public YKQUiGameSetPhoneRegister    phoneRegister;

    /// <summary>
    /// Copies of the slider values; each change is saved to sound data before the audio volume is
    /// refreshed.
    /// </summary>
    private float   musicVol;
    private float   soundVol;
    /*****************************************       初始化       *****************************************/
    //初始化界面
    public void Init()
    {
        this.titelMusicText.text = MyGirl.language.ykq.GameSet( 25 , null );
        this.titelSoundText.text = MyGirl.language.ykq.GameSet( 26 , null );

        //设置音乐、声音
        if( MyGirl.dataMgr.sound.IsHaveMusicVol() )
        {
            // When no volume has been saved yet, both default to full (1).
            this.musicVol = MyGirl.dataMgr.sound.GetMusicVol();
        }
        else
        {
            musicVol    = 1f;
        }
        if( MyGirl.dataMgr.sound.IsHaveSoundVol() )
        {
            this.soundVol = MyGirl.dataMgr.sound.GetSoundVol();
        }
        else
        {
            soundVol    = 1f;
        }
        // Each value is set before its listener is attached, so the initial assignment does not
        // trigger `MusicChange` or `SoundChange` and does not write the stored volume back.
        this.musicSlider.value = this.musicVol;
        this.musicSlider.onValueChanged.AddListener( this.MusicChange );
        this.soundSlider.value = this.soundVol;
        this.soundSlider.onValueChanged.AddListener( this.SoundChange );
        this.closeBtn.onClick.AddListener( this.CloseBtnClick );
        this.exchangeBtn.onClick.AddListener( this.ExchangeBtnClick );
        this.stroyBtn.onClick.AddListener( this.StroyBtnClick );
        this.loadingBtn.onClick.AddListener( this.LoadingBtnClick );
        this.weiXinBtn.onClick.AddListener( this.WeiXinBtnClick );
        // The link buttons and link texts start hidden; `UpdateUi` decides which ones to show each
        // time the panel opens.
        this.weiXinBtn.gameObject.SetActive( false );
        this.phoneBtn.onClick.AddListener( this.PhoneBtnClick );
        this.phoneBtn.gameObject.SetActive( false );
        this.backBtn.onClick.AddListener( this.BackBtnClick );
        this.weiXinLinkText.gameObject.SetActive( false );
        this.phoneLinkText.gameObject.SetActive( false );
        this.weiXinLinkText.text = MyGirl.language.ykq.GameSet( 24 , null );
        this.phoneLinkText.text = MyGirl.language.ykq.GameSet( 23 , null );
        // The sub-panels are initialised here, and each one hides itself at the end of its own
        // `Init`.
        this.stroy.Init();
        this.exchange.Init();
        this.loading.Init();
        this.phoneRegister.Init();
        ConfigDefYKQ.YKQBase base_data = MyGirl.configMgr.ykq.GetYKQBase();
        // Exchange and extra download appear only when the base config exists and has `isExchange`
        // set to 1; a missing config hides both.
        if( base_data != null && base_data.isExchange == 1 )
        {
            this.exchangeBtn.gameObject.SetActive( true );
            this.loadingBtn.gameObject.SetActive( true );
        }
        else
        {
            this.exchangeBtn.gameObject.SetActive( false );
            this.loadingBtn.gameObject.SetActive( false );
        }


        this.Hide();
    }

    /******************************************        监听事件          ****************************************/
    private void CloseBtnClick()
    {
        // Closing turns back on the two effects that `Show` turned off.
        MyGirl.sound.PlayBtnSound();
        this.Hide();
        //打开爱心按钮特效
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect( true );
        //打开电量按钮特效
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect( true );
    }

    //兑换密钥
    private void ExchangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //兑换密钥
        this.exchange.Show();
    }

    //故事重置
    private void StroyBtnClick()
    {
        // The story reset value comes from the base config for the current story id. If no config
        // is found, the click does nothing.
        MyGirl.sound.PlayBtnSound();
        //配置 ID
        ConfigDefYKQ.YKQBase base_data = MyGirl.configMgr.ykq.GetBase( MyGirl.dataMgr.stroy.GetStroyID() );
        //开始重置故事
        if( base_data != null )
        {
            this.stroy.Show( base_data.stroyReset );
        }
    }

    //加载更多资源
    private void LoadingBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //获取剩余的资源大小
        float residueCount  = MyGirl.loadingMgr.loadingRes.GetResidueResSize();
        // The download confirmation opens only while resources remain; a remaining size of 0 shows
        // a tip instead.
        if( residueCount > 0f )
        {
            this.loading.Show();
        }
        else
        {//没有需要缓存的资源
            MyGirl.sceneMgr.tip.OpenTip( MyGirl.language.ykq.GameSet( 1 , null ) , true );
        }
    }

    //关联微信
    private void WeiXinBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if( MyGirl.dataMgr.login.IsLoginTypeWeiXin() )
        {
            // Linking sends the nickname and unionid from the stored account info; the result
            // arrives in `LinkWeiXinComplete` or `LinkWeiXinFail`.
            WeiXinUserInfo weiXinUserInfo   = MyGirl.dataMgr.account.GetWeiXinUserInfo();
            //关联微信
            MyGirl.commandMgr.ykq.LinkWeiXin( weiXinUserInfo.nickname , weiXinUserInfo.unionid );
        }
        else
        {//当前不是使用微信登录
            MyGirl.sceneMgr.tip.OpenTip( MyGirl.language.ykq.GameSet( 2 , null ) , true );
        }
    }

    //关联手机号
    private void PhoneBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.phoneRegister.Show();
    }

    //退出游戏
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Channel 1 quits at once: the wait mask opens and `QuitGame` is sent. Any other channel
        // first logs out through `kc`, but only if it exists and reports `IsInit`.
        if( MyGirl.dataMgr.login.GetChannel() == 1 )
        {
            MyGirl.sceneMgr.waitMask.Open( MyGirl.language.ykq.GameSet( 3 , null ) );
            //Session Close
            MyGirl.commandMgr.ykq.QuitGame();
        }
        else
        {
            if( MyGirl.dataMgr.login.GetChannel() != 1 && MyGirl.sdkMgr.kc != null && MyGirl.sdkMgr.kc.IsInit() )
            {
                MyGirl.sdkMgr.kc.Logout();
            }
        }
    }

    //音乐大小改变
    private void MusicChange( float _value )
    {
        // Each slider step saves the value and reapplies the volume right away, so dragging writes
        // many times.
        this.musicVol               = _value;
        //保存
        MyGirl.dataMgr.sound.SetMusicVol( this.musicVol );
        //刷新
        MyGirl.sound.UpdateVol();
    }

    //声音大小改变
    private void SoundChange( float _value )
    {
        this.soundVol               = _value;
        //保存
        MyGirl.dataMgr.sound.SetSoundVol( this.soundVol );
        //刷新
        MyGirl.sound.UpdateVol();
    }

    /*********************************          隐藏显示           *****************************************/
    //显示
    public void Show()
    {
        //关闭爱心按钮特效
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        //关闭电量按钮特效
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        //设置父节点
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData( this.transform , 0f );
        // Moves the prize tip and wait mask under this panel (the existing comment calls it
        // setting the parent) and clears them, so they appear above the settings panel.
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        MyGirl.sceneMgr.waitMask.SetData( this.transform , 0f );
        MyGirl.sceneMgr.waitMask.Clear();
        // The panel is activated before `UpdateUi`, so the link widgets are set as it appears.
        this.gameObject.SetActive( true );
        this.UpdateUi();
    }

    //隐藏
    public void Hide()
    {
        // Hiding the panel also closes the story, exchange and loading sub-panels, so none stay
        // open for the next `Show`.
        this.gameObject.SetActive( false );
        //子界面也隐藏
        this.stroy.Hide();
        this.exchange.Hide();
        this.loading.Hide();
    }

    /*********************************      刷新界面        ********************************************/
    public void UpdateUi()
    {
        //不是微信登录
        if( MyGirl.dataMgr.login.GetChannel() != 1 )
        {
            // Outside channel 1, linking is never offered: both link buttons and both texts are
            // hidden.
            this.weiXinBtn.gameObject.SetActive( false );
            this.weiXinLinkText.gameObject.SetActive( false );
            this.phoneBtn.gameObject.SetActive( false );
            this.phoneLinkText.gameObject.SetActive( false );

            // This early return skips the WeChat and phone checks below.
            return;
        }

        //判断微信
        if( MyGirl.sceneMgr.ykq.data.role.isLinkWeiXin == 1 )
        {//已经关联
            // A value of 1 means already linked: the text replaces the button. Any other value
            // shows the button.
            this.weiXinBtn.gameObject.SetActive( false );
            this.weiXinLinkText.gameObject.SetActive( true );
        }
        else
        {
            this.weiXinBtn.gameObject.SetActive( true );
            this.weiXinLinkText.gameObject.SetActive( false );
        }

        //判断电话
        if( MyGirl.sceneMgr.ykq.data.role.isLinkPhone == 1 )
        {//已经关联
            this.phoneBtn.gameObject.SetActive( false );
            this.phoneLinkText.gameObject.SetActive( true );
        }
        else
        {
            this.phoneBtn.gameObject.SetActive( true );
            this.phoneLinkText.gameObject.SetActive( false );
        }
    }

    /***************************          多人服务器返回的方法          *****************************/
    //退出游戏
    public void QuitGameComplete()
    {
        // The flag is set before `SessionClose`, so later handling of the closed session can read
        // it.
        MyGirl.dataMgr.login.SetIsBackToSceneLogin( true );
        //SessionClose
        MyGirl.commandMgr.ykq.SessionClose();
    }

    //退出游戏
    public void QuitGameFail()
    {
        // A failed quit only removes the wait mask opened by `BackBtnClick` or
        // `SDKLogoutComplete`, and the player stays in the game.
        MyGirl.sceneMgr.waitMask.Clear();
    }

    //微信关联完成
    public void LinkWeiXinComplete()
    {
        MyGirl.sceneMgr.tip.OpenTip( MyGirl.language.ykq.GameSet( 4 , null ) , true );
    }

    //微信关联失败
    public void LinkWeiXinFail( int _result )
    {
        // The error code is passed unchanged to the shared error tip, which chooses the message.
        MyGirl.sceneMgr.ykq.ui.errorTip.LinkWeiXinFail( _result );
    }

    /******************************        返回SDK的相关方法         ********************************/
    //退出游戏
    public void SDKLogoutComplete()
    {
        // Follows the same steps as the channel-1 branch of `BackBtnClick`: open the wait mask,
        // then send `QuitGame`.
        MyGirl.sceneMgr.waitMask.Open( MyGirl.language.ykq.GameSet( 3 , null ) );
        //Session Close
        MyGirl.commandMgr.ykq.QuitGame();
    }
}
