using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide steps on the main screen: the menu buttons that open the calendar, the story line, the
/// daily events, the bag and the wardrobe, and the face button that opens the role info. The keys
/// ending in 1 are the lead-ins that YKQUiGuide.StartGuide shows before the first step. Each public
/// method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionIndex : MonoBehaviour
{
    private List<GameObject> guideGameObjList;

    private YKQUiGuidePage guidePage;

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

    // 主界面 进入日历（指引开始时的引入，startType 1）
    public void IndexCalendarBtn1(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.index.menu.calendarBtn.gameObject, _parList);
            if (newBtn != null)
            {
                Button newButton = newBtn.GetComponent<Button>();
                if (newButton != null)
                {
                    newButton.onClick.AddListener(this.IndexCalendarBtn1Click);
                }
            }
        }
    }

    /// <summary>
    /// Lead-in from StartGuide: it has no step of its own, so the guide is not advanced. The
    /// overlay goes first; opening the calendar then checks the guide and shows the current step.
    /// </summary>
    private void IndexCalendarBtn1Click()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.calendar.Open();
    }

    // 主界面 日历按钮
    public void IndexCalendarBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.index.menu.calendarBtn.gameObject, _parList);
            if (newBtn != null)
            {
                Button newButton = newBtn.GetComponent<Button>();
                if (newButton != null)
                {
                    newButton.onClick.AddListener(this.IndexCalendarBtnClick);
                }
            }
        }
    }

    private void IndexCalendarBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.calendar.Open();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 进入爱情宝鉴（指引开始时的引入，startType 2）
    public void IndexLoveBtn1(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.index.menu.loveBtn.gameObject, _parList);
            if (newBtn != null)
            {
                Button newButton = newBtn.GetComponent<Button>();
                if (newButton != null)
                {
                    newButton.onClick.AddListener(this.IndexLoveBtn1Click);
                }
            }
        }
    }

    /// <summary>
    /// Lead-in from StartGuide, like IndexCalendarBtn1Click. The story line does not check the
    /// guide when it shows, so the check is made here.
    /// </summary>
    private void IndexLoveBtn1Click()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.stroyLine.Show();

        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    // 主界面 爱情宝鉴按钮
    public void IndexLoveBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.index.menu.loveBtn.gameObject, _parList);
            if (newBtn != null)
            {
                Button newButton = newBtn.GetComponent<Button>();
                if (newButton != null)
                {
                    newButton.onClick.AddListener(this.IndexLoveBtnClick);
                }
            }
        }
    }

    private void IndexLoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.stroyLine.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 日常按钮
    public void IndexDailyBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.index.menu.dailyBtn.gameObject, _parList);
            if (newBtn != null)
            {
                Button newButton = newBtn.GetComponent<Button>();
                if (newButton != null)
                {
                    newButton.onClick.AddListener(this.IndexDailyBtnClick);
                }
            }
        }
    }

    private void IndexDailyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.daily.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 背包按钮
    public void IndexBagBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.index.menu.bagBtn.gameObject, _parList);
            if (newBtn != null)
            {
                Button newButton = newBtn.GetComponent<Button>();
                if (newButton != null)
                {
                    newButton.onClick.AddListener(this.IndexBagBtnClick);
                }
            }
        }
    }

    private void IndexBagBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.bag.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 衣橱按钮
    public void IndexWardrobeBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.index.menu.wardrobeBtn.gameObject, _parList);
            if (newBtn != null)
            {
                Button newButton = newBtn.GetComponent<Button>();
                if (newButton != null)
                {
                    newButton.onClick.AddListener(this.IndexWardrobeBtnClick);
                }
            }
        }
    }

    /// <summary>
    /// Opening the wardrobe counts as seeing the new clothes, as with the menu button.
    /// </summary>
    private void IndexWardrobeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.data.wardrobe.ClearAddList();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();
        MyGirl.sceneMgr.ykq.ui.wardrobe.Show();

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 主界面 头像按钮（个人信息）
    public void IndexFaceBtn(List<string> _parList)
    {
        // The menu is hidden while the first video plays, so nothing is pointed at until it ends.
        if (MyGirl.sceneMgr.ykq.ui.index.IsPlayFirstVideo() == false)
        {
            GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.index.girlInfo.faceBtn.gameObject, _parList);
            if (newBtn != null)
            {
                Button newButton = newBtn.GetComponent<Button>();
                if (newButton != null)
                {
                    newButton.onClick.AddListener(this.IndexFaceBtnClick);
                }
            }
        }
    }

    private void IndexFaceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.roleInfo.Show();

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
}
