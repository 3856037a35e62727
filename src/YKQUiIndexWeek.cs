using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//待机界面周数
/// <summary>
/// Shows the role's current week and marks the current day. Both are zero-based on the role: the
/// week is shown as week + 1, as the calendar does, and day n lights the n-th day mark.
/// </summary>
public class YKQUiIndexWeek : MonoBehaviour
{
    public Text weekText;
    public List<GameObject> dayList;    //每天的标记，第0个为第一天

    public void Init()
    {
        weekText.text = "";
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                dayList[i].SetActive(false);
            }
        }
    }

    public void Show()
    {
        UpdateUi();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
        List<string> _param = new List<string>();
        _param.Add((MyGirl.sceneMgr.ykq.data.role.week + 1).ToString());
        weekText.text = MyGirl.language.General(28, _param);

        // A day outside the marks lights none of them.
        if (dayList != null)
        {
            for (int i = 0; i < dayList.Count; i++)
            {
                dayList[i].SetActive(i == MyGirl.sceneMgr.ykq.data.role.day);
            }
        }
    }
}
