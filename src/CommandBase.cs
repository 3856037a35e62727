/*
 * Base for command sets. Analytical invokes the public method named by the sub-command with the
 * given arguments and ignores unknown names. SendCmd serializes a message and sends its bytes
 * through the current login service.
 */
using UnityEngine;
using System.Reflection;

public class CommandBase  {
    public CommandBase()
    {
        Init();
    }

    public virtual void Init()
    { }

    public virtual void Destroy()
    { }

    public void Analytical(string _subCmd, params object[] _obj)
    {
        MethodInfo info = this.GetType().GetMethod(_subCmd);

        if (info != null)
        {
            info.Invoke(this, _obj);
        }
    }

    protected void SendCmd(SteamDWDLL.IWriteMessage _buff)
    {
        byte[] bytes = (new SteamDWDLL.Message(_buff)).ToBytes();
        NetService.LoginService.CurrentService().SendCmd(bytes);
    }
}
