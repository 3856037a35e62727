/*
 * Holds one week page of sign-in day cells and slides it sideways. Init resets the motion state
 * and initialises each cell, SetData hands the config entries for this week to matching cells, and
 * UpdateUi refreshes every cell's markers. After MoveLeft or MoveRight, an owner calls Run every
 * frame until IsMoving turns false; if SetIsMoveDel(true) was set beforehand, IsDel then reports
 * that the page may be removed instead of being snapped into place. ClearDayEquipTip lets a cell
 * close the tips of its neighbours.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiSignWeek : MonoBehaviour
{
    public Image weekImg;
    public List<YKQUiSignDay> dayList;

    private int week;
    private float targetX;
    /// <summary>
    /// Distance moved per Run call; it is not scaled by the frame time passed to Run.
    /// </summary>
    private const float MOVE_SPEED = 30;
    /// <summary>
    /// Raised when a slide marked for deletion ends; the owner reads it through IsDel.
    /// </summary>
    private bool isDel;
    private bool isMoving;
    private bool isMoveDel;
    private MoveType moveType = MoveType.NULL;

    private enum MoveType
    {
        NULL,
        LEFT,
        RIGHT,
    }

    public void Init()
    {
        targetX = 0;
        isDel = false;
        isMoving = false;
        isMoveDel = false;
        moveType = MoveType.NULL;
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                dayList[i].Init();
            }
        }
    }

    public void Run(float _time)
    {
        // Example of a left move from 100 to a target of 0: calls move it to 70, 40, 10 and -20,
        // and the following call finds -20 not above 0, stops the move and snaps to 0.
        if (isMoving)
        {
            Vector3 pos = transform.localPosition;
            if (moveType == MoveType.LEFT)
            {
                if (pos.x > targetX)
                {
                    pos.x = pos.x - MOVE_SPEED;
                    transform.localPosition = pos;
                }
                else
                {
                    isMoving = false;
                    if (isMoveDel)
                    {
                        // A page leaving for deletion stays where it stopped, which can be up to
                        // one step past the target; only the flag is raised.
                        isDel = true;
                    }
                    else
                    {
                        pos.x = targetX;
                        transform.localPosition = pos;
                    }
                }
            }
            else if (moveType == MoveType.RIGHT)
            {
                if (pos.x < targetX)
                {
                    pos.x = pos.x + MOVE_SPEED;
                    transform.localPosition = pos;
                }
                else
                {
                    isMoving = false;
                    if (isMoveDel)
                    {
                        isDel = true;
                    }
                    else
                    {
                        pos.x = targetX;
                        transform.localPosition = pos;
                    }
                }
            }
        }
    }

    public void UpdateUi()
    {
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                dayList[i].UpdateUi();
            }
        }
    }

    public void SetData(int _week)
    {
        week = _week;
        // Only entries whose week equals this page are used, and num stops the filling once as
        // many assignments as there are cells have been made.
        List<ConfigDefYKQ.YKQSignin> signList = MyGirl.configMgr.ykq.GetSign(week);
        if (signList != null && dayList != null)
        {
            int num = 0;
            for (int i = 0; i < signList.Count; i++)
            {
                if (num < dayList.Count && week == signList[i].week)
                {
                    for (int j = 0; j < dayList.Count; j++)
                    {
                        // Every cell with a matching day gets the entry, so a later entry for the
                        // same day overwrites an earlier one.
                        if (dayList[j].day == signList[i].day)
                        {
                            dayList[j].SetData(week, signList[i]);
                            num++;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// With no argument every cell's tip is closed; with a cell given, that cell is skipped so it
    /// can manage its own tip.
    /// </summary>
    public void ClearDayEquipTip(YKQUiSignDay _day = null)
    {
        if (dayList != null)
        {
            if (_day == null)
            {
                for (int i = 0; i < dayList.Count; i++)
                {
                    dayList[i].ClearEquipTip();
                }
            }
            else
            {
                for (int i = 0; i < dayList.Count; i++)
                {
                    if (dayList[i] != _day)
                    {
                        dayList[i].ClearEquipTip();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Run checks the position only against targetX in the chosen direction, so a target on the
    /// wrong side ends the move on the next Run with a snap to the target.
    /// </summary>
    public void MoveLeft(float _targetX)
    {
        targetX = _targetX;
        moveType = MoveType.LEFT;
        isMoving = true;
    }
    public void MoveRight(float _targetX)
    {
        targetX = _targetX;
        moveType = MoveType.RIGHT;
        isMoving = true;
    }

    /// <summary>
    /// Must be set before the slide ends for Run to raise IsDel instead of snapping.
    /// </summary>
    public void SetIsMoveDel(bool _isMoveDel)
    {
        isMoveDel = _isMoveDel;
    }
    public float GetWidht()
    {
        return weekImg.rectTransform.rect.width;
    }

    public bool IsDel()
    {
        return isDel;
    }

    public bool IsMoving()
    {
        return isMoving;
    }
}
