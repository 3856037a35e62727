/*
 * Shows one floating stat-change label. SetData picks the icon for the stat type, formats the
 * value and starts the timer. Run, given the current time, moves the label up on each call until
 * STAY_TIME has passed, then marks it done. The owning list reads that mark through IsDel and
 * destroys the label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class YJUiRoleInfoChangeTipItem : MonoBehaviour
{
    public Image icon;
    public Text valueText;

    private const float STAY_TIME = 1f;
    /// <summary>
    /// The speed is in local units per Run call, not per second, so the rise speed follows how
    /// often Run is called.
    /// </summary>
    private const float MOVE_SPEED = 3f;

    private float startStayTime;
    private bool isDel;

    public void Init()
    {
        icon.sprite = null;
        valueText.text = "";
        startStayTime = 0;
        isDel = false;
    }

    public void Run(float _time)
    {
        // The call that marks the label done does not move it.
        if (!isDel && _time - startStayTime >= STAY_TIME)
        {
            isDel = true;
        }
        else
        {
            Vector3 pos = transform.localPosition;
            pos.y = pos.y + MOVE_SPEED;
            transform.localPosition = pos;
        }
    }

    public void SetData(YJDataRoleDef.RoleType _roleType, Int32 _value)
    {
        // A type not listed here keeps the null sprite set by Init.
        if (_roleType == YJDataRoleDef.RoleType.FAVOR)
        {
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconFavor();
            icon.SetNativeSize();
        }
        else if (_roleType == YJDataRoleDef.RoleType.HEALTH)
        {
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconHealth();
            icon.SetNativeSize();
        }
        else if(_roleType == YJDataRoleDef.RoleType.HEART)
        {
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconHeart();
            icon.SetNativeSize();
        }
        else if(_roleType == YJDataRoleDef.RoleType.TALENT)
        {
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconTalent();
            icon.SetNativeSize();
        }
        else if (_roleType == YJDataRoleDef.RoleType.GCHARM)
        {
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconGCharm();
            icon.SetNativeSize();
        }
        else if (_roleType == YJDataRoleDef.RoleType.GHEART)
        {
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconGHeart();
            icon.SetNativeSize();
        }
        else if (_roleType == YJDataRoleDef.RoleType.GHOT)
        {
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIconGHot();
            icon.SetNativeSize();
        }

        // Positive values get a plus sign: 5 shows +5, -3 shows -3 and 0 shows 0.
        if(_value > 0)
        {
            valueText.text = "+" + _value.ToString();
        }
        else
        {
            valueText.text = _value.ToString();
        }

        // The timer starts here rather than in Init, so the stay time counts from when data is
        // set.
        startStayTime = Time.time;
    }

    public bool IsDel()
    {
        return isDel;
    }
}
