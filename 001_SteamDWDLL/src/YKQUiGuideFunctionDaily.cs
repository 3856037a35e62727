using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide steps on the daily screen: one activity button picked by its daily type, the start button
/// and the back button. Each public method taking a List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionDaily : MonoBehaviour
{
    private List<GameObject> guideGameObjList;

    private YKQUiGuidePage guidePage;

    //引导选择的每日类型
    private int selectDailyType;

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

    // 每日界面 选择按钮（参数：每日类型,特效1,特效2）
    public void DailySelectBtn(List<string> _parList)
    {
        if (_parList != null && _parList.Count >= 1)
        {
            // int.Parse throws when the first parameter is not an integer.
            selectDailyType = int.Parse(_parList[0]);
            YKQUiDailySelectBtn selectBtn = MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetSelectBtn(selectDailyType);
            if (selectBtn != null)
            {
                // The effect names follow the daily type.
                GameObject newBtn = CreateGuideObj(selectBtn.gameObject, _parList.GetRange(1, _parList.Count - 1));
                if (newBtn != null)
                {
                    YKQUiDailySelectBtn newSelectBtn = newBtn.GetComponent<YKQUiDailySelectBtn>();
                    if (newSelectBtn != null && newSelectBtn.btn != null)
                    {
                        newSelectBtn.btn.onClick.AddListener(this.DailySelectBtnClick);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Selects the real button of that type on the select page.
    /// </summary>
    private void DailySelectBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        YKQUiDailySelectBtn selectBtn = MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetSelectBtn(selectDailyType);
        if (selectBtn != null)
        {
            MyGirl.sceneMgr.ykq.ui.daily.selectPage.SelectBtnClick(selectBtn);
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 每日界面 开始按钮
    public void DailyStartBtn(List<string> _parList)
    {
        GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.daily.startBtn.gameObject, _parList);
        if (newBtn != null)
        {
            Button newButton = newBtn.GetComponent<Button>();
            if (newButton != null)
            {
                newButton.onClick.AddListener(this.DailyStartBtnClick);
            }
        }
    }

    /// <summary>
    /// Runs the selected activity the way the start button does: dailyRunType 0 runs it at once,
    /// 1 starts the timed variant. During the guide the timed reply is finished at once with the
    /// guide step (YKQUiDaily.RunDailyFastCopmlete).
    /// </summary>
    private void DailyStartBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == 0)
        {
            MyGirl.commandMgr.ykq.DailyRun(MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetDailyType());
        }
        else if (MyGirl.configMgr.ykq.GetYKQBase().dailyRunType == 1)
        {
            MyGirl.commandMgr.ykq.DailyFastRun(MyGirl.sceneMgr.ykq.ui.daily.selectPage.GetDailyType());
        }

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 每日界面 返回按钮
    public void DailyBackBtn(List<string> _parList)
    {
        GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.daily.backBtn.gameObject, _parList);
        if (newBtn != null)
        {
            Button newButton = newBtn.GetComponent<Button>();
            if (newButton != null)
            {
                newButton.onClick.AddListener(this.DailyBackBtnClick);
            }
        }
    }

    /// <summary>
    /// The daily screen's own back handler returns to the main screen.
    /// </summary>
    private void DailyBackBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.daily.BackBtnClick();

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
