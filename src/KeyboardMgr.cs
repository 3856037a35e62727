/*
 * GetKeyDown reports an Escape press only in the frame it happens, so Run checks for it on each
 * call. It calls kc.ExitOut if kc exists and IsInit is true, and otherwise calls huawei.Logout if
 * huawei exists.
 */
using UnityEngine;

public class KeyboardMgr : MonoBehaviour
{
    public void Init()
    {

    }

    public void Run(float _time)
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (MyGirl.sdkMgr.kc != null && MyGirl.sdkMgr.kc.IsInit())
            {
                MyGirl.sdkMgr.kc.ExitOut();
            }
            else
            {
                if (MyGirl.sdkMgr.huawei != null)
                {
                    MyGirl.sdkMgr.huawei.Logout();
                }
            }
        }
    }
}
