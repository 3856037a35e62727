/*
 * Builds one page of the tutorial guide from a guide config row. It can make the background nearly
 * transparent, then spawns tip boxes, role images and interactive targets under the page, and
 * records each spawned object so Clear can destroy it. Init must run before SetData, because Init
 * stores the guide function object and hooks the page button. When the step does not require
 * clicking a target, the page button is raised to the top, and a click on it removes this page and
 * advances the guide.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms.Impl;
using UnityEngine.UI;

//引导页
public class YKQUiGuidePage : MonoBehaviour
{
    public Image bgImg;
    public Button pageBtn;
    /// <summary>
    /// Holds the objects instantiated for the current page, including those returned by the guide
    /// function; Clear destroys them.
    /// </summary>
    private List<GameObject> guideObjList = new List<GameObject>();
    private YKQUiGuideFunction guideFun;
    /// <summary>
    /// True when any click on the page advances the guide. SetData sets it before building tips,
    /// because each tip reads it.
    /// </summary>
    private bool isPageBtn;

    public void Init(YKQUiGuideFunction _fun)
    {
        bgImg.gameObject.SetActive(true);

        guideFun = _fun;

        pageBtn.onClick.AddListener(PageBtnClick);

        isPageBtn = false;
    }

    public void Clear()
    {
        for (int i = 0; i < guideObjList.Count; i++)
        {
            // DestroyImmediate removes each object before Clear returns, while Destroy would wait
            // until the end of the frame.
            DestroyImmediate(guideObjList[i]);
        }
        guideObjList.Clear();
    }

    private void PageBtnClick()
    {
        // Clicks are ignored unless the current step advances on any click. The page is removed
        // before NextGuide builds the next one.
        if (isPageBtn)
        {
            MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
            MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
        }
    }

    //初始化数据
    public void SetData(ConfigDefYKQ.YKQGuide _config)
    {
        // Resetting first means a null config leaves the page non-clickable with nothing created.
        isPageBtn = false;
        if (_config != null)
        {
            if (!_config.isTargetClick)
            {
                isPageBtn = true;
            }

            // When isMask is 0, the background image stays active but its alpha is 0.01, so it is
            // practically invisible while still covering the page. Any other value leaves the
            // colour unchanged.
            if (_config.isMask == 0)
            {
                //背景颜色
                Color img_col = bgImg.GetComponent<Image>().color;
                img_col.a = 0.01f;
                bgImg.color = img_col;
            }

            // Tips are built after isPageBtn is settled, since each tip shows its click hint only
            // when the page itself advances.
            CreateTip(_config);
            CreateRole(_config);
            CreateTarget(_config);

            if (isPageBtn)
            {
                // As the last sibling, the button is drawn above the siblings before it and
                // receives clicks first.
                pageBtn.transform.SetAsLastSibling();
            }
        }
    }

    //创建特效
    private void CreateEffect(ConfigDefYKQ.YKQGuide _data)
    {
        // Expects entries like 'name,x,y' separated by ';'. For 'fx,100,-50' the effect sits at
        // local (100, -50, 0). Entries with fewer than three fields or an unknown name are
        // skipped. Non-numeric coordinates make float.Parse throw.
        if (!string.IsNullOrEmpty(_data.effect) && MyGirl.sceneMgr.ykq.resources.guideEffectList != null)
        {
            List<string> arr1 = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_data.effect), ';');
            if (arr1 != null && arr1.Count > 0)
            {
                for (int i = 0; i < arr1.Count; i++)
                {
                    List<string> arr2 = MyGirl.utilString.CutString(arr1[i], ',');
                    if (arr2 != null && arr2.Count >= 3)
                    {
                        string effectName = arr2[0];
                        string tmpX = arr2[1];
                        string tmpY = arr2[2];

                        GameObject go = MyGirl.sceneMgr.ykq.resources.GetGuideEffect(effectName);
                        if (go != null)
                        {
                            GameObject obj = Instantiate(go, transform);
                            obj.transform.localScale = Vector3.one;
                            obj.transform.localPosition = new Vector3(float.Parse(tmpX), float.Parse(tmpY), 0f);

                            guideObjList.Add(obj);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Places a named effect under any parent, with a local position and a rotation about Y. The
    /// object is still tracked, so this page's Clear destroys it.
    /// </summary>
    public void CreateEffect(string _effectName, Vector3 _pos, Transform _parent,float _rotationY=0)
    {
        GameObject go = MyGirl.sceneMgr.ykq.resources.GetGuideEffect(_effectName);
        if (go != null)
        {
            GameObject obj = Instantiate(go, _parent);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = _pos;
            obj.transform.localEulerAngles = new Vector3(0, _rotationY, 0);

            guideObjList.Add(obj);
        }
    }

    //创建提示
    private void CreateTip(ConfigDefYKQ.YKQGuide _data)
    {
        // Each entry is 'x,y,width,height,text', and y is raised by half the height. For example,
        // '0,200,400,100,Hi' places the tip at (0, 250, 0).
        if (!string.IsNullOrEmpty(_data.tip) && MyGirl.sceneMgr.ykq.resources.guideTip != null)
        {
            List<string> arr1 = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_data.tip), ';');
            if (arr1 != null && arr1.Count > 0)
            {
                for (int i = 0; i < arr1.Count; i++)
                {
                    List<string> arr2 = MyGirl.utilString.CutString(arr1[i], ',');
                    if (arr2 != null && arr2.Count >= 5)
                    {
                        float tmpX = float.Parse(arr2[0]);
                        float tmpY = float.Parse(arr2[1]);
                        float tmpWidth = float.Parse(arr2[2]);
                        float tmpHeight = float.Parse(arr2[3]);
                        string tmpText = arr2[4];
                        tmpY = tmpY + tmpHeight / 2;

                        GameObject bg = Instantiate(MyGirl.sceneMgr.ykq.resources.guideTip, transform);
                        bg.transform.localScale = Vector3.one;
                        bg.transform.localPosition = new Vector3(tmpX, tmpY, 0f);
                        guideObjList.Add(bg);
                        YKQUiGuideTip tip = bg.GetComponent<YKQUiGuideTip>();
                        tip.Init();
                        tip.SetData(tmpWidth, tmpHeight, tmpText, isPageBtn);
                    }
                }
            }
        }
    }

    //创建角色
    private void CreateRole(ConfigDefYKQ.YKQGuide _data)
    {
        // Each entry is 'name,x,y'. The sprite is shown at native size, and y is raised by half
        // the sprite's pixel height, so a 400-high sprite at y -300 lands at -100. Needs the
        // sprite list and the image prefab loaded; unknown names are skipped.
        if (!string.IsNullOrEmpty(_data.role) && MyGirl.sceneMgr.ykq.resources.guideRoleSpriteList != null && MyGirl.sceneMgr.ykq.resources.imgObj != null)
        {
            List<string> arr1 = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_data.role), ';');
            if (arr1 != null && arr1.Count > 0)
            {
                for (int i = 0; i < arr1.Count; i++)
                {
                    List<string> arr2 = MyGirl.utilString.CutString(arr1[i], ',');
                    if (arr2 != null && arr2.Count >= 3)
                    {
                        string tmpName = arr2[0];
                        float tmpX = float.Parse(arr2[1]);
                        float tmpY = float.Parse(arr2[2]);

                        Sprite sprite = MyGirl.sceneMgr.ykq.resources.GetGuideRoleSprite(tmpName);
                        if (sprite != null)
                        {
                            tmpY = tmpY + sprite.rect.height / 2;

                            GameObject go = Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform);
                            go.transform.localScale = Vector3.one;
                            go.transform.localPosition = new Vector3(tmpX, tmpY, 0f);
                            guideObjList.Add(go);

                            Image img = go.GetComponent<Image>();
                            img.sprite = sprite;
                            img.SetNativeSize();
                        }
                    }
                }
            }
        }
    }

    //创建目标
    private void CreateTarget(ConfigDefYKQ.YKQGuide _data)
    {
        if (!string.IsNullOrEmpty(_data.target) && guideFun != null)
        {
            List<string> arr1 = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_data.target), ';');
            if (arr1 != null && arr1.Count > 0)
            {
                for (int i = 0; i < arr1.Count; i++)
                {
                    // Each entry must look like 'key(par)'. The key is the text before '(' and par
                    // is everything between '(' and the last character. For 'click(btnA)', '(' is
                    // at 5, which gives key 'click' and par 'btnA'. An entry without '(' yields
                    // -1, and Substring throws.
                    int index = arr1[i].IndexOf('(');
                    string key = arr1[i].Substring(0, index);

                    string par = arr1[i].Substring(index + 1, arr1[i].Length - 1 - (index + 1));

                    // Returned objects join the tracked list, so Clear removes them with the rest
                    // of the page.
                    guideObjList.AddRange(guideFun.GuideFunction(_data.page, key, par, this));
                }
            }
        }
    }

    /// <summary>
    /// Runs one target function with an explicit page type. Unlike the config path, the returned
    /// objects are not added to the tracked list. It does nothing until Init has set the guide
    /// function.
    /// </summary>
    public void CreateTarget(int _pageType, string _key, string _par)
    {
        if (guideFun != null)
        {
            guideFun.GuideFunction(_pageType, _key, _par, this);
        }
    }
}
