/*
 * Answers yes/no guide conditions. Fun resolves a public method by key through reflection, clears
 * the isRight flag and invokes the method with the parsed parameters. It then returns whatever
 * value the method left in isRight. An unknown key gives false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;

public class YJUiGuideFunCheck : MonoBehaviour
{
    /// <summary>
    /// 是否能进行引导
    /// </summary>
    private bool isRight;

    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init()
    {
        isRight = false;
    }

    /// <summary>
    /// Fun the specified _key, and _par.
    /// </summary>
    /// <param name="_key">Key.</param>
    /// <param name="_par">Par.</param>
    public bool Fun(string _key, string _par)
    {
        var method = this.GetType().GetMethod(_key);
        if (method != null)
        {
            // Cleared before each call so a check that never sets the flag reports false, not a
            // result left over from an earlier check.
            isRight = false;

            var parList = MyGirl.utilString.CutString(_par, ',');

            object[] param = new object[] { parList };

            method.Invoke(this, param);

            return isRight;
        }
        return false;
    }

    /// <summary>
    /// 是否有新的剧情线内容
    /// </summary>
    /// <param name="_parList">参数列表</param>
    public void IsFinishEvent(List<string> _parList)
    {
        isRight = false;

        if (_parList != null && _parList.Count >= 1)
        {
            // int.Parse throws on a first entry that is not numeric.
            int id = int.Parse(_parList[0]);
            int currentEventID = MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID();
            int currentEventState = MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventState();

            //解锁了新剧情
            if (MyGirl.sceneMgr.yj.data.stroyLine.IsUnlock(id) && id != currentEventID)
            {
                isRight = true;
            }
            //是当前剧情,且当前事件状态为2
            else if (MyGirl.sceneMgr.yj.data.stroyLine.IsUnlock(id) && id == currentEventID && currentEventState == 2)
            {
                isRight = true;
            }
        }
    }
}
