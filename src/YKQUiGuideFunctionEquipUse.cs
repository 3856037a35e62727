using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide step on the item use page opened from the bag: its use button. Each public method taking
/// a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionEquipUse : YKQUiGuideFunctionStep
{
    // 道具使用界面 使用按钮
    public void EquipUseBtn(List<string> _parList)
    {
        YKQUiEquipUsePage equipUsePage = MyGirl.sceneMgr.ykq.ui.bag.GetEquipUsePage();
        if (equipUsePage != null)
        {
            CreateGuideBtn(equipUsePage.useBtn.gameObject, _parList, this.EquipUseBtnClick);
        }
    }

    /// <summary>
    /// The use page's own handler sends the use command and closes the page.
    /// </summary>
    private void EquipUseBtnClick()
    {
        YKQUiEquipUsePage equipUsePage = MyGirl.sceneMgr.ykq.ui.bag.GetEquipUsePage();
        if (equipUsePage != null)
        {
            equipUsePage.UseBtnClick();
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
