/*
 * Runs the key exchange popup. `Init` fills the input's hint text, wires the buttons and hides the
 * popup. Submitting opens the wait mask and sends the typed key to the server. `ExchangeComplete`
 * or `ExchangeFail` must later clear the mask; success closes the popup, and failure resets the
 * fields and shows an error.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGameSetExchange : MonoBehaviour
{
    public Text         titleText;
    public Text         tipText;
    public InputField   input;
    public Button       closeBtn;
    public Button       exchengeBtn;
    /****************************************           初始化           ****************************/
    public void Init()
    {
        //设置界面
        this.titleText.text = "";
        this.tipText.text   = "";
        // The hint text is set only if the placeholder has a `Text` component; otherwise it is
        // left as it is.
        Text exchangehintTe       = this.input.placeholder.GetComponent<Text>();
        if( exchangehintTe != null )
        {
            exchangehintTe.text = MyGirl.language.ykq.GameSet( 5 , null );
        }
        this.closeBtn.onClick.AddListener( this.CloseBtnClick );
        // As with every handler here, `AddListener` adds to existing listeners, so each `Init`
        // call adds another one.
        this.exchengeBtn.onClick.AddListener( ExchangeBtnClick );
        this.Hide();
    }
    /****************************************        监听事件        ********************************/
    //关闭界面
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.Hide();
    }

    //兑换密钥
    private void ExchangeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The wait mask blocks input until the server replies; both reply methods clear it.
        MyGirl.sceneMgr.waitMask.Open( "" );
        MyGirl.commandMgr.ykq.PlayerKey( this.input.text );
    }

    /***************************************         显示隐藏           *****************************/
    public void Show()
    {
        //设置界面
        this.titleText.text = MyGirl.language.ykq.GameSet( 5 , null );
        this.tipText.text   = "";
        // `Show` empties the input, so each opening starts with a blank key.
        this.input.text     = "";
        this.gameObject.SetActive( true );
    }

    public void Hide()
    {
        this.gameObject.SetActive( false );
    }

    /******************************            服务器返回的方法         **********************/
    //兑换密钥完成
    public void ExchangeComplete()
    {
        // The mask is cleared before hiding so that nothing blocks input after the popup closes.
        MyGirl.sceneMgr.waitMask.Clear();
        this.Hide();
    }

    //兑换密钥失败
    public void ExchangeFail( sbyte _result )
    {
        //设置界面
        this.titleText.text = MyGirl.language.ykq.GameSet( 5 , null );
        // A failed exchange leaves the popup open with an empty input, ready for another try, then
        // lets the shared error tip explain the code.
        this.tipText.text   = "";
        this.input.text     = "";
        MyGirl.sceneMgr.waitMask.Clear();
        //错误提示
        MyGirl.sceneMgr.ykq.ui.errorTip.ExchangeFail( _result );
    }

}
