using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide steps on the wardrobe screen: one wardrobe item picked by its config name, and the back
/// button. Each public method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionWardrobe : MonoBehaviour
{
    private List<GameObject> guideGameObjList;

    private YKQUiGuidePage guidePage;

    //引导选择的衣柜名字
    private string selectVideoName;

    public void Init()
    { }

    /// <summary>
    /// Calls the public method named exactly _key with _par split on commas. Returns the objects
    /// that step made; the list is empty when the page is null, no method has that name or the
    /// step copied nothing.
    /// </summary>
    public List<GameObject> GuideFunction(string _key, string _par, YKQUiGuidePage _guidePage)
    {
        // A fresh list for each step. The invoked method adds the objects it creates to it.
        guideGameObjList = new List<GameObject>();
        if (_guidePage != null)
        {
            guidePage = _guidePage;

            MethodInfo method = GetType().GetMethod(_key);
            if (method != null)
            {
                List<string> parList = MyGirl.utilString.CutString(_par, ',');
                object[] parameter = { parList };
                method.Invoke(this, parameter);
            }
        }

        return guideGameObjList;
    }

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
        GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.wardrobe.backBtn.gameObject, _parList);
        if (newBtn != null)
        {
            Button newButton = newBtn.GetComponent<Button>();
            if (newButton != null)
            {
                newButton.onClick.AddListener(this.WardrobeBackBtnClick);
            }
        }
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
    /// Copies _obj onto the guide page at the same screen position and records it, with up to two
    /// effects from the first two parameters. Effects are used only when at least two names are
    /// given. Returns null, recording nothing, when _obj or the canvas is missing.
    /// </summary>
    private GameObject CreateGuideObj(GameObject _obj, List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        if (_obj == null || canvas == null)
        {
            return null;
        }

        string effectName1 = null;
        string effectName2 = null;
        if (_parList != null && _parList.Count >= 2)
        {
            effectName1 = _parList[0];
            effectName2 = _parList[1];
        }

        GameObject newObj = GameObject.Instantiate(_obj, guidePage.transform);
        newObj.transform.localScale = Vector3.one;

        // World to screen through the canvas camera, then to a local point in the canvas root,
        // which the guide page shares.
        Vector2 newPosition = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(_obj.transform.position.x, _obj.transform.position.y));
        RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), newPosition, canvas.worldCamera, out newPosition);
        newObj.transform.localPosition = new Vector3(newPosition.x, newPosition.y, 0);

        if (string.IsNullOrEmpty(effectName1) == false)
        {
            guidePage.CreateEffect(effectName1, newObj.transform.localPosition, guidePage.transform, 0);
        }
        if (string.IsNullOrEmpty(effectName2) == false)
        {
            guidePage.CreateEffect(effectName2, newObj.transform.localPosition, guidePage.transform, 0);
        }

        guideGameObjList.Add(newObj);
        return newObj;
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
