/*
 * Periodically asks for fresh player info while refreshing is on. Start records Time.time. Each
 * Run call, given the current time, checks the current story's base config; once refreshPower plus
 * 60 seconds have passed, it calls GetMyInfo and restarts the interval. Init and End turn
 * refreshing off.
 */
using UnityEngine;

public class YKQTimeController
{
    private bool isStartRefreshPower;
    private float startRefreshPower;

    public void Init()
    {
        End();
    }

    public void Run(float _time)
    {
        ConfigDefYKQ.YKQBase _base = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID());
        if (isStartRefreshPower && _base != null && _base.refreshPower > 0)
        {
            // Example: refreshPower 300 with Start at 10 s fires at 370 s or later, then again 360
            // s after that firing. A missing config or a refreshPower of 0 or less stops requests.
            if (_time - startRefreshPower >= _base.refreshPower + 60)
            {
                startRefreshPower = _time;
                MyGirl.commandMgr.ykq.GetMyInfo();
            }
        }
    }

    public void Start()
    {
        isStartRefreshPower = true;
        startRefreshPower = Time.time;
    }

    public void End()
    {
        isStartRefreshPower = false;
        startRefreshPower = 0;
    }
}
