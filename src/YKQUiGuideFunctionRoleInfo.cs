using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide steps on the role info panel: each stat is shown through the objects the panel lists for
/// the guide (guideTalentList and the like), then the close button. Each public method taking a
/// List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionRoleInfo : YKQUiGuideFunctionStep
{
    // 个人信息界面 才气（只展示，点击页面继续）
    public void RoleInfoTalent(List<string> _parList)
    {
        CreateGuideList(MyGirl.sceneMgr.ykq.ui.roleInfo.guideTalentList, _parList);
    }

    // 个人信息界面 精力（只展示，点击页面继续）
    public void RoleInfoHealth(List<string> _parList)
    {
        CreateGuideList(MyGirl.sceneMgr.ykq.ui.roleInfo.guideHealthList, _parList);
    }

    // 个人信息界面 心情（只展示，点击页面继续）
    public void RoleInfoHeart(List<string> _parList)
    {
        CreateGuideList(MyGirl.sceneMgr.ykq.ui.roleInfo.guideHeartList, _parList);
    }

    // 个人信息界面 女友魅力（只展示，点击页面继续）
    public void RoleInfoGirlCharm(List<string> _parList)
    {
        CreateGuideList(MyGirl.sceneMgr.ykq.ui.roleInfo.guideGirlCharmList, _parList);
    }

    // 个人信息界面 女友活力（只展示，点击页面继续）
    public void RoleInfoGirlHot(List<string> _parList)
    {
        CreateGuideList(MyGirl.sceneMgr.ykq.ui.roleInfo.guideGirlHotList, _parList);
    }

    // 个人信息界面 女友心情（只展示，点击页面继续）
    public void RoleInfoGirlHeart(List<string> _parList)
    {
        CreateGuideList(MyGirl.sceneMgr.ykq.ui.roleInfo.guideGirlHeartList, _parList);
    }

    // 个人信息界面 关闭按钮
    public void RoleInfoCloseBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.roleInfo.closeBtn.gameObject, _parList, this.RoleInfoCloseBtnClick);
    }

    private void RoleInfoCloseBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.roleInfo.CloseBtnClick();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies every object of _objList with no click handler; the effects go on the first copy
    /// only. An empty or missing list copies nothing.
    /// </summary>
    private void CreateGuideList(List<GameObject> _objList, List<string> _parList)
    {
        if (_objList != null)
        {
            bool isFirst = true;
            for (int i = 0; i < _objList.Count; i++)
            {
                if (_objList[i] != null)
                {
                    if (isFirst)
                    {
                        CreateGuideObj(_objList[i], _parList);
                        isFirst = false;
                    }
                    else
                    {
                        CreateGuideObj(_objList[i], null);
                    }
                }
            }
        }
    }
}
