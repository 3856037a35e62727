using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide steps on the event result screen: the first stat row and the OK button. Each public method
/// taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionSettlement : YKQUiGuideFunctionStep
{
    // 结算界面 第一行属性变化（只展示，点击页面继续）
    public void SettlementFirstRoleItem(List<string> _parList)
    {
        List<YKQUiSettlementItem> itemList = MyGirl.sceneMgr.ykq.ui.settlement.roleItemList;
        if (itemList != null && itemList.Count > 0 && itemList[0] != null && itemList[0].gameObject.activeSelf)
        {
            CreateGuideObj(itemList[0].gameObject, _parList);
        }
    }

    // 结算界面 确定按钮
    public void SettlementOkBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.settlement.okBtn.gameObject, _parList, this.SettlementOkBtnClick);
    }

    /// <summary>
    /// Closes the result screen as its OK button does (the story line is told only while it is
    /// open), then removes the overlay and advances the guide.
    /// </summary>
    private void SettlementOkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.settlement.Clear();
        MyGirl.sceneMgr.ykq.ui.settlement.Hide();
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.SettlementFinish();
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
