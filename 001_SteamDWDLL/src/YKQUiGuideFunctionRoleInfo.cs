using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide steps on the role info panel: each stat is shown through the objects the panel lists for
/// the guide (guideTalentList and the like), then the close button. Each public method taking a
/// List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionRoleInfo : MonoBehaviour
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
        GameObject newBtn = CreateGuideObj(MyGirl.sceneMgr.ykq.ui.roleInfo.closeBtn.gameObject, _parList);
        if (newBtn != null)
        {
            Button newButton = newBtn.GetComponent<Button>();
            if (newButton != null)
            {
                newButton.onClick.AddListener(this.RoleInfoCloseBtnClick);
            }
        }
    }

    private void RoleInfoCloseBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.roleInfo.CloseBtnClick();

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
