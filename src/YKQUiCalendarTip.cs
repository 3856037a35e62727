/*
 * Pop-up that lists how far the player and girl fall short of an event's attribute requirements.
 * NotEnoughAttribute opens it, looks up the event's config and fills the pre-placed description
 * rows, in order, with each attribute that falls short and the missing amount. The close button
 * hides the pop-up, and the shop button opens the shop with all three flags false.
 */
using static MyGirl;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class YKQUiCalendarTip : MonoBehaviour
{
    public Button closeBtn;
    public Button shopBtn;
    public Text tipText;

    public List<YKQUiEventPageDescItem> descItemList;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        shopBtn.onClick.AddListener(ShopBtnClick);

        if (descItemList != null)
        {
            for (int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Init();
            }
        }

        // Starts hidden. Show and Hide both hide every row, so rows only appear after
        // NotEnoughAttribute fills them.
        Hide();
    }

    private void CloseBtnClick()
    {
        sound.PlayBtnSound();
        Hide();
    }

    private void ShopBtnClick()
    {
        sound.PlayBtnSound();
        // The tip is not hidden here; only the close button or Hide does that.
        sceneMgr.ykq.ui.shop.Show(false, false, false);
    }

    public void Show()
    {
        if (descItemList != null)
        {
            for (int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Hide();
            }
        }
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        if (descItemList != null)
        {
            for (int i = 0; i < descItemList.Count; i++)
            {
                descItemList[i].Hide();
            }
        }
        gameObject.SetActive(false);
    }

    public void SetData(string _tip)
    {
        tipText.text = _tip;
    }

    /// <summary>
    /// 任务条件属性不够
    /// </summary>
    public void NotEnoughAttribute(int _eventID)
    {
        // Show runs first so all rows start hidden. If the config is missing, the panel stays open
        // with every row hidden.
        Show();
        ConfigDefYKQ.YKQAffairInfo _cfg = configMgr.ykq.GetEventInfo(_eventID);
        if (_cfg != null)
        {
            // i is the index of the next free row. Attributes are checked in a fixed order: money,
            // power, charm, heart, health, talent, theart, hot, favor. Each shortfall takes the
            // next row, so a row has no fixed attribute, and once the rows run out, later
            // shortfalls are not shown.
            int i = 0;

            // A zero requirement is skipped, and a requirement the player already meets or exceeds
            // adds no row.
            if (_cfg.money > 0 && i < descItemList.Count)
            {
                if (_cfg.money - sceneMgr.ykq.data.role.myMoney > 0)
                {
                    // Each row shows the same label followed by the missing amount. For example,
                    // money 500 against myMoney 320 gives the label followed by " 180".
                    descItemList[i].Money(language.ykq.Calendar(1) + " " + (_cfg.money - sceneMgr.ykq.data.role.myMoney).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }

            if (_cfg.power > 0 && i < descItemList.Count)
            {
                if (_cfg.power - sceneMgr.ykq.data.role.myPower > 0)
                {
                    descItemList[i].Power(language.ykq.Calendar(1) + " " + (_cfg.power - sceneMgr.ykq.data.role.myPower).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }

            if (_cfg.charm > 0 && i < descItemList.Count)
            {
                if (_cfg.charm - sceneMgr.ykq.data.role.girlCharm > 0)
                {
                    descItemList[i].Charm(language.ykq.Calendar(1) + " " + (_cfg.charm - sceneMgr.ykq.data.role.girlCharm).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }

            if (_cfg.heart > 0 && i < descItemList.Count)
            {
                if (_cfg.heart - sceneMgr.ykq.data.role.myHeart > 0)
                {
                    descItemList[i].Heart(language.ykq.Calendar(1) + " " + (_cfg.heart - sceneMgr.ykq.data.role.myHeart).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }

            if (_cfg.health > 0 && i < descItemList.Count)
            {
                if (_cfg.health - sceneMgr.ykq.data.role.myHealth > 0)
                {
                    descItemList[i].Health(language.ykq.Calendar(1) + " " + (_cfg.health - sceneMgr.ykq.data.role.myHealth).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }

            if (_cfg.talent > 0 && i < descItemList.Count)
            {
                if (_cfg.talent - sceneMgr.ykq.data.role.myTalent > 0)
                {
                    descItemList[i].Talent(language.ykq.Calendar(1) + " " + (_cfg.talent - sceneMgr.ykq.data.role.myTalent).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }

            // theart is compared with girlHeart, unlike heart, which is compared with myHeart.
            if (_cfg.theart > 0 && i < descItemList.Count)
            {
                if (_cfg.theart - sceneMgr.ykq.data.role.girlHeart > 0)
                {
                    descItemList[i].GirlHeart(language.ykq.Calendar(1) + " " + (_cfg.theart - sceneMgr.ykq.data.role.girlHeart).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }

            if (_cfg.hot > 0 && i < descItemList.Count)
            {
                if (_cfg.hot - sceneMgr.ykq.data.role.girlHot > 0)
                {
                    descItemList[i].GirlHot(language.ykq.Calendar(1) + " " + (_cfg.hot - sceneMgr.ykq.data.role.girlHot).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }

            // favor is checked last, so it is the first to be left out when the rows are full.
            if (_cfg.favor > 0 && i < descItemList.Count)
            {
                if (_cfg.favor - sceneMgr.ykq.data.role.girlFavor > 0)
                {
                    descItemList[i].Favor(language.ykq.Calendar(1) + " " + (_cfg.favor - sceneMgr.ykq.data.role.girlFavor).ToString());
                    descItemList[i].Show();
                    i++;
                }
            }
        }
    }
}
