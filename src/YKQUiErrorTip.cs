/*
 * Turns negative result codes from server commands into readable error tips. Each method starts
 * from a fixed localized heading for its operation and appends a localized reason chosen by the
 * code. For codes it doesn't know, it appends the raw number instead, and the joined text is shown
 * through the scene's tip box. Several reasons are shared between methods and between codes. A few
 * methods break the pattern: two hand one code to the calendar's attribute tip instead, two can
 * return the text without showing it, and one sets an OK callback first.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiErrorTip : MonoBehaviour
{
    /// <summary>
    /// Init and Clear have empty bodies, so calling them has no effect.
    /// </summary>
    public void Init()
    {
    }

    public void Clear()
    {
    }

    //日程安排失败
    public void EventArrangeFail(sbyte _result, int _eventID)
    {
        // With an unmatched code such as -20, the tip reads the heading followed by "-20".
        string desc = MyGirl.language.ykq.Error(1);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(2);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(3);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(4);
        }
        else if (_result == -4)
        {
            desc += MyGirl.language.ykq.Error(5);
        }
        //剩余时间不足
        else if (_result == -5)
        {
            desc += MyGirl.language.ykq.Error(6);
        }
        //体力不足
        else if (_result == -6)
        {
            desc += MyGirl.language.ykq.Error(7);
        }
        //角色没解锁
        else if (_result == -7)
        {
            desc += MyGirl.language.ykq.Error(8);
        }
        //有冲突的事件
        else if (_result == -8)
        {
            desc += MyGirl.language.ykq.Error(9);
        }
        //有异常的事件
        else if (_result == -9)
        {
            desc += MyGirl.language.ykq.Error(10);
        }
        //活动次数限制
        else if (_result == -10)
        {
            desc += MyGirl.language.ykq.Error(11);
        }
        //心情值不足
        else if (_result == -11)
        {
            desc += MyGirl.language.ykq.Error(12);
        }
        //活动属性限制未达到
        else if (_result == -12)
        {
            // Code -12 returns early. The text built so far is discarded, and the calendar's
            // attribute tip for _eventID is shown instead of a text tip.
            desc += MyGirl.language.ykq.Error(13);

            MyGirl.sceneMgr.ykq.ui.calendar.tip.NotEnoughAttribute(_eventID);
            return;
        }
        else
        {
            // Any code outside -1..-12, including zero and positive values, lands here.
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //日程取消失败
    public void EventCancelFail(sbyte _result)
    {
        // This method has no fallback branch, so an unmatched code shows only the heading, without
        // the number.
        string desc = MyGirl.language.ykq.Error(14);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(15);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(16);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(17);
        }
        else if (_result == -4)
        {
            desc += MyGirl.language.ykq.Error(18);
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //活动进行失败
    public void EventRunFail(sbyte _result)
    {
        // Code -6 shows the same reason as EventArrangeFail's -7.
        string desc = MyGirl.language.ykq.Error(19);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(20);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(21);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(9);
        }
        else if (_result == -4)
        {
            desc += MyGirl.language.ykq.Error(22);
        }
        //活动属性限制未达到
        else if (_result == -5)
        {
            // As in EventArrangeFail, this code goes to the calendar's attribute tip and returns
            // without a text tip. The event ID comes from the calendar's current event, so
            // GetCurrentEvent must return one when this failure arrives.
            desc += MyGirl.language.ykq.Error(13);

            MyGirl.sceneMgr.ykq.ui.calendar.tip.NotEnoughAttribute(
                MyGirl.sceneMgr.ykq.data.calendar.GetCurrentEvent().eventID);
            return;
        }
        else if (_result == -6)
        {
            desc += MyGirl.language.ykq.Error(8);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //兑换失败
    public void ExchangeFail(sbyte _result)
    {
        // Code -1 reuses the reason text of EventArrangeFail's -8 and EventRunFail's -3.
        string desc = MyGirl.language.ykq.Error(23);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(9);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(24);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(25);
        }
        else if (_result == -4)
        {
            desc += MyGirl.language.ykq.Error(26);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //合宿数据重置失败
    public void ReStartFail(int _result)
    {
        string desc = MyGirl.language.ykq.Error(27);

        // Only -1 has its own reason; any other code, positive ones included, is shown as its
        // number after the heading.
        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //绑定手机失败
    public void LinkPhoneFail(int _result)
    {
        // Codes -5 to -8 and -10 have no branch, so they fall through to the raw number.
        string desc = MyGirl.language.ykq.Error(28);
        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(29);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(30);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(31);
        }
        else if (_result == -4)
        {
            desc += MyGirl.language.ykq.Error(32);
        }
        else if (_result == -9)
        {
            desc += MyGirl.language.ykq.Error(33);
        }
        else if (_result == -11)
        {
            desc += MyGirl.language.ykq.Error(34);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //绑定微信失败
    public void LinkWeiXinFail(int _result)
    {
        string desc = MyGirl.language.ykq.Error(35);

        // Codes -2 and -11 share their reasons with LinkPhoneFail's -9 and -11.
        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(36);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(33);
        }
        else if (_result == -11)
        {
            desc += MyGirl.language.ykq.Error(34);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //商店购买失败
    public string ShopBuyFail(int _result, bool _isOpenTip = true)
    {
        // Returns the built text in every case. With _isOpenTip set to false, the caller gets the
        // message without a tip box opening. Codes -3 and -6 give the same reason, while -4 and -5
        // fall through to the raw number.
        string desc = MyGirl.language.ykq.Error(37);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(38);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(39);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -6)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -7)
        {
            desc += MyGirl.language.ykq.Error(41);
        }
        else
        {
            desc += _result.ToString();
        }

        if (_isOpenTip)
        {
            MyGirl.sceneMgr.tip.OpenTip(desc, true);
        }

        return desc;
    }

    //解锁魅魔全画面视频失败
    public void UnLockHyVideoFail(int _result)
    {
        string desc = MyGirl.language.ykq.Error(42);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //回忆之间购买失败
    public void BuyMomeryFial(int _result)
    {
        // Codes -1 and -2 share one reason, as do -3 and -6, and -5 and -8.
        string desc = MyGirl.language.ykq.Error(42);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -4)
        {
            desc += MyGirl.language.ykq.Error(52);
        }
        else if (_result == -5)
        {
            desc += MyGirl.language.ykq.Error(53);
        }
        else if (_result == -6)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -7)
        {
            desc += MyGirl.language.ykq.Error(54);
        }
        else if (_result == -8)
        {
            desc += MyGirl.language.ykq.Error(53);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //日常故事线事件进行失败
    public string DailyStroyLineEventRunFail(int _result, bool _isOpenTip = true)
    {
        // Same shape as ShopBuyFail: it returns the text and opens the tip only if asked. Codes -4
        // and -6 share a reason, and -5 falls through to the raw number.
        string desc = MyGirl.language.ykq.Error(43);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(44);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(45);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(46);
        }
        else if (_result == -4)
        {
            desc += MyGirl.language.ykq.Error(47);
        }
        else if (_result == -6)
        {
            desc += MyGirl.language.ykq.Error(47);
        }
        else if (_result == -7)
        {
            desc += MyGirl.language.ykq.Error(58);
        }
        else
        {
            desc += _result.ToString();
        }

        if (_isOpenTip)
        {
            MyGirl.sceneMgr.tip.OpenTip(desc, true);
        }

        return desc;
    }

    //日常故事线事件完成失败
    public void DailyStroyLineEventFinishFail(int _result)
    {
        // The reasons for -6 and -7 reuse the texts that DailyStroyLineEventRunFail uses for -2
        // and -3.
        string desc = MyGirl.language.ykq.Error(48);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(44);
        }
        else if (_result == -6)
        {
            desc += MyGirl.language.ykq.Error(45);
        }
        else if (_result == -7)
        {
            desc += MyGirl.language.ykq.Error(46);
        }
        else if (_result == -8)
        {
            desc += MyGirl.language.ykq.Error(49);
        }
        else
        {
            desc += _result.ToString();
        }

        // The OK callback is assigned before the tip opens, so pressing OK on this tip runs
        // DailyStroyLineEventFinishFailOkBtnClick.
        MyGirl.sceneMgr.tip.okBtnClickFun = DailyStroyLineEventFinishFailOkBtnClick;
        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    /// <summary>
    /// Finishes the story line settlement only if that panel is still active when OK is pressed;
    /// otherwise nothing happens.
    /// </summary>
    void DailyStroyLineEventFinishFailOkBtnClick()
    {
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.SettlementFinish();
        }
    }

    //购买事件快进券失败
    public void BuyDailyFastFail(int _result)
    {
        // Only -1 has a reason; anything else shows as its number.
        string desc = MyGirl.language.ykq.Error(50);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //衣橱解锁失败
    public void UnlockWardrobeFail(int _result)
    {
        // Same code-to-reason mapping as BuyMomeryFial for -1 to -7, but -8 here falls through to
        // the raw number.
        string desc = MyGirl.language.ykq.Error(51);

        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(12);
        }
        else if (_result == -3)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -4)
        {
            desc += MyGirl.language.ykq.Error(52);
        }
        else if (_result == -5)
        {
            desc += MyGirl.language.ykq.Error(53);
        }
        else if (_result == -6)
        {
            desc += MyGirl.language.ykq.Error(40);
        }
        else if (_result == -7)
        {
            desc += MyGirl.language.ykq.Error(54);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }

    //领取体力失败
    public void PowerReceiveFail(int _result)
    {
        string desc = MyGirl.language.ykq.Error(55);

        // Only -1 and -2 map to reasons; every other code is shown as its number.
        if (_result == -1)
        {
            desc += MyGirl.language.ykq.Error(56);
        }
        else if (_result == -2)
        {
            desc += MyGirl.language.ykq.Error(57);
        }
        else
        {
            desc += _result.ToString();
        }

        MyGirl.sceneMgr.tip.OpenTip(desc, true);
    }
}
