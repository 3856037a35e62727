/*
 * Drives the step-by-step tutorial overlay. Its state is a started flag plus a guide ID and a skip
 * number, and each (ID, skip) pair selects one config entry. StartGuide resumes after the ID saved
 * on the role, and NextGuide moves to the next skip, or saves the finished ID and moves to skip 1
 * of the next ID. CheckGuide shows an overlay page only when the UI page named in the config is
 * currently active, so a step can wait until a later call. Init must run first, because it creates
 * the shared YKQUiGuideFunction that every overlay page receives.
 */
using UnityEngine;


public class YKQUiGuide : MonoBehaviour
{
    /// <summary>
    /// Created once in Init and handed to each overlay page created afterwards.
    /// </summary>
    private YKQUiGuideFunction guideFun = null;
    /// <summary>
    /// The one overlay currently on screen, or null when none exists.
    /// </summary>
    private YKQUiGuidePage guidePage = null;

    private bool isStartGuide = false;
    /// <summary>
    /// The config lookup uses this ID together with currentGuideSkip.
    /// </summary>
    private int currentGuideID = 0;         // 当前指引ID
    private int currentGuideSkip = 0;       // 当前指引SKIP

    public void Init()
    {
        guideFun = gameObject.AddComponent<YKQUiGuideFunction>();
        guideFun.Init();

        isStartGuide = false;
        currentGuideID = 0;
        currentGuideSkip = 0;
    }

    public void Run(float _time)
    { }

    public void StartGuide()
    {
        // The search starts one past the saved ID. For example, if the saved guideID is 3, the
        // search tries (4,1). If that entry is marked isSkipToNext, it tries (5,1). The first
        // missing entry ends the guide. Only skip 1 of each ID is tested for isSkipToNext.
        isStartGuide = true;
        currentGuideID = MyGirl.sceneMgr.ykq.data.role.guideID;
        currentGuideID++;
        currentGuideSkip = 1;
        ConfigDefYKQ.YKQGuide gudieConfig;
        while (true)
        {
            gudieConfig = MyGirl.configMgr.ykq.GetGuide(currentGuideID, currentGuideSkip);
            if (gudieConfig == null)
            {
                EndGuide();
                return;
            }
            if (gudieConfig.isSkipToNext == false)
            {
                break;
            }
            currentGuideID++;
        }

        // 主界面 进入日历
        if (gudieConfig.startType == 1)
        {
            // Start types 1 and 2 build an overlay without a config, with a single target on a
            // named main-screen button, and return without calling CheckGuide.
            CreateGuidePage(null);
            guidePage.CreateTarget(1, "IndexCalendarBtn1", "zhishi_02,zhishi_03");
            return;
        }
        // 主界面 进入爱情宝鉴
        if (gudieConfig.startType == 2)
        {
            CreateGuidePage(null);
            guidePage.CreateTarget(1, "IndexLoveBtn1", "zhishi_02,zhishi_03");
            return;
        }

        CheckGuide();
    }

    public void EndGuide()
    {
        // Runs both when the config runs out and when called from outside. It removes the overlay
        // and clears the flag before optionally opening the activity.
        DelGudiePage();
        isStartGuide = false;

        // 指引完成  -  打开活动
        if (MyGirl.configMgr.ykq.GetYKQBase().isOpenActivity)
        {
            MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenActivity();
        }
    }

    //指引ID自增
    public void NextGuide()
    {
        // Does nothing unless a guide is running. For example, at ID 4 skip 2: if (4,3) exists,
        // the skip becomes 3. Otherwise SaveGuide(4) is sent and the guide moves to (5,1). Because
        // an ID is saved only when it is left, a later StartGuide resumes at skip 1 of the
        // unfinished ID.
        if (isStartGuide)
        {
            ConfigDefYKQ.YKQGuide gudieConfig = MyGirl.configMgr.ykq.GetGuide(currentGuideID, currentGuideSkip + 1);

            if (gudieConfig != null)
            {
                currentGuideSkip++;
                CheckGuide();
                return;
            }
  
            //向服务器发消息
            MyGirl.commandMgr.ykq.SaveGuide(currentGuideID);

            currentGuideID++;
            currentGuideSkip = 1;
            gudieConfig = MyGirl.configMgr.ykq.GetGuide(currentGuideID, currentGuideSkip);
            if (gudieConfig == null)
            {
                EndGuide();
                return;
            }

            CheckGuide();
           
        }
    }

