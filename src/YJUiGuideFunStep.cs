using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Shared part of the YJ guide-step handlers: runs a step by name through Fun and copies a target
/// onto the guide page. Each handler derives from this and adds its steps as public methods taking
/// one List&lt;string&gt;; helpers stay private or protected so a step key cannot name them.
/// </summary>
public abstract class YJUiGuideFunStep : MonoBehaviour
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
    /// Copies _obj onto the guide page with its effects and records the copy. Both effect keys are
    /// read only when at least two parameters are given. Returns null, recording nothing, when the
    /// copy cannot be made.
    /// </summary>
    protected GameObject CreateGuideObj(GameObject _obj, List<string> _parList)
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
    /// Copies the button _obj as CreateGuideObj does and adds _click to the copy's Button, when the
    /// copy was made and has one.
    /// </summary>
    protected void CreateGuideBtn(GameObject _obj, List<string> _parList, UnityAction _click)
    {
        GameObject itemGameObj = CreateGuideObj(_obj, _parList);
        if (itemGameObj != null)
        {
            Button itemBtn = itemGameObj.GetComponent<Button>();
            if (itemBtn != null)
            {
                itemBtn.onClick.AddListener(_click);
            }
        }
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
