using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide step on the story choice list: the first answer button. Each public method taking a
/// List&lt;string&gt; can be named by a step key.
/// </summary>
public class YKQUiGuideFunctionStroySelectList : MonoBehaviour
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

    // 剧情选项界面 第一个选项
    public void StroySelectListFirstBtn(List<string> _parList)
    {
        List<YKQUiStroyDialogueBtn> btnList = MyGirl.sceneMgr.ykq.ui.stroy.dialogue.GetDialogueBtnList();
        if (btnList != null && btnList.Count > 0 && btnList[0] != null)
        {
            YKQUiStroyDialogueBtn dialogueBtn = btnList[0];

            // The answer behind the button is looked up again in the current story's rows by its
            // text, so the copy can carry it.
            ConfigDefYKQ.YKQStoryChooseAnswer answer = null;
            int nextID = 0;
            ConfigDefYKQ.YKQStory[] stroyDataList = MyGirl.configMgr.ykq.GetStroyInfo(MyGirl.sceneMgr.ykq.ui.stroy.GetCurrentStroyID().ToString());
            if (stroyDataList != null)
            {
                for (int i = 0; i < stroyDataList.Length && answer == null; i++)
                {
                    if (stroyDataList[i].textselect != null)
                    {
                        for (int j = 0; j < stroyDataList[i].textselect.Count; j++)
                        {
                            if (stroyDataList[i].textselect[j] != null && stroyDataList[i].textselect[j].text == dialogueBtn.contentText.text)
                            {
                                answer = stroyDataList[i].textselect[j];
                                nextID = stroyDataList[i].nextid;
                                break;
                            }
                        }
                    }
                }
            }

            GameObject newObj = CreateGuideObj(dialogueBtn.gameObject, _parList);
            if (newObj != null)
            {
                YKQUiStroyDialogueBtn newDialogueBtn = newObj.GetComponent<YKQUiStroyDialogueBtn>();
                if (newDialogueBtn != null && newDialogueBtn.btn != null)
                {
                    // Init gives the copy its own answer handler and SetData hands it the answer,
                    // so tapping the copy answers as the real button does. Without a matching
                    // answer the copy only advances the guide, and the real button answers.
                    if (answer != null)
                    {
                        newDialogueBtn.Init();
                        newDialogueBtn.SetData(answer, nextID);
                    }
                    // Added after the answer handler, so it runs second.
                    newDialogueBtn.btn.onClick.AddListener(this.StroySelectListFirstBtnClick);
                }
            }
        }
    }

    private void StroySelectListFirstBtnClick()
    {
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
