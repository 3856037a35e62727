/*
 * Command set that CommandMgr routes RECHARGE-channel messages to by method name.
 */
using UnityEngine;

public class CommandRecharge : CommandBase {

    public override void Init()
    { }

    public void Recharge()
    {
    }
    public void RtRecharge()
    {
    }
    public void RtRechargeFinish()
    {
    }
}
