/*
 * Shows a rule text. Open replaces the text and shows the page, and Close or the close button
 * clears the text and hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiRulePage : MonoBehaviour
{
    public Button closeBtn;
    public Text ruleText;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);

        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        ruleText.text = "";
    }

    public void Open(string _rule)
    {
        Clear();
        ruleText.text = _rule;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
}
