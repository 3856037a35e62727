/*
 * Builds guide overlays for the story settlement screen. Fun calls a public method of this class
 * by name, and that method copies a live UI element onto the guide page, adds optional named
 * effects at the copy and collects it for Fun to return. Pressing the copied button closes the
 * settlement screen and advances the guide.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiGuideFunSettlement : MonoBehaviour
{
    /// <summary>
    /// Refilled on each successful Fun call and filled by the invoked method.
    /// </summary>
    private List<GameObject> guideGameObjList;
    private YJUiGuidePage guidePage = null;

    public void Init()
    {

    }

    /// <summary>
    /// Returns null when no page is given or no public method matches _key. Otherwise guidePage is
    /// stored before the invoke, because the invoked method and CreateObj parent everything under
    /// it. Example: _key "OkBtn" with _par "a,b" calls OkBtn with the list CutString makes from
    /// "a,b".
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

    public void OkBtn(List<string> _parList)
    {
        string createEffect1Key = null;
        string createEffect2Key = null;
        // Effect keys are read only when at least two parameters exist; with fewer, the button is
        // still copied but no effect is made.
        if (_parList != null && _parList.Count >= (2))
        {
            createEffect1Key = _parList[0];
            createEffect2Key = _parList[1];
        }
        GameObject itemGameObj = CreateObj(MyGirl.sceneMgr.yj.ui.stroySettlement.okBtn.gameObject);
        Button itemBtn = itemGameObj.GetComponent<Button>();
        if (itemBtn != null)
        {
            itemBtn.onClick.AddListener(OkBtnClick);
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
    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.stroySettlement.Close();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// The original's world x and y are turned into a screen point through the canvas camera, then
    /// into the canvas root's local space. That point becomes the copy's local position, so the
    /// copy sits over the original. Returns null when the canvas root has no Canvas.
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
