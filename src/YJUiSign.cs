/*
 * Drives a weekly sign-in panel. Init wires the buttons, initialises each item view, picks the
 * role portrait from story state and starts the panel hidden. Open works out which week holds the
 * player's signed-in day count, and UpdateUi fills one item per config entry for currentWeek and
 * hides the rest. The left and right buttons move currentWeek only when config returns a non-empty
 * list for the target week, so paging never lands on an empty week. Close and Clear reset
 * currentWeek to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiSign : MonoBehaviour
{
    public Sprite yjRoleSprite;
    public Sprite ykqRoleSprite;

    public Image roleIcon;

    public Button closeBtn;

    public Button leftBtn;
    public Button rightBtn;

    public Text weekText;

    public List<YJUiSignItem> itemList;

    private int currentWeek;//当前周

    /// <summary>
    /// Open groups the signed day count into weeks of this length.
    /// </summary>
    private const int WEEK_DAY = 7;//一周一个轮回

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);

        leftBtn.onClick.AddListener(LeftBtnClick);
        rightBtn.onClick.AddListener(RightBtnClick);

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; ++i)
            {
                itemList[i].Init();
            }
        }

        // If neither IsYJ nor IsYKQ holds, roleIcon keeps whatever sprite it already had;
        // SetNativeSize resizes the image to the chosen sprite's pixel size.
        if (MyGirl.dataMgr.stroy.IsYJ() == true)
        {
            roleIcon.sprite = yjRoleSprite;
            roleIcon.SetNativeSize();
        }
        else if (MyGirl.dataMgr.stroy.IsYKQ() == true)
        {
            roleIcon.sprite = ykqRoleSprite;
            roleIcon.SetNativeSize();
        }
        Close();
    }

    void CloseBtnClick()
    {
        Close();
    }

    void LeftBtnClick()
    {
        // Week 0 is the lower bound, and stepping left also needs config entries for the previous
        // week.
        if (currentWeek - 1 >= 0)
        {
            List<ConfigDefYJ.YJSign> signList = MyGirl.configMgr.yj.GetSignList(currentWeek - 1);
            if (signList != null && signList.Count > 0)
            {
                currentWeek -= 1;
                UpdateUi();
            }
        }
    }

    void RightBtnClick()
    {
        List<ConfigDefYJ.YJSign> signList = MyGirl.configMgr.yj.GetSignList(currentWeek + 1);
        if (signList != null && signList.Count > 0)
        {
            currentWeek += 1;
            UpdateUi();
        }
    }

    public void Clear()
    {
        currentWeek = 0;
    }

    public void Open()
    {
        Clear();

        currentWeek = 0;

        //获取已签到的天数及类型
        int day = MyGirl.sceneMgr.yj.data.sign.GetDay();
        int type = MyGirl.sceneMgr.yj.data.sign.GetType();

        //计算前推显示在那一周
        int weekday = WEEK_DAY;
        // Counts whole weeks below the signed day: day 15 fails 7 and 14 and passes 21, giving
        // currentWeek 2, the third week; day 7 and day 0 both stay in week 0.
        while (true)
        {
            if (day <= weekday)
            {
                break;
            }
            currentWeek += 1;
            weekday += WEEK_DAY;
        }

        //已签到第7天，未签到，则推下一周
        if (day % WEEK_DAY == 0 && day > 0 && type == 0)
        {
            List<ConfigDefYJ.YJSign> signList = MyGirl.configMgr.yj.GetSignList(currentWeek + 1);
            if (signList != null && signList.Count > 0)
            {
                currentWeek += 1;
            }
        }

        UpdateUi();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
        if (itemList != null)
        {
            // The label shows a one-based week number.
            weekText.text = "第" + (currentWeek + 1).ToString() + "周";

            List<ConfigDefYJ.YJSign> signList = MyGirl.configMgr.yj.GetSignList(currentWeek);
            if (signList != null && itemList != null)
            {
                // Items past the end of signList are hidden; if signList is null, the items are
                // left as they were.
                for (int i = 0; i < itemList.Count; ++i)
                {
                    if (i < signList.Count)
                    {
                        itemList[i].Open();
                        itemList[i].SetData(signList[i]);
                    }
                    else
                    {
                        itemList[i].Close();
                    }
                }
            }
        }
    }
}
