/*
 * Supplies guide steps for the story line screen. Fun picks a public method of this class by name,
 * gives it the comma-split parameter text, and returns the objects that method collected. Each
 * step method copies one live element (the love button, the back button, the favor text, or the
 * second story item or its first unlock icon) onto the guide page and places it over the original.
 * It may add named effects there. The copied buttons carry their own click handlers, and each
 * handler ends by advancing the guide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiGuideFunStroyLine : MonoBehaviour
{
    private List<GameObject> guideGameObjList;
    private YJUiGuidePage guidePage = null;

    public void Init()
    {

    }

    /// <summary>
    /// A new list is made just before the invoke, so the returned list holds only this call's
    /// objects. Returns null if _guidePage is null or _key names no public method.
    /// </summary>
    public List<GameObject> Fun(string _key, string _par, YJUiGuidePage _guidePage)
    {
        if (_guidePage != null)
        {
            guidePage = _guidePage;
            System.Reflection.MethodInfo methodInfo = this.GetType().GetMethod(_key);
            if (methodInfo != null)
            {
                guideGameObjList = new List<GameObject>();
                List<string> parList = MyGirl.utilString.CutString(_par, ',');
                object[] parameters = new object[1] { parList };
                methodInfo.Invoke(this, parameters);
                return guideGameObjList;
            }
        }
        return null;
    }

    public void LoveBtn(List<string> _parList)
    {
        string createEffect1Key = null;
        string createEffect2Key = null;
        // Both keys are taken together, and only when two or more parameters are present.
        if (_parList != null && _parList.Count >= (2))
        {
            createEffect1Key = _parList[0];
            createEffect2Key = _parList[1];
        }
        GameObject itemGameObj = CreateObj(MyGirl.sceneMgr.yj.ui.stroyLine.loveBtn.gameObject);
        Button itemBtn = itemGameObj.GetComponent<Button>();
        if (itemBtn != null)
        {
            itemBtn.onClick.AddListener(LoveBtnClick);
        }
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
    /// <summary>
    /// Plays the click sound, runs the story line for the current event ID, then advances the
    /// guide, as the original love button would be bypassed by the overlay copy.
    /// </summary>
    private void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.StroyLineRun(MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID());
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Does nothing until the story line screen reports it is guide-ready and has at least two
    /// items. It then copies the first unlock icon of the second item; the optional single
    /// parameter names an effect placed on it.
    /// </summary>
    public void SecondStroyHeartIcon(List<string> _parList)
    {
        if (MyGirl.sceneMgr.yj.ui.stroyLine.IsGuideReady())
        {
            string createEffect1Key = null;
            if (_parList != null && _parList.Count >= (1))
            {
                createEffect1Key = _parList[0];
            }
            List<YJUiStroyLineItem> itemList = MyGirl.sceneMgr.yj.ui.stroyLine.GetItemList();
            if (itemList != null && itemList.Count >= (2))
            {
                GameObject itemGameObj = CreateObj(itemList[1].unlockIconList[0].gameObject);
                if (!string.IsNullOrEmpty(createEffect1Key))
                {
                    guidePage.CreateEffect(createEffect1Key, itemGameObj.transform.localPosition, guidePage.transform);
                }
                guideGameObjList.Add(itemGameObj);
            }
        }
    }

    public void FavorNumber(List<string> _parList)
    {
        string createEffect1Key = null;
        if (_parList != null && _parList.Count >= (1))
        {
            createEffect1Key = _parList[0];
        }
        // Skipped entirely when the panel has no favor text, so the returned list may be empty.
        if (MyGirl.sceneMgr.yj.ui.stroyLine.girlInfo.favorText != null)
        {
            GameObject itemGameObj = CreateObj(MyGirl.sceneMgr.yj.ui.stroyLine.girlInfo.favorText.gameObject);
            if (!string.IsNullOrEmpty(createEffect1Key))
            {
                guidePage.CreateEffect(createEffect1Key, itemGameObj.transform.localPosition, guidePage.transform);
            }
            guideGameObjList.Add(itemGameObj);
        }
    }
    public void BackBtn(List<string> _parList)
    {
        string createEffect1Key = null;
        string createEffect2Key = null;
        if (_parList != null && _parList.Count >= (2))
        {
            createEffect1Key = _parList[0];
            createEffect2Key = _parList[1];
        }
        GameObject itemGameObj = CreateObj(MyGirl.sceneMgr.yj.ui.stroyLine.backBtn.gameObject);
        Button itemBtn = itemGameObj.GetComponent<Button>();
        if (itemBtn != null)
        {
            itemBtn.onClick.AddListener(BackBtnClick);
        }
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
    /// <summary>
    /// Opens the index page before closing the story line page, then advances the guide.
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the whole second story item, but places the effect away from the copy's position:
    /// right by half the item's width and down by half its height. Example: a copy at (0, 0) for an
    /// item 300 wide and 120 high puts the effect at (150, -60).
    /// </summary>
    public void SecondStroyItem(List<string> _parList)
    {
        if (MyGirl.sceneMgr.yj.ui.stroyLine.IsGuideReady())
        {
            string createEffect1Key = null;
            if (_parList != null && _parList.Count >= (1))
            {
                createEffect1Key = _parList[0];
            }
            List<YJUiStroyLineItem> itemList = MyGirl.sceneMgr.yj.ui.stroyLine.GetItemList();
            if (itemList != null && itemList.Count >= (2))
            {
                GameObject itemGameObj = CreateObj(itemList[1].gameObject);
                Vector3 targetPos = itemGameObj.transform.localPosition;
                targetPos.x += (itemList[1].GetWidth() / 2);
                targetPos.y -= (itemList[1].GetHeight() / 2);
                if (!string.IsNullOrEmpty(createEffect1Key))
                {
                    guidePage.CreateEffect(createEffect1Key, targetPos, guidePage.transform);
                }
                guideGameObjList.Add(itemGameObj);
            }
        }
    }

    /// <summary>
    /// Maps the source's world x and y through the canvas camera to a screen point, then into the
    /// canvas root's local space, and uses that as the copy's local position under the guide page;
    /// z is dropped. Returns null if the canvas root has no Canvas.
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
