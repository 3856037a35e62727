/*
 * Creates one instance of each command set and routes incoming messages to them. Analytical
 * compares the channel number with CommandDef's values and forwards the method name and arguments
 * to that set. Init must run before Analytical; an unknown channel is ignored.
 */
using UnityEngine;

public class CommandMgr : MonoBehaviour {
    // 指令集
    public CommandLogin login;
    public CommandRecharge recharge;
    public CommandYKQ ykq;
    public CommandYJ yj;

    // 初始化指令管理器
    public void Init () {
		// 创建各类指令集
        login = new CommandLogin();
        // CommandBase's constructor already calls Init, so each set's Init runs twice and must
        // tolerate repeating.
        login.Init();

        recharge = new CommandRecharge();
        recharge.Init();

        ykq = new CommandYKQ();
        ykq.Init();

        yj = new CommandYJ();
        yj.Init();
    }

    public void Run(float _time)
    {

    }

    public void Analytical(int _cmd, string _subCmd, params object[] _obj)
    {
        if (_cmd == CommandDef.LOGIN)
        {
            login.Analytical(_subCmd, _obj);
            return;
        }
        else if(_cmd == CommandDef.RECHARGE)
        {
            recharge.Analytical(_subCmd, _obj);
            return;
        }
        else if(_cmd == CommandDef.YKQ)
        {
            ykq.Analytical(_subCmd, _obj);
            return;
        }
        else if(_cmd == CommandDef.YJ)
        {
            yj.Analytical(_subCmd, _obj);
            return;
        }
    }
}
