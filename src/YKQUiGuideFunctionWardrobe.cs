using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide steps on the wardrobe screen: one wardrobe item picked by its config name, and the back
/// button. Each public method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionWardrobe : YKQUiGuideFunctionStep
{
    //引导选择的衣柜名字
    private string selectVideoName;

    // 衣柜界面 指定道具（参数：衣柜名字,特效1,特效2）
    public void WardrobeItem(List<string> _parList)
    {
        if (_parList != null && _parList.Count >= 1)
        {
            selectVideoName = _parList[0];
            YKQUiWardrobeListItem item = GetWardrobeItem(selectVideoName);
            if (item != null)
            {
                // The effect names follow the item name.
                GameObject newItem = CreateGuideObj(item.gameObject, _parList.GetRange(1, _parList.Count - 1));
                if (newItem != null)
                {
                    YKQUiWardrobeListItem newListItem = newItem.GetComponent<YKQUiWardrobeListItem>();
                    if (newListItem != null && newListItem.itemBtn != null)
                    {
                        newListItem.itemBtn.onClick.AddListener(this.WardrobeItemClick);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Selects the real item through the wardrobe, so its throttle and download prompt apply.
    /// </summary>
    private void WardrobeItemClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQUiWardrobeListItem item = GetWardrobeItem(selectVideoName);
        if (item != null)
        {
            MyGirl.sceneMgr.ykq.ui.wardrobe.SelectItem(item);
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 衣柜界面 返回按钮
    public void WardrobeBackBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.ykq.ui.wardrobe.backBtn.gameObject, _parList, this.WardrobeBackBtnClick);
    }

    /// <summary>
    /// Closes the wardrobe back to the main screen as its back button does, then removes the
    /// overlay and moves to the next step.
    /// </summary>
    private void WardrobeBackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        MyGirl.sceneMgr.ykq.ui.wardrobe.Clear();
        MyGirl.sceneMgr.ykq.ui.wardrobe.Hide();

        MyGirl.sceneMgr.ykq.ui.live.CheckData();

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    /// <summary>
    /// The wardrobe's item whose config name is _videoName, looked up among the items built under
    /// its scroll content; null when none matches.
    /// </summary>
    private YKQUiWardrobeListItem GetWardrobeItem(string _videoName)
    {
        YKQUiWardrobeListItem[] itemList = MyGirl.sceneMgr.ykq.ui.wardrobe.scroll.content.gameObject.GetComponentsInChildren<YKQUiWardrobeListItem>();
        if (itemList != null && !string.IsNullOrEmpty(_videoName))
        {
            for (int i = 0; i < itemList.Length; i++)
            {
                if (itemList[i] != null && itemList[i].GetVideoName() == _videoName)
                {
                    return itemList[i];
                }
            }
        }
        return null;
    }
}
