/*
 * Builds the guide overlay for the chapter screens. Fun finds a public step method by key through
 * reflection, starts a fresh list and invokes the method with the parsed parameters. Each step
 * clones one live chapter UI element onto the guide page at the same screen spot. It wires the
 * clone's button to a handler that performs the real action and then calls NextGuide, adds title
 * and description effects at the clone's position, and records the clone for the caller. The
 * nodeID field carries the node chosen in FirstNode to the two later click handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;

public class YJUiGuideFunChapter : MonoBehaviour
{
    ///记录的列表
    private List<GameObject> guideGameObjList;

    ///向导页面对象
    private YJUiGuidePage guidePage;

    //选择的章节
    private int nodeID;

    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init()
    {

    }

    /// <summary>
    /// Fun the specified _key and _par.
    /// </summary>
    /// <returns>The fun.</returns>
    /// <param name="_key">Key.</param>
    /// <param name="_par">Par.</param>
    /// <param name="_guidePage">引导页面</param>
    public List<GameObject> Fun(string _key, string _par, YJUiGuidePage _guidePage)
    {
        // A null page returns null and leaves the stored page and list as they were.
        if (_guidePage != null)
        {
            guidePage = _guidePage;

            // GetMethod with only a name searches public members, so a key reaches the public step
            // methods but none of the private click handlers; for SelectChapterOkBtn only the
            // public overload is a candidate. An unknown key makes the whole call return null.
            var method = this.GetType().GetMethod(_key);
            if (method != null)
            {
                // A new list per call means the caller gets only the clones made by this step, and
                // a list returned by an earlier call is left untouched.
                guideGameObjList = new List<GameObject>();

                var parList = MyGirl.utilString.CutString(_par, ',');

                // The parsed list is wrapped as the single argument, matching the one List<string>
                // parameter that each step method takes; a method with another signature would
                // make Invoke throw.
                object[] param = new object[] { parList };

                method.Invoke(this, param);

                return guideGameObjList;
            }
        }
        return null;
    }

    /// <summary>
    /// 章节页面返回按钮
    /// </summary>
    /// <param name="_parList">参数列表</param>
    public void BackBtn(List<string> _parList)
    {
        string title = null;
        string des = null;

        // Title and description are used only when both entries are present; a list with a single
        // entry shows no effects.
        if (_parList != null && _parList.Count >= 2)
        {
            title = _parList[0];
            des = _parList[1];
        }

        //创建对象
        var objItem = CreateObj(MyGirl.sceneMgr.yj.ui.chapter.index.backBtn.gameObject);

        Button btn = objItem.GetComponent<Button>();
        if (btn != null)
        {
            // The clone sits over the real button, so its handler has to carry out the real action
            // itself before advancing the guide.
            btn.onClick.AddListener(BackBtnClick);
        }

        if (!string.IsNullOrEmpty(title))
        {
            // Both effects are placed at the clone's local position under the guide page.
            guidePage.CreateEffect(title, objItem.transform.localPosition, guidePage.transform, 0.0f);
        }

        if (!string.IsNullOrEmpty(des))
        {
            guidePage.CreateEffect(des, objItem.transform.localPosition, guidePage.transform, 0.0f);
        }
        //记录
        guideGameObjList.Add(objItem);
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Opens the index page before closing the chapter page, then moves to the next guide step.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.CHAPTER);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// 第一个节点
    /// </summary>
    /// <param name="_parList">参数列表</param>
    public void FirstNode(List<string> _parList)
    {
        string title = null;
        string des = null;

        if (_parList != null && _parList.Count >= 2)
        {
            title = _parList[0];
            des = _parList[1];
        }

        // Reset so that, if no usable node is found, later clicks pass 0 rather than a node left
        // from an earlier run.
        nodeID = 0;

        //第一个章节
        if (MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList != null && MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList.Count > 0)
        {
            // Only the first non-null node is used; the break stops after it. For example, with
            // entries [null, A, B], A's ID is stored and only A is cloned.
            for (int i = 0; i < MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList.Count; i++)
            {
                if (MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList[i] != null)
                {
                    nodeID = MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList[i].GetNodeID();

                    //创建对象
                    var objItem = CreateObj(MyGirl.sceneMgr.yj.ui.chapter.index.map.normaNodelList[i].gameObject);

                    Button btn = objItem.GetComponent<Button>();
                    if (btn != null)
                    {
                        btn.onClick.AddListener(FirstNodeClick);
                    }

                    if (!string.IsNullOrEmpty(title))
                    {
                        guidePage.CreateEffect(title, objItem.transform.localPosition, guidePage.transform, 0.0f);
                    }

                    if (!string.IsNullOrEmpty(des))
                    {
                        guidePage.CreateEffect(des, objItem.transform.localPosition, guidePage.transform, 0.0f);
                    }
                    //记录
                    guideGameObjList.Add(objItem);
                    break;
                }
            }
        }
    }

    private void FirstNodeClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Opens the node info panel and fills it with the nodeID stored by FirstNode, so the node
        // step must run before this click.
        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.Open();
        MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.SetData(nodeID);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// 节点进入按钮
    /// </summary>
    /// <param name="_parList">参数列表</param>
    public void NodeEnterBtn(List<string> _parList)
    {
        string title = null;
        string des = null;

        if (_parList != null && _parList.Count >= 2)
        {
            title = _parList[0];
            des = _parList[1];
        }

        //创建对象
        var objItem = CreateObj(MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.enterBtn.gameObject);

        Button btn = objItem.GetComponent<Button>();
        if (btn != null)
        {
            btn.onClick.AddListener(NodeEnterBtnClick);
        }

        if (!string.IsNullOrEmpty(title))
        {
            guidePage.CreateEffect(title, objItem.transform.localPosition, guidePage.transform, 0.0f);
        }

        if (!string.IsNullOrEmpty(des))
        {
            guidePage.CreateEffect(des, objItem.transform.localPosition, guidePage.transform, 0.0f);
        }
        //记录
        guideGameObjList.Add(objItem);
    }

    private void NodeEnterBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Passes the same nodeID to the select page, then closes the info panel.
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Open();
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.SetData(nodeID);
		MyGirl.sceneMgr.yj.ui.chapter.nodeInfo.Close();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// 三个加号
    /// </summary>
    /// <param name="_parList">参数列表</param>
    public void AddBtn(List<string> _parList)
    {
        string title = null;
        string des = null;

        if (_parList != null && _parList.Count >= 2)
        {
            title = _parList[0];
            des = _parList[1];
        }

        //第一个加号
        if (MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList != null && MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList.Count > 0)
        {
            // As with the first node, only the first non-null add button is cloned, even though
            // the page holds several.
            for (int i = 0; i < MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList.Count; i++)
            {
                if (MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList[i] != null)
                {
                    //创建对象
                    var objItem = CreateObj(MyGirl.sceneMgr.yj.ui.chapter.selectPage.addBtnList[i].gameObject);

                    Button btn = objItem.GetComponent<Button>();
                    if (btn != null)
                    {
                        btn.onClick.AddListener(AddBtnClick);
                    }

                    if (!string.IsNullOrEmpty(title))
                    {
                        guidePage.CreateEffect(title, objItem.transform.localPosition, guidePage.transform, 0.0f);
                    }

                    if (!string.IsNullOrEmpty(des))
                    {
                        guidePage.CreateEffect(des, objItem.transform.localPosition, guidePage.transform, 0.0f);
                    }
                    //记录
                    guideGameObjList.Add(objItem);
                    break;
                }
            }
        }
    }

    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.chapter.selectCharacter.Open();
        // The select page is hidden with SetActive instead of being closed; SelectChapterOkBtn
        // later tests this page's activeSelf and closes the guide when it is inactive.
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.SetActive(false);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// 前往战斗按钮
    /// </summary>
    /// <param name="_parList">参数列表</param>
    public void SelectChapterOkBtn(List<string> _parList)
    {
        //角色挑选界面
        if (MyGirl.sceneMgr.yj.ui.chapter.selectPage.gameObject.activeSelf)
        {
            string title = null;
            string des = null;

            if (_parList != null && _parList.Count >= 2)
            {
                title = _parList[0];
                des = _parList[1];
            }

            //创建对象
            var objItem = CreateObj(MyGirl.sceneMgr.yj.ui.chapter.selectPage.okBtn.gameObject);

            Button btn = objItem.GetComponent<Button>();
            if (btn != null)
            {
                // Binds the private parameterless overload, which calls the page's own OkBtnClick
                // and then advances, with no button sound.
                btn.onClick.AddListener(SelectChapterOkBtn);
            }

            if (!string.IsNullOrEmpty(title))
            {
                guidePage.CreateEffect(title, objItem.transform.localPosition, guidePage.transform, 0.0f);
            }

            if (!string.IsNullOrEmpty(des))
            {
                guidePage.CreateEffect(des, objItem.transform.localPosition, guidePage.transform, 0.0f);
            }
            //记录
            guideGameObjList.Add(objItem);
        }
        //界面未打开,关闭引导
        else
        {
            guidePage.Close();
        }
    }

    private void SelectChapterOkBtn()
    {
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.OkBtnClick();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// 结算界面角色经验
    /// </summary>
    /// <param name="_parList">参数列表</param>
    public void FinishCharacterExp(List<string> _parList)
    {
        // Same activity test as the ok step, but applied to the result screen.
        if (MyGirl.sceneMgr.yj.ui.chapter.finish.gameObject.activeSelf)
        {
            string des = null;

            // This step takes only a description, so one entry is enough; the cloned icon gets no
            // click handler and only serves as a highlight.
            if (_parList != null && _parList.Count >= 1)
            {
                des = _parList[0];
            }

            if (MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList != null && MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList.Count > 0)
            {
                for (int i = 0; i < MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList.Count; i++)
                {
                    if (MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList[i] != null)
                    {
                        var objItem = CreateObj(MyGirl.sceneMgr.yj.ui.chapter.finish.characterIconList[i].gameObject);

                        if (!string.IsNullOrEmpty(des))
                        {
                            guidePage.CreateEffect(des, objItem.transform.localPosition, guidePage.transform, 0.0f);
                        }
                        //记录
                        guideGameObjList.Add(objItem);
                        // Only the first non-null character icon is cloned.
                        break;
                    }
                }
            }
        }
        else
        {
            guidePage.Close();
        }
    }

    /// <summary>
    /// 结算界面关闭按钮
    /// </summary>
    /// <param name="_parList">参数列表</param>
    public void FinishCloseBtn(List<string> _parList)
    {
        string title = null;
        string des = null;

        if (_parList != null && _parList.Count >= 2)
        {
            title = _parList[0];
            des = _parList[1];
        }

        //创建对象
        var objItem = CreateObj(MyGirl.sceneMgr.yj.ui.chapter.finish.closeBtn.gameObject);

        Button btn = objItem.GetComponent<Button>();
        if (btn != null)
        {
            btn.onClick.AddListener(FinishCloseBtnClick);
        }

        if (!string.IsNullOrEmpty(title))
        {
            guidePage.CreateEffect(title, objItem.transform.localPosition, guidePage.transform, 0.0f);
        }

        if (!string.IsNullOrEmpty(des))
        {
            guidePage.CreateEffect(des, objItem.transform.localPosition, guidePage.transform, 0.0f);
        }
        //记录
        guideGameObjList.Add(objItem);
    }

    private void FinishCloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Closes the select page before the finish page, then advances.
        MyGirl.sceneMgr.yj.ui.chapter.selectPage.Close();
        MyGirl.sceneMgr.yj.ui.chapter.finish.Close();

        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Creates the object.
    /// </summary>
    /// <returns>The object.</returns>
    /// <param name="_obj">Object.</param>
    private GameObject CreateObj(GameObject _obj)
    {
        // If the canvas root has no Canvas component, null is returned and nothing is cloned.
        GameObject result = null;
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();

        if (canvas != null)
        {
            result = Instantiate(_obj, guidePage.transform);
            // Scale is forced to one so the clone does not keep the source's local scale under its
            // new parent.
            result.transform.localScale = Vector3.one;

            // The source's world x and y are projected to screen space with the canvas camera,
            // then mapped into the canvas root's rectangle. That point becomes the clone's local
            // position under the guide page, with z set to zero, so the clone overlays the
            // original.
            Vector2 pos = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(_obj.transform.position.x, _obj.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), pos, canvas.worldCamera, out pos);
            result.transform.localPosition = new Vector3(pos.x, pos.y, 0.0f);
        }
        return result;
    }
}
