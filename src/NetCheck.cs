/*
 * Watches the connection each frame and turns socket failures, or a check that is never ended,
 * into one error path that closes the socket and returns the player to login. NetMgr.Init builds
 * the callback, heart and check helpers. NetMgr.Run is then called with the current time to tick
 * them, inspect NetService.SocketError and, when no known error is set, drain queued callbacks.
 * NetCheck starts a five-second window when focus returns, and NetError runs if EndCheck is not
 * called within it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

public class NetMgr : MonoBehaviour
{
	public delegate void ConnectComplete();

	public NetMgr.ConnectComplete connectComplete;

	public NetCallBack callBack;

	public NetHeart heart;

	public NetCheck check;

	private NetDef.NetPhase phase;

	/// <summary>
	/// Set by the connect methods and by an error-free Run, cleared by Close and the error
	/// branches, so each failure is handled once.
	/// </summary>
	private bool isConnect;

	public void Init()
	{
		this.callBack = new NetCallBack();
		this.callBack.Init();
		this.heart = new NetHeart();
		this.heart.Init();
		this.check = base.gameObject.AddComponent<NetCheck>();
		this.check.Init();
		this.phase = NetDef.NetPhase.NULL;
	}

	public void Run(float _time)
	{
		if (this.heart != null)
		{
			this.heart.Run(_time);
		}
		if (this.check != null)
		{
			this.check.Run(_time);
		}
		if (NetService.SocketError == "Write failure" || NetService.SocketError == "Read failure" || NetService.SocketError == "Connect failure")
		{
			// When already disconnected the error string stays set and nothing else runs, so
			// callbacks are not drained until a connect method sets isConnect again.
			if (!this.isConnect)
			{
				return;
			}
			this.isConnect = false;
			// Only these three failures clear pending callbacks; refused or unreachable
			// connections keep them.
			this.callBack.Clear();
			this.Close();
			this.check.NetError(NetService.SocketError);
			NetService.SocketError = "";
		}
		else if (NetService.SocketError == "Connection refused" || NetService.SocketError == "Network is unreachable")
		{
			if (!this.isConnect)
			{
				return;
			}
			this.isConnect = false;
			if (NetService.SocketError == "Connection refused")
			{
				Debug.Log(NetService.SocketError);
			}
			else if (NetService.SocketError == "Network is unreachable")
			{
				Debug.Log(NetService.SocketError);
			}
			this.Close();
			this.check.NetError(NetService.SocketError);
			NetService.SocketError = "";
		}
		else
		{
			// Any other value, empty included, counts as connected.
			this.isConnect = true;
			this.callBack.CheckParamQueue();
		}
	}

	public void ConnectSuccess()
	{
		// Each success moves one phase forward, NULL to LOGIN to GAME; later successes leave GAME
		// as it is but still fire connectComplete.
		if (this.phase == NetDef.NetPhase.NULL)
		{
			this.phase = NetDef.NetPhase.LOGIN;
		}
		else if (this.phase == NetDef.NetPhase.LOGIN)
		{
			this.phase = NetDef.NetPhase.GAME;
		}
		if (this.connectComplete != null)
		{
			this.connectComplete();
		}
	}

	public void Close()
	{
		this.isConnect = false;
		NetService.LoginService.CurrentService().StopSocket();
	}

	public void ConnectLogin()
	{
		this.isConnect = true;
		// Host and port must be set before CurrentService, because a LoginService reads them only
		// when it is created.
		NetService.host = MyGirl.dataMgr.net.loginIP;
		NetService.port = MyGirl.dataMgr.net.loginPort;
		NetService.ipType = AddressFamily.InterNetwork;
		NetService.LoginService.CurrentService().StartService();
		Debug.Log("host : " + NetService.host + " , port : " + NetService.port);
	}

	public void ConnectStroy()
	{
		this.isConnect = true;
		NetService.host = MyGirl.dataMgr.stroy.GetIP();
		NetService.port = MyGirl.dataMgr.stroy.GetPort();
		NetService.ipType = AddressFamily.InterNetwork;
		NetService.LoginService.CurrentService().StartService();
	}

	public void getIPType(string serverIp, string serverPorts)
	{
		Debug.Log("getIPType");
		NetService.port = int.Parse(serverPorts);
		NetService.ipType = AddressFamily.InterNetwork;
		// A result such as "addr&&ipv6" switches to IPv6 with host addr, and any other second part
		// keeps IPv4. An empty or unsplit result leaves host unchanged, yet the service still
		// starts.
		string text = CheckIPV.GetIPv6(serverIp, serverPorts);
		if (!string.IsNullOrEmpty(text))
		{
			string[] array = text.Split(new string[]{
				"&&"
			}, StringSplitOptions.None);
			if (array != null && array.Length >= 2)
			{
				string a = array[1];
				Debug.Log("IPType : " + a);
				if (a == "ipv6")
				{
					NetService.host = array[0];
					NetService.ipType = AddressFamily.InterNetworkV6;
				}
				else
				{
					NetService.host = array[0];
				}
				Debug.Log("host : " + NetService.host + " , port : " + NetService.port);
			}
		}
		NetService.LoginService.CurrentService().StartService();
	}

	public NetDef.NetPhase GetNetPhase()
	{
		return this.phase;
	}

	public void SetNetPhase(NetDef.NetPhase _phase)
	{
		this.phase = _phase;
	}
}

public class NetCheck : MonoBehaviour
{
	private bool isCheck;

	private bool isStart;

	private bool isChecking;

	private float startTime;

	private Ping ping;

	public void Init()
	{
		this.isCheck = false;
		this.isStart = false;
		this.startTime = 0f;
	}

	private void OnApplicationFocus(bool focus)
	{
		if (focus)
		{
			Debug.Log("OnApplicationFocus :: " + focus.ToString() + " == client active :: true");
			if (MyGirl.sceneMgr.yj != null)
			{
				// CheckConnect consumes isCheck; isChecking blocks a second check until EndCheck,
				// which NetError also calls.
				this.isCheck = true;
				this.CheckConnect();
			}
		}
		else
		{
			Debug.Log("OnApplicationFocus :: " + focus.ToString() + " == client leave");
		}
	}

	public void Run(float _time)
	{
		if (this.isStart && _time - this.startTime >= 5f)
		{
			this.CheckConnectError();
		}
	}

	private void CheckConnect()
	{
		if (!this.isCheck)
		{
			return;
		}
		this.isCheck = false;
		if (this.isChecking)
		{
			return;
		}
		this.isChecking = true;
		if (MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaLocalAreaNetwork || MyGirl.utilNet.GetState() == NetworkReachability.ReachableViaCarrierDataNetwork)
		{
			this.StartCheck();
			MyGirl.commandMgr.yj.SessionHB();
		}
		else if (MyGirl.utilNet.GetState() == NetworkReachability.NotReachable)
		{
			this.CheckConnectError();
		}
	}

	private void CheckConnectError()
	{
		this.NetError("与服务器连接断开");
	}

	private IEnumerator PingConnect()
	{
		this.ping = new Ping("www.baidu.com");
		int outTime = 0;
		while (!this.ping.isDone)
		{
			yield return new WaitForSeconds(1f);
			if (outTime > 10)
			{
				this.NetError("超时");
				yield break;
			}
			outTime++;
		}
		if (this.ping.isDone)
		{
			yield return this.ping.time;
		}
	}

	public void NetError(string _tip)
	{
		this.EndCheck();
		MyGirl.sceneMgr.waitMask.Clear();
		MyGirl.netMgr.heart.EndHeart();
		MyGirl.netMgr.SetNetPhase(NetDef.NetPhase.NULL);
		MyGirl.netMgr.Close();
		MyGirl.dataMgr.login.ClearLoginSessionID();
		MyGirl.dataMgr.net.SetIsConnect(false);
		// The OK handler is set before the tip opens, so pressing OK returns to the login scene.
		MyGirl.sceneMgr.tip.okBtnClickFun = new SceneTip.BtnFunction(this.BackToLogin);
		MyGirl.sceneMgr.tip.OpenTip("网络异常：" + _tip + ", 请检查您的网络并点击确定重新连接", true);
	}

	private void BackToLogin()
	{
		MyGirl.sceneMgr.waitMask.Clear();
		if (MyGirl.dataMgr.stroy.IsYKQ() && MyGirl.sceneMgr.ykq != null)
		{
			MyGirl.sceneMgr.ykq.ui.guide.EndGuide();
		}
		MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.LOGIN, 0);
	}

	public void StartCheck()
	{
		this.startTime = Time.time;
		this.isStart = true;
	}

	public void EndCheck()
	{
		this.isStart = false;
		this.isChecking = false;
	}
}
