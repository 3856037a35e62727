/*
 * Runs the popup that asks before downloading the remaining resources. `Show` puts the remaining
 * size into the tip text. OK hands two result callbacks to the shared loading UI and starts the
 * download. Close and cancel just hide the popup. When the download finishes or fails, the popup
 * hides and a tip reports the outcome.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGameSetLoading : MonoBehaviour
{
    public Text     titleText;
    public Text     tipText;
    public Button   closeBtn;
    public Button   okBtn;
    public Button   cancelBtn;
    /***************************************         初始化            **********************************/
    public void Init()
    {
        // The title is set once in `Init`; only the tip text changes in each `Show`.
        this.titleText.text = MyGirl.language.ykq.GameSet( 22 , null );
        this.tipText.text   = "";
        this.closeBtn.onClick.AddListener( this.CloseBtnClick );
        this.okBtn.onClick.AddListener( this.OkBtnClick );
        this.cancelBtn.onClick.AddListener( this.CancelBtnClick );
        this.Hide();
    }

    /**************************************          监听事件            ***************************/
    //关闭
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.Hide();
    }

    //取消
    private void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.Hide();
    }

    //确定
    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //回调
        MyGirl.sceneMgr.ykq.ui.loading.loadingComplete    = this.LoadingResComplete;
        MyGirl.sceneMgr.ykq.ui.loading.loadingFail        = this.LoadingResFail;
        //开始下载
        MyGirl.sceneMgr.ykq.ui.loading.StartLoadingResidueRes( MyGirl.loadingMgr.loadingRes.GetDownLoadCount() );
    }

    /***************************************            显示隐藏         ************************************/
    //显示
    public void Show()
    {
        List<string> keys   = new List<string>();
        // The size is read fresh on every `Show` and inserted into text 6 as the only key.
        keys.Add( MyGirl.loadingMgr.loadingRes.GetResidueResSize().ToString() );
        this.tipText.text   = MyGirl.language.ykq.GameSet( 6 , keys );
        this.gameObject.SetActive( true );
    }
    //隐藏
    public void Hide()
    {
        this.gameObject.SetActive( false );
    }

    /******************************************          背后处理          *****************************/
    //加载更多资源完成
    private void LoadingResComplete()
    {
        // The popup hides before the tip opens, so the tip is the only thing showing the download
        // result.
        this.Hide();
        MyGirl.sceneMgr.tip.OpenTip( MyGirl.language.ykq.GameSet( 7 , null ) , true );
    }
    //加载更多资源失败
    private void LoadingResFail()
    {
        // A failed download hides the popup the same way, and the player can retry from the
        // settings panel.
        this.Hide();
        MyGirl.sceneMgr.tip.OpenTip( MyGirl.language.ykq.GameSet( 8 , null ) , true );
    }
}
