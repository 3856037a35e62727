using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide actions for the index page (guide scene 1): the bottom menu buttons that lead to the
/// story line, the chapters, the luck draw and the company. Each public method taking one
/// List&lt;string&gt; can be picked by name through Fun.
/// </summary>
public class YJUiGuideFunIndex : MonoBehaviour
{
    private List<GameObject> guideGameObjList;
    private YJUiGuidePage guidePage = null;

    public void Init()
    {

    }

    /// <summary>
    /// Finds a public method named exactly _key and calls it with _par split on commas. Returns the
    /// objects it made; the list is empty when the page is null, no method has that name or the
    /// step copied nothing.
    /// </summary>
    public List<GameObject> Fun(string _key, string _par, YJUiGuidePage _guidePage)
    {
        guideGameObjList = new List<GameObject>();
        if (_guidePage != null)
        {
            guidePage = _guidePage;
            System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(_key);
            if (methodInfo != null)
            {
                List<string> parList = MyGirl.utilString.CutString(_par, ',');
                object[] parameters = new object[1] { parList };
                methodInfo.Invoke(this, parameters);
            }
        }
        return guideGameObjList;
    }

    /// <summary>
    /// Copies the love button, which opens the story line.
    /// </summary>
    public void LoveBtn(List<string> _parList)
    {
        GameObject itemGameObj = CreateGuideObj(MyGirl.sceneMgr.yj.ui.index.bottomMenu.loveBtn.gameObject, _parList);
        if (itemGameObj != null)
        {
            Button itemBtn = itemGameObj.GetComponent<Button>();
            if (itemBtn != null)
            {
                itemBtn.onClick.AddListener(LoveBtnClick);
            }
        }
    }
    private void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the barrier button, which opens the chapter page.
    /// </summary>
    public void BarrierBtn(List<string> _parList)
    {
        GameObject itemGameObj = CreateGuideObj(MyGirl.sceneMgr.yj.ui.index.bottomMenu.barrierBtn.gameObject, _parList);
        if (itemGameObj != null)
        {
            Button itemBtn = itemGameObj.GetComponent<Button>();
            if (itemBtn != null)
            {
                itemBtn.onClick.AddListener(BarrierBtnClick);
            }
        }
    }
    /// <summary>
    /// Stops the background music before opening the chapter page, as the menu button does.
    /// </summary>
    private void BarrierBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sound.StopBgMusic();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.CHAPTER);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the luck draw button.
    /// </summary>
    public void LuckDrawBtn(List<string> _parList)
    {
        GameObject itemGameObj = CreateGuideObj(MyGirl.sceneMgr.yj.ui.index.bottomMenu.luckDrawBtn.gameObject, _parList);
        if (itemGameObj != null)
        {
            Button itemBtn = itemGameObj.GetComponent<Button>();
            if (itemBtn != null)
            {
                itemBtn.onClick.AddListener(LuckDrawBtnClick);
            }
        }
    }
    private void LuckDrawBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.LUCKDRAW);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the company button.
    /// </summary>
    public void CompanyBtn(List<string> _parList)
    {
        GameObject itemGameObj = CreateGuideObj(MyGirl.sceneMgr.yj.ui.index.bottomMenu.companyBtn.gameObject, _parList);
        if (itemGameObj != null)
        {
            Button itemBtn = itemGameObj.GetComponent<Button>();
            if (itemBtn != null)
            {
                itemBtn.onClick.AddListener(CompanyBtnClick);
            }
        }
    }
    private void CompanyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.COMPANY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies _obj onto the guide page with its effects and records the copy. Both effect keys are
    /// read only when at least two parameters are given. Returns null, recording nothing, when the
    /// copy cannot be made.
    /// </summary>
    private GameObject CreateGuideObj(GameObject _obj, List<string> _parList)
    {
        string createEffect1Key = null;
        string createEffect2Key = null;
        if (_parList != null && _parList.Count >= (2))
        {
            createEffect1Key = _parList[0];
            createEffect2Key = _parList[1];
        }
        GameObject itemGameObj = CreateObj(_obj);
        if (itemGameObj != null)
        {
            if (!string.IsNullOrEmpty(createEffect1Key))
            {
                guidePage.CreateEffect(createEffect1Key, itemGameObj.transform.localPosition, guidePage.transform);
            }
            if (!string.IsNullOrEmpty(createEffect2Key))
            {
                guidePage.CreateEffect(createEffect2Key, itemGameObj.transform.localPosition, guidePage.transform);
            }
            guideGameObjList.Add(itemGameObj);
        }
        return itemGameObj;
    }

    /// <summary>
    /// Clones _obj under the guide page and places the clone over the original: world position to
    /// screen point through the canvas camera, then to a local point in the canvas root. Returns
    /// null when the canvas root has no Canvas.
    /// </summary>
    private GameObject CreateObj(GameObject _obj)
    {
        GameObject retObj = null;
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        if (canvas != null)
        {
            retObj = GameObject.Instantiate<GameObject>(_obj, guidePage.transform);
            retObj.transform.localScale = Vector3.one;
            Vector2 screenPos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(_obj.transform.position.x, _obj.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), screenPos, canvas.worldCamera, out screenPos);
            retObj.transform.localPosition = new Vector3(screenPos.x, screenPos.y, 0);
        }
        return retObj;
    }
}
