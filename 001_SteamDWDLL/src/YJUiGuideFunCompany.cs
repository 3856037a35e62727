using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Guide actions for the company page (guide scene 5): from the company front page to the
/// performer list, the first performer's card, and that performer's wardrobe. Each public method
/// taking one List&lt;string&gt; can be picked by name through Fun.
/// </summary>
public class YJUiGuideFunCompany : MonoBehaviour
{
    private List<GameObject> guideGameObjList;
    private YJUiGuidePage guidePage = null;
    //引导的第一张卡牌
    private YJUiCard firstCard = null;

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
    /// Copies the girl button of the company front page, which opens the performer list.
    /// </summary>
    public void GirlBtn(List<string> _parList)
    {
        GameObject itemGameObj = CreateGuideObj(MyGirl.sceneMgr.yj.ui.company.index.girlBtn.gameObject, _parList);
        if (itemGameObj != null)
        {
            Button itemBtn = itemGameObj.GetComponent<Button>();
            if (itemBtn != null)
            {
                itemBtn.onClick.AddListener(GirlBtnClick);
            }
        }
    }
    /// <summary>
    /// Opens the performer list and closes the wardrobe and the front page, as the front page
    /// button does when the list is closed.
    /// </summary>
    private void GirlBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.company.character.Open();
        MyGirl.sceneMgr.yj.ui.company.wardrobe.Close();
        MyGirl.sceneMgr.yj.ui.company.index.Close();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the first card of the performer list, at the list's card scale. Nothing is copied
    /// while the list has no card, for example before the list page has been opened.
    /// </summary>
    public void FirstCard(List<string> _parList)
    {
        firstCard = MyGirl.sceneMgr.yj.ui.company.character.GetFirstCard();
        if (firstCard != null)
        {
            GameObject itemGameObj = CreateGuideObj(firstCard.gameObject, _parList);
            if (itemGameObj != null)
            {
                itemGameObj.transform.localScale = MyGirl.sceneMgr.yj.ui.company.character.CARD_SCALE;
                YJUiCard itemCard = itemGameObj.GetComponent<YJUiCard>();
                if (itemCard != null && itemCard.cardBtn != null)
                {
                    itemCard.cardBtn.onClick.AddListener(FirstCardClick);
                }
            }
        }
    }
    /// <summary>
    /// Acts on the real card, so the info page opens for that performer.
    /// </summary>
    private void FirstCardClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (firstCard != null)
        {
            MyGirl.sceneMgr.yj.ui.company.character.CardClick(firstCard);
        }
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the change (wardrobe) button of the performer info page.
    /// </summary>
    public void ChangeBtn(List<string> _parList)
    {
        GameObject itemGameObj = CreateGuideObj(MyGirl.sceneMgr.yj.ui.company.characterInfo.changeBtn.gameObject, _parList);
        if (itemGameObj != null)
        {
            Button itemBtn = itemGameObj.GetComponent<Button>();
            if (itemBtn != null)
            {
                itemBtn.onClick.AddListener(ChangeBtnClick);
            }
        }
    }
    /// <summary>
    /// The info page's own handler opens the performer's wardrobe, or shows the locked tip.
    /// </summary>
    private void ChangeBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.company.characterInfo.ChangeBtnClick();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the back button of the company front page.
    /// </summary>
    public void BackBtn(List<string> _parList)
    {
        GameObject itemGameObj = CreateGuideObj(MyGirl.sceneMgr.yj.ui.company.index.backBtn.gameObject, _parList);
        if (itemGameObj != null)
        {
            Button itemBtn = itemGameObj.GetComponent<Button>();
            if (itemBtn != null)
            {
                itemBtn.onClick.AddListener(BackBtnClick);
            }
        }
    }
    /// <summary>
    /// Switches to the index page before advancing, so the next guide step runs with the index
    /// open.
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.COMPANY);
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
