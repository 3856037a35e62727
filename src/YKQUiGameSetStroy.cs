/*
 * Shows a confirmation dialog for restarting the story. Show puts the reset count into the title
 * text, and OK sends MyGirl.commandMgr.ykq.ReStart, hides the dialog and opens the wait mask.
 * ReStartComplete or ReStartFail must follow to clear that mask. A failure with result -1 also
 * sends the player to the shop when they confirm the tip.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGameSetStroy : MonoBehaviour
{
    public Text tipText;
    public Text titleText;
    public Button closeBtn;
    public Button okBtn;
    public Button cancelBtn;
    public void Init()
    {
        tipText.text = MyGirl.language.ykq.GameSet(21);
        titleText.text = "";

        closeBtn.onClick.AddListener(CloseBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);
        cancelBtn.onClick.AddListener(CancelBtnClick);

        this.Hide();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.Hide();
    }    
    
    private void CancelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        this.Hide();
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // The request goes out before the dialog hides and the wait mask opens. The mask then
        // stays until a completion or failure call clears it.
        MyGirl.commandMgr.ykq.ReStart();

        this.Hide();

        MyGirl.sceneMgr.waitMask.Open("");
    }

    public void Show(int _stroyReset)
    {
        // The reset count is the only parameter given to language entry GameSet(19). For example,
        // 3 is passed as "3".
        List<string> parList = new List<string>();
        parList.Add(_stroyReset.ToString());
        titleText.text = MyGirl.language.ykq.GameSet(19, parList);

        gameObject.SetActive(true);
    }

    public void Hide()
    { 
        gameObject.SetActive(false);
    }

    public void ReStartComplete()
    { 
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.GameSet(20),true);   
    }

    public void ReStartFail(int _result)
    {
        MyGirl.sceneMgr.waitMask.Clear();

        MyGirl.sceneMgr.ykq.ui.errorTip.ReStartFail(_result);

        // 编辑器数据配置异常
        if (_result == -1)
        {
            // Assigned after the error tip has been shown, so the OK button on that tip hides the
            // game settings and opens the shop.
            MyGirl.sceneMgr.tip.okBtnClickFun = this.StartFailTipOkBtnClick;
        }

    }

    // 编辑器数据配置异常 TIP按钮点击
    private void StartFailTipOkBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.gameSet.Hide();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true , false , false);
    }

}