    //检查导航
    public void CheckGuide()
    {
        // Shows the current step only when the page its config names is active. If no branch
        // matches, nothing is shown and the step waits for a later CheckGuide call. Some pages add
        // conditions: the story dialogue waits while a video is present, the select list needs its
        // button list visible, and equip use needs its sub-page visible.
        if (isStartGuide)
        {
            ConfigDefYKQ.YKQGuide gudieConfig = MyGirl.configMgr.ykq.GetGuide(currentGuideID, currentGuideSkip);

            if (gudieConfig != null)
            {
                bool isCheck = false;

                // 如果是主要页面检查
                if (gudieConfig.page == (int)YKQUi._Page.PAGE_INDEX && MyGirl.sceneMgr.ykq.ui.index.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_INDEX");
                    isCheck = true;
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_CALENDAR && MyGirl.sceneMgr.ykq.ui.calendar.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_CALENDAR");
                    isCheck = true;
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_EVENT && MyGirl.sceneMgr.ykq.ui.calendar.eventPage.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_EVENT");
                    isCheck = true;
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_ROLE_INFO && MyGirl.sceneMgr.ykq.ui.roleInfo.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_ROLE_INFO");
                    isCheck = true;
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_SETTLEMENT && MyGirl.sceneMgr.ykq.ui.settlement.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_SETTLEMENT");
                    isCheck = true;
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_STROY_DIALOGUE && MyGirl.sceneMgr.ykq.ui.stroy.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_STROY_DIALOGUE");
                    if (MyGirl.sceneMgr.ykq.ui.stroy.dialogue.IsHavenVideo() == false)
                    {
                        isCheck = true;
                    }
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_STROY_SELECT_LIST && MyGirl.sceneMgr.ykq.ui.stroy.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_STROY_SELECT_LIST");
                    if(MyGirl.sceneMgr.ykq.ui.stroy.dialogue.btnList.gameObject.activeSelf)
                    {
                        isCheck = true;
                    }
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_WARDROBE && MyGirl.sceneMgr.ykq.ui.wardrobe.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_WARDROBE");
                    isCheck = true;
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_EQUIP_USE && MyGirl.sceneMgr.ykq.ui.bag.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_EQUIP_USE");
                    // 装备界面比较特殊  進來有動畫
                    if (MyGirl.sceneMgr.ykq.ui.bag.equipUsePage.gameObject.activeSelf)
                    {
                        isCheck = true;
                    }
                } 
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_BAG && MyGirl.sceneMgr.ykq.ui.bag.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_BAG");
                    isCheck = true;
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_DAILY && MyGirl.sceneMgr.ykq.ui.daily.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_DAILY");
                    isCheck = true;
                }
                else if (gudieConfig.page == (int)YKQUi._Page.PAGE_STROY_LINE && MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
                {
                    Debug.Log("Guide : PAGE_STROY_LINE");
                    isCheck = true;
                }

                if (isCheck)
                {
                    // Any existing overlay is deleted first, so at most one overlay page exists at
                    // a time.
                    DelGudiePage();
                    CreateGuidePage(gudieConfig);

                    if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
                    {
                        MyGirl.sceneMgr.ykq.ui.stroyLine.HideAllEffect();
                    }
                }
            }            
        }

    }

    // 生成引导页面
    private void CreateGuidePage(ConfigDefYKQ.YKQGuide _config)
    {
        // If the prefab or canvas root is missing, no page is created and guidePage keeps its
        // earlier value.
        if (MyGirl.sceneMgr.ykq.resources.guidePage != null && MyGirl.resourcesMgr.lab.canvasRoot != null)
        {
            // The copy sits under the canvas root with scale one and local position zero. The step
            // handlers rely on this when they convert on-screen positions into this page's local
            // space.
            GameObject guidePageObj = MonoBehaviour.Instantiate(MyGirl.sceneMgr.ykq.resources.guidePage, MyGirl.resourcesMgr.lab.canvasRoot.transform);
            guidePageObj.transform.localScale = Vector3.one;
            guidePageObj.transform.localPosition = Vector3.zero;

            guidePage = guidePageObj.GetComponent<YKQUiGuidePage>();
            guidePage.Init(guideFun);
            guidePage.SetData(_config);
        }
    }

    //删除引导页面
    public void DelGudiePage()
    {
        if (guidePage != null)
        {
            // The page is cleared before it is destroyed. DestroyImmediate removes it at once
            // rather than at the end of the frame, so a new page can be created straight after.
            guidePage.Clear();  // 清理UI
            DestroyImmediate(guidePage.gameObject);
            guidePage = null;
        }

        // This story line check runs even when no overlay existed, whenever the story line page is
        // shown without the story page.
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf && MyGirl.sceneMgr.ykq.ui.stroy.gameObject.activeSelf == false)
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.CheckEventState();
        }
    }

    // 新手指引流程是否进行中
    public bool IsGuideNow()
    {
        return isStartGuide;
    }

    // 获取当前指引ID
    public int GetCurrentGuideID()
    {
        return currentGuideID;
    }

    // 获取当前指引SkipId
    public int GetCurrentGuideSkip()
    {
        return currentGuideSkip;
    }
}
