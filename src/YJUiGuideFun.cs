/*
 * Routes guide steps to per-page handler components. Init keeps the guide page, then adds one
 * handler component per page and a checker to this same GameObject, calling Init on each. The
 * first RunFun overload sends a key and parameter string to the handler chosen by page type. The
 * second sends them to the checker. Init must run first: until then every handler field is null,
 * so the overloads return null or false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiGuideFun : MonoBehaviour
{
    /// <summary>
    /// Guide page passed to every page handler's Fun call; it is set only by Init.
    /// </summary>
    private YJUiGuidePage page;

    //首页
    private YJUiGuideFunIndex index;
    //剧情线
    private YJUiGuideFunStroyLine stroyLine;
    //结算页面
    private YJUiGuideFunSettlement settlemenet;
    //抽卡
    private YJUiGuideFunLuckDraw luckDraw;
    //公司
    private YJUiGuideFunCompany company;
    //章节
    private YJUiGuideFunChapter chapter;

    private YJUiGuideFunCheck check;

    public void Init(YJUiGuidePage _page)
    {
        page = _page;

        // Each handler is added as a component on this GameObject, so all of them live and are
        // destroyed with it.
        index = gameObject.AddComponent<YJUiGuideFunIndex>();
        index.Init();

        stroyLine = gameObject.AddComponent<YJUiGuideFunStroyLine>();
        stroyLine.Init();

        settlemenet = gameObject.AddComponent<YJUiGuideFunSettlement>();
        settlemenet.Init();

        luckDraw = gameObject.AddComponent<YJUiGuideFunLuckDraw>();
        luckDraw.Init();

        company = gameObject.AddComponent<YJUiGuideFunCompany>();
        company.Init();

        chapter = gameObject.AddComponent<YJUiGuideFunChapter>();
        chapter.Init();

        check = gameObject.AddComponent<YJUiGuideFunCheck>();
        check.Init();
    }

    //执行方法
    public List<GameObject> RunFun(int _pageType, string _key, string _par)
    {
        //首页
        if (_pageType == 1 && index != null)
        {
            return index.Fun(_key, _par, page);
        }
        //剧情线
        else if(_pageType == 2 && stroyLine != null)
        {
            return stroyLine.Fun(_key, _par, page);
        }
        //结算页面
        else if (_pageType == 3 && settlemenet != null)
        {
            return settlemenet.Fun(_key, _par, page);
        }
        //抽卡
        else if(_pageType == 4 && luckDraw != null)
        {
            return luckDraw.Fun(_key, _par, page);
        }
        //公司
        else if(_pageType == 5 && company != null)
        {
            return company.Fun(_key, _par, page);
        }
        //章节
        else if(_pageType == 6 && chapter != null)
        {
            return chapter.Fun(_key, _par, page);
        }
        // Page types outside 1 to 6, or a handler that has not been created, yield null rather
        // than a list.
        return null;
    }

    //执行check方法
    public bool RunFun(string _key, string _par)
    {
        //检测
        if (check != null)
        {
            return check.Fun(_key, _par);
        }
        // Without a checker, every condition reads as not met.
        return false;
    }
}
