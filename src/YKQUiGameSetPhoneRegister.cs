/*
 * Runs a panel where a player enters a phone number, a verification code and a password typed
 * twice. The panel checks these entries locally and sends a link request through
 * MyGirl.commandMgr.ykq.LinkPhone. Init fills the labels and placeholders from the language table,
 * wires the three buttons and hides the panel. Show clears the four fields before showing it.
 * After the request, the result comes back through LinkPhoneComplete or LinkPhoneFail.
 * LinkPhoneComplete reads the phone and password fields, so they must still hold the values that
 * were sent.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGameSetPhoneRegister : MonoBehaviour
{
    public Text bgTitleText;

    public Text bgPhoneText;
    public Text bgVerificationCodeText;
    public Text bgPasswordText;
    public Text bgPasswordAgainText;

    public InputField phoneText;
    public InputField verificationCodeText;
    public InputField passwordText;
    public InputField passwordAgainText;
    public Button linkBtn;
    public Button verificationCodeBtn;


    public Button closeBtn;

    /// <summary>
    /// Must run once before the panel is used. AddListener does not remove earlier listeners, so a
    /// second call would make each click run its handler twice.
    /// </summary>
    public void Init()
    {
        bgTitleText.text = MyGirl.language.General(9);

        bgPhoneText.text = MyGirl.language.General(5);
        bgVerificationCodeText.text = MyGirl.language.General(8);
        bgPasswordText.text = MyGirl.language.General(6);
        bgPasswordAgainText.text = MyGirl.language.General(7);

        Text tipText = null;
        // GetComponent returns null when the placeholder graphic is not a Text, and the null
        // checks then skip the label.
        tipText = phoneText.placeholder.GetComponent<Text>();
        if (tipText != null) tipText.text = MyGirl.language.General(10);

        tipText = verificationCodeText.placeholder.GetComponent<Text>();
        if (tipText != null) tipText.text = MyGirl.language.General(11);

        tipText = passwordText.placeholder.GetComponent<Text>();
        if (tipText != null) tipText.text = MyGirl.language.General(12);

        tipText = passwordAgainText.placeholder.GetComponent<Text>();
        if (tipText != null) tipText.text = MyGirl.language.General(13);

        closeBtn.onClick.AddListener(CloseBtnClick);
        linkBtn.onClick.AddListener(LinkBtnClick);
        verificationCodeBtn.onClick.AddListener(VerificationCodeBtnClick);

        // Hiding at the end of Init keeps the panel closed until Show is called.
        this.Hide();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.Hide();
    }

    private void VerificationCodeBtnClick()
    { 
        MyGirl.sound.PlayBtnSound();
    }

    private void LinkBtnClick()
    {
        // The checks run in a fixed order, and the first one that fails shows its tip and returns,
        // so only one message appears per click. For example, the phone "1380013" has 7
        // characters, so it shows GameSet(9) and nothing after it is checked.
        MyGirl.sound.PlayBtnSound();
        // The length checks guard against empty text, so an empty phone skips them and reaches the
        // GameSet(11) empty message instead. A phone number passes only with exactly 11
        // characters.
        if(string.IsNullOrEmpty(phoneText.text) == false && phoneText.text.Length < 11)
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(9) , true);
            return; 
        }

        if (string.IsNullOrEmpty(phoneText.text) == false && phoneText.text.Length > 11)
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(10), true);
            return;
        }

        if (string.IsNullOrEmpty(phoneText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(11), true);
            return;
        }

        if (string.IsNullOrEmpty(verificationCodeText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(12), true);
            return;
        }

        if (string.IsNullOrEmpty(passwordText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(13) , true);
            return;
        }

        if (string.IsNullOrEmpty(passwordAgainText.text))
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(14), true);
            return;
        }

        // The password length must be from 6 to 18 inclusive: 5 characters shows GameSet(15), 19
        // shows GameSet(16), and 6 or 18 passes.
        if (string.IsNullOrEmpty(passwordText.text) == false && passwordText.text.Length < 6)
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(15), true);
            return;
        }

        if (string.IsNullOrEmpty(passwordText.text) == false && passwordText.text.Length > 18)
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(16), true);
            return;
        }

        // Both passwords are known to be non-empty here, so this is a plain string comparison:
        // "abc123" against "abc124" shows GameSet(17).
        if (string.IsNullOrEmpty(passwordText.text) == false && string.IsNullOrEmpty(passwordAgainText.text) == false && passwordText.text != passwordAgainText.text)
        {
            MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(17), true);
            return;
        }

        if (string.IsNullOrEmpty(phoneText.text) == false && 
            string.IsNullOrEmpty(verificationCodeText.text) == false &&
            string.IsNullOrEmpty(passwordText.text) == false &&
            string.IsNullOrEmpty(passwordAgainText.text) == false)
        {
            // The arguments go in the order code, phone, password. The repeated password is only
            // compared and is not sent.
            MyGirl.commandMgr.ykq.LinkPhone(verificationCodeText.text ,phoneText.text , passwordText.text);
        }

    }

    public void Show()
    {
        // Clearing the fields on every Show stops entries from an earlier attempt from appearing
        // again.
        phoneText.text = "";
        verificationCodeText.text = "";
        passwordText.text = "";
        passwordAgainText.text = "";

        gameObject.SetActive(true);
    }

    public void Hide()
    { 
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Saves the phone and password still in the fields, then starts a phone login, shows
    /// GameSet(18) and closes. If the fields change between the request and this call, the wrong
    /// values are stored.
    /// </summary>
    public void LinkPhoneComplete()
    {
        // 存储账户信息
        MyGirl.dataMgr.account.SavePhone(phoneText.text , passwordText.text);

        //发送登录信息
        MyGirl.dataMgr.login.PhoneLogin();

        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(18),true);
        Hide();
    }

    public void LinkPhoneFail(int _result)
    {
        // On failure all four fields are cleared and the result code is passed to the error tip,
        // which shows the message. The panel itself stays open.
        phoneText.text = "";
        verificationCodeText.text = "";
        passwordText.text = "";
        passwordAgainText.text = "";

        MyGirl.sceneMgr.ykq.ui.errorTip.LinkPhoneFail(_result);
    }
}
