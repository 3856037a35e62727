/*
 * Lets the player enter a new nickname. Init limits the input length from config, sets the
 * placeholder and hides the dialog. OK sends a non-empty name to the command manager. The reply
 * closes the dialog through RenameComplete, which shows a success tip, or RenameFail, which passes
 * the code to the error tip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class YJUiRename : MonoBehaviour
{
    public InputField renameInput;
    public Button okBtn;
    public Button cancelBtn;
    

    public void Init()
    {
        renameInput.characterLimit = MyGirl.configMgr.yj.GetBase().renameLen;

        // Expects a child named Placeholder that carries a Text component.
        Text placeholderText = renameInput.transform.Find("Placeholder").GetComponent<Text>();
        placeholderText.text = "请输入昵称";

        okBtn.onClick.AddListener(OkBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);

        Close();
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Only null or empty input is refused, and any other text is sent. The dialog stays open
        // until the reply arrives.
        if (!string.IsNullOrEmpty(renameInput.text))
        {
            MyGirl.commandMgr.yj.Rename(renameInput.text);
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("昵称不能為空", true, true);
        }
    }

    private void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        renameInput.text = "";
    }

    public void UpdateUi()
    {
        // Clears the input only while the dialog is shown.
        if (gameObject.activeSelf)
        {
            Clear();
        }
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void RenameComplete()
    {
        Close();
        MyGirl.sceneMgr.yj.ui.tip.Open1("昵称修改成功", true, true);
    }

    public void RenameFail(Int32 _fialRes)
    {
        Close();
        MyGirl.sceneMgr.yj.ui.errorTip.RenameFail(_fialRes);
    }
}
