/*
 * Keeps one reference to each UI panel and passes set-up, per-frame and refresh calls on to them.
 * Init creates five panels at runtime with AddComponent (prize tip, loading, live, guide, error
 * tip) and initialises those first. It then initialises the remaining panels, which it does not
 * create, so they must already be assigned. Run sends the frame time only to panels that have
 * per-frame work, skipping any that are null. UpdateUi and UpdateRoleInfo refresh whole panels or
 * only their role sub-panels (myInfo, girlInfo and the like) after data changes.
 */
using UnityEngine;

//UI总类
public class YKQUi : MonoBehaviour
{
    //指引界面类型（YKQGuide.page，从1开始）
    public enum _Page
    {
        /// <summary>
        /// Numbering starts at 1, so the values run in order from PAGE_INDEX = 1 and PAGE_CALENDAR
        /// = 2 to PAGE_STROY_LINE = 12.
        /// </summary>
        PAGE_INDEX = 1, PAGE_CALENDAR, PAGE_EVENT, PAGE_ROLE_INFO, PAGE_SETTLEMENT, PAGE_STROY_DIALOGUE,
        PAGE_STROY_SELECT_LIST, PAGE_WARDROBE, PAGE_EQUIP_USE, PAGE_BAG, PAGE_DAILY, PAGE_STROY_LINE,
    }
    public YKQUiIndex index;
    public YKQUiCalendar calendar;
    public YKQUiStroy stroy;
    public YKQUiStroyLine stroyLine;
    public YKQUiDaily daily;
    public YKQUiSettlement settlement;//结算
    public YKQUiRoleInfo roleInfo;//个人信息
    public YKQUiWeiXin weiXin;//微聊
    public YKQUiWeiXinRecord weiXinRecord;//微信记录
    public YKQUiPhone phone;//通话
    public YKQUiPhoneRecord phoneRecord;//通话记录
    public YKQUiPrizeTip prizeTip;//道具提示
    public YKQUiBag bag;//背包界面
    public YKQUiSign sign;//签到界面
    public YKQUiGallery gallery;//画廊界面
    public YKQUiGameSet gameSet;//设置
    public YKQUiMemorandum memorandum;//备忘录
    public YKQUiLoading loading;//loading
    public YKQUiShop shop;//商店
    public YKQUiActivity activity;//福利兑换
    public YKQUiLive live;//直播间
    public YKQUiWardrobe wardrobe;//衣橱
    public YKQUiGuide guide;//新手引导
    public YKQUiErrorTip errorTip;//报错提示

    public void Init()
    {
        // AddComponent attaches a new component on every call, so Init must run only once per
        // GameObject or duplicate panels are created.
        prizeTip = gameObject.AddComponent<YKQUiPrizeTip>();
        prizeTip.Init();

        loading = gameObject.AddComponent<YKQUiLoading>();
        loading.Init();

        live = gameObject.AddComponent<YKQUiLive>();
        live.Init();

        guide = gameObject.AddComponent<YKQUiGuide>();
        guide.Init();

        errorTip = gameObject.AddComponent<YKQUiErrorTip>();
        errorTip.Init();

        // None of these fields is created here. Each must be set before Init runs, or the call on
        // it throws a NullReferenceException.
        index.Init();
        calendar.Init();
        stroy.Init();
        stroyLine.Init();
        daily.Init();
        settlement.Init();
        roleInfo.Init();
        weiXin.Init();
        weiXinRecord.Init();
        phone.Init();
        phoneRecord.Init();
        bag.Init();
        sign.Init();
        gallery.Init();
        gameSet.Init();
        memorandum.Init();
        shop.Init();
        activity.Init();
        wardrobe.Init();
    }

    /// <summary>
    /// The calendar, settlement, role info and record panels get no ticks. The chat panel compares
    /// _time against a Time.time stamp, so callers must pass a value from that same clock.
    /// </summary>
    public void Run(float _time)
    {
        if (index != null)
        {
            index.Run(_time);
        }

        if (stroy != null)
        {
            stroy.Run(_time);
        }

        if (stroyLine != null)
        {
            stroyLine.Run(_time);
        }

        if (daily != null)
        {
            daily.Run(_time);
        }

        if (weiXin != null)
        {
            weiXin.Run(_time);
        }

        if (phone != null)
        {
            phone.Run(_time);
        }

        if (prizeTip != null)
        {
            prizeTip.Run(_time);
        }

        if (bag != null)
        {
            bag.Run(_time);
        }

        if (sign != null)
        {
            sign.Run(_time);
        }

        if (gallery != null)
        {
            gallery.Run(_time);
        }

        if (loading != null)
        {
            loading.Run(_time);
        }

        if (shop != null)
        {
            shop.Run(_time);
        }

        if (live != null)
        {
            live.Run(_time);
        }

        if (wardrobe != null)
        {
            wardrobe.Run(_time);
        }

        if (guide != null)
        {
            guide.Run(_time);
        }
    }

    //更新界面
    public void UpdateUi()
    {
        // Refreshes the index, calendar, story, settlement and role panels in full, and only the
        // myInfo/girlInfo sub-panels of the story line, daily, gallery, wardrobe and shop screens.
        index.UpdateUi();
        calendar.UpdateUi();
        stroy.UpdateUi();
        settlement.UpdateUi();
        roleInfo.UpdateUi();
        stroyLine.myInfo.UpdateUi();
        stroyLine.girlInfo.UpdateUi();
        daily.myInfo.UpdateUi();
        daily.girlInfo.UpdateUi();
        gallery.myInfo.UpdateUi();
        wardrobe.myInfo.UpdateUi();
        shop.myInfo.UpdateUi();
    }

    //更新角色数据界面
    public void UpdateRoleInfo()
    {
        // Unlike UpdateUi, this refreshes only the role-related parts of the index (girl, player,
        // week, gift bag) and the calendar. The story and settlement panels are left as they are.
        index.girlInfo.UpdateUi();
        index.myInfo.UpdateUi();
        index.week.UpdateUi();
        index.giftBag.UpdateUi();
        calendar.girlInfo.UpdateUi();
        calendar.myInfo.UpdateUi();
        roleInfo.UpdateUi();
        stroyLine.myInfo.UpdateUi();
        stroyLine.girlInfo.UpdateUi();
        daily.myInfo.UpdateUi();
        daily.girlInfo.UpdateUi();
        gallery.myInfo.UpdateUi();
        wardrobe.myInfo.UpdateUi();
        shop.myInfo.UpdateUi();
    }
}
