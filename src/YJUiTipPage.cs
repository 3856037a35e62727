/*
 * Shows text from SetData and forwards OK and optional cancel clicks to the shared tip controller;
 * Init must run once to wire the listeners.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class YJUiTipPage : MonoBehaviour {
    public Button okBtn;
    public Button cancelBtn;
    public Text tipText;
    
    #region 对外接口

    public void Init() {
        okBtn.onClick.AddListener(OkBtnClick);
        // Pages without a cancel button leave it null, so only OK is wired.
        if (cancelBtn != null) {
            cancelBtn.onClick.AddListener(CancelBtnClick);
        }
        tipText.text = "";
    }
    
        //----------------------------------回调
    void OkBtnClick() {
        MyGirl.sceneMgr.yj.ui.tip.PageOkBtnClick();
    }

    void CancelBtnClick() {
        MyGirl.sceneMgr.yj.ui.tip.PageCancelBtnClick();
    }

    public void SetData(String _tip) {
        tipText.text = _tip;
    }
    #endregion
}
