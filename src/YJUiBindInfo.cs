/*
 * Runs an account-binding panel kept in PlayerPrefs. Init wires the two buttons, refills the
 * fields when a binding is stored, and then hides the panel. BindBtnClick sends the name and
 * password on only when both are non-empty and no binding is stored. BindOK saves both fields and
 * the flag, so later Init calls refill them and later clicks only show a tip.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

//綁定賬號
public class YJUiBindInfo : MonoBehaviour
{
    public InputField userNameText;
    public InputField passwordText;
    public Button bindBtn;
    public Button closeBtn;

    public void Init()
    {
        bindBtn.onClick.AddListener(BindBtnClick);
        closeBtn.onClick.AddListener(Close);
        // Only the presence of this key is tested, never its value; BindOK writes 1.
        if (PlayerPrefs.HasKey("BindAccState"))
        {
            userNameText.text = PlayerPrefs.GetString("BindAccount", string.Empty);
            passwordText.text = PlayerPrefs.GetString("BindPass", string.Empty);
        }
        else
        {
            userNameText.text = string.Empty;
            passwordText.text = string.Empty;
        }
        Close();
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    private void Close()
    {
        gameObject.SetActive(false);
    }

    public void BindBtnClick()
    {
        if (!PlayerPrefs.HasKey("BindAccState"))
        {
            if (!string.IsNullOrEmpty(userNameText.text) && !string.IsNullOrEmpty(passwordText.text))
            {
                MyGirl.commandMgr.yj.BindLinkWechat(userNameText.text, passwordText.text);
            }
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("不可重複綁定", true, true);
        }
        
    }

    public void BindOK()
    {
        PlayerPrefs.SetString("BindAccount", userNameText.text);
        PlayerPrefs.SetString("BindPass", passwordText.text);
        PlayerPrefs.SetInt("BindAccState", 1);
        PlayerPrefs.Save();
        //显示绑定成功
        MyGirl.sceneMgr.yj.ui.tip.Open1("綁定成功", true, true);
    }
}
