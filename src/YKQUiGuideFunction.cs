/*
 * Dispatches tutorial step actions to one handler component per UI page type. Init adds twelve
 * handler components to the same GameObject and initialises each one. GuideFunction picks a
 * handler by comparing the page type with YKQUi._Page values and passes the step key, the
 * parameter string and the overlay page to it. Whatever list of GameObjects the handler builds is
 * returned to the caller. The result is null when the page type matches none of the handlers or
 * the matching handler was never created, which is the case before Init runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class YKQUiGuideFunction : MonoBehaviour
{
    private YKQUiGuideFunctionIndex funIndex = null;
    private YKQUiGuideFunctionCalendar funCalendar = null;
    private YKQUiGuideFunctionEvent funEvent = null;
    private YKQUiGuideFunctionRoleInfo funRoleInfo = null;
    private YKQUiGuideFunctionSettlement funSettlement = null;
    private YKQUiGuideFunctionStroyDialogueContent funStroyDialogueContent = null;
    private YKQUiGuideFunctionStroySelectList funStroySelectList = null;
    private YKQUiGuideFunctionWardrobe funWardrobe = null;
    private YKQUiGuideFunctionEquipUse funEquipUse = null;
    private YKQUiGuideFunctionBag funBag = null;
    private YKQUiGuideFunctionDaily funDaily = null;
    private YKQUiGuideFunctionStroyLine funStroyLine = null;

    /// <summary>
    /// Every handler is added to this component's own GameObject. Calling Init a second time would
    /// add a second set of components and replace the stored references.
    /// </summary>
    public void Init()
    {
        funIndex = gameObject.AddComponent<YKQUiGuideFunctionIndex>();
        funIndex.Init();

        funCalendar = gameObject.AddComponent<YKQUiGuideFunctionCalendar>();
        funCalendar.Init();

        funEvent = gameObject.AddComponent<YKQUiGuideFunctionEvent>();
        funEvent.Init();     
        
        funRoleInfo = gameObject.AddComponent<YKQUiGuideFunctionRoleInfo>();
        funRoleInfo.Init(); 
        
        funSettlement = gameObject.AddComponent<YKQUiGuideFunctionSettlement>();
        funSettlement.Init();       
        
        funStroyDialogueContent = gameObject.AddComponent<YKQUiGuideFunctionStroyDialogueContent>();
        funStroyDialogueContent.Init();

        funStroySelectList = gameObject.AddComponent<YKQUiGuideFunctionStroySelectList>();
        funStroySelectList.Init();

        funWardrobe = gameObject.AddComponent<YKQUiGuideFunctionWardrobe>();
        funWardrobe.Init();

        funEquipUse = gameObject.AddComponent<YKQUiGuideFunctionEquipUse>();
        funEquipUse.Init();

        funBag = gameObject.AddComponent<YKQUiGuideFunctionBag>();
        funBag.Init();

        funDaily = gameObject.AddComponent<YKQUiGuideFunctionDaily>();
        funDaily.Init();

        funStroyLine = gameObject.AddComponent<YKQUiGuideFunctionStroyLine>();
        funStroyLine.Init();
    }

    /// <summary>
    /// _pageType uses the same YKQUi._Page numbers that YKQUiGuide.CheckGuide compares with a
    /// config's page field. At most one branch runs, because each branch tests a different page
    /// value.
    /// </summary>
    public List<GameObject> GuideFunction(int _pageType, string _key, string _par, YKQUiGuidePage _guidePage)
    {
        if (_pageType == (int)YKQUi._Page.PAGE_INDEX && funIndex != null)
        {
            return funIndex.GuideFunction(_key, _par, _guidePage);
        }
        else if (_pageType == (int)YKQUi._Page.PAGE_CALENDAR && funCalendar != null)
        {
            return funCalendar.GuideFunction(_key, _par, _guidePage);
        }
        else if (_pageType == (int)YKQUi._Page.PAGE_EVENT && funEvent != null)
        {
            return funEvent.GuideFunction(_key, _par, _guidePage);
        }       
        else if (_pageType == (int)YKQUi._Page.PAGE_ROLE_INFO && funRoleInfo != null)
        {
            return funRoleInfo.GuideFunction(_key, _par, _guidePage);
        }        
        else if (_pageType == (int)YKQUi._Page.PAGE_SETTLEMENT && funSettlement != null)
        {
            return funSettlement.GuideFunction(_key, _par, _guidePage);
        }        
        else if (_pageType == (int)YKQUi._Page.PAGE_STROY_DIALOGUE && funStroyDialogueContent != null)
        {
            return funStroyDialogueContent.GuideFunction(_key, _par, _guidePage);
        }       
        else if (_pageType == (int)YKQUi._Page.PAGE_STROY_SELECT_LIST && funStroySelectList != null)
        {
            return funStroySelectList.GuideFunction(_key, _par, _guidePage);
        }        
        else if (_pageType == (int)YKQUi._Page.PAGE_WARDROBE && funWardrobe != null)
        {
            return funWardrobe.GuideFunction(_key, _par, _guidePage);
        }        
        else if (_pageType == (int)YKQUi._Page.PAGE_EQUIP_USE && funEquipUse != null)
        {
            return funEquipUse.GuideFunction(_key, _par, _guidePage);
        }       
        else if (_pageType == (int)YKQUi._Page.PAGE_BAG && funBag != null)
        {
            return funBag.GuideFunction(_key, _par, _guidePage);
        }       
        else if (_pageType == (int)YKQUi._Page.PAGE_DAILY && funDaily != null)
        {
            return funDaily.GuideFunction(_key, _par, _guidePage);
        }        
        else if (_pageType == (int)YKQUi._Page.PAGE_STROY_LINE && funStroyLine != null)
        {
            return funStroyLine.GuideFunction(_key, _par, _guidePage);
        }

        // A null result means no handler ran, either because the page type is unknown or because
        // its handler field is still null.
        return null;
    }
}
