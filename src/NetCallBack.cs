/*
 * Routes incoming network messages and queued-parameter checks to a handler chosen by the net
 * manager's current phase: LOGIN goes to the login handler, GAME goes to the yj handler, and any
 * other phase is ignored. Init must run before Clear or any dispatch, because the handlers are
 * null until then.
 */
using SteamDWDLL;

/// <summary>
/// 网络回调管理
/// </summary>
public class NetCallBack {

    //登录阶段回调
    //登录之后转场到游戏普通模式
    private NetCallbackLogin login = null;

    //游客登录之后转场到游戏普通模式
    private NetCallbackYKQ ykq = null;

    //进入游戏开始剧情
    private NetCallbackYJ yj = null;

    public void Init() {
        //登录
        login = new NetCallbackLogin();
        login.Init();
        //游客登录
        ykq = new NetCallbackYKQ();
        ykq.Init();
        //剧情
        yj = new NetCallbackYJ();
        yj.Init();
    }

    public void Clear() {
        login.Clear();
        ykq.Clear();
        yj.Clear();
    }

    public void ParseMessage(object _session,OutStream _stream) {
        if(MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.LOGIN) {
            login.parseMessage(_session,_stream);
        } else if(MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.GAME) {
            yj.parseMessage(_session,_stream);
        }
    }

    public void CheckParamQueue() {
        if(MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.LOGIN) {
            login.CheckParamQueue();
        } else if(MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.GAME) {
            yj.CheckParamQueue();
        }
    }
}
