/*
 * Holds the shared endpoint and the last socket error, and wraps one ClientSocket in a lazily
 * created LoginService singleton. CurrentService builds it from host, port and ipType. StopSocket
 * discards it, so the next call uses the current settings. Received bytes go to AnalySisData,
 * which hands them to MyGirl.netMgr.callBack.ParseMessage.
 */
using System;
using System.Net.Sockets;
using SteamDWDLL;
using UnityEngine;

public class NetService
{
	public static string host;

	public static int port;

	public static AddressFamily ipType;

	public static string SocketError = "";

	public class LoginService : NetService, IAnalysisData
	{
		private static NetService.LoginService _loginSer;

		private ClientSocket LoginSocket;

		public LoginService()
		{
			if (this.LoginSocket == null)
			{
				this.LoginSocket = new ClientSocket(NetService.host, NetService.port, NetService.ipType);
			}
		}

		public static NetService.LoginService CurrentService()
		{
			if (NetService.LoginService._loginSer == null)
			{
				NetService.LoginService._loginSer = new NetService.LoginService();
			}
			return NetService.LoginService._loginSer;
		}

		public void StartService()
		{
			this.LoginSocket.Stop = true;
			this.LoginSocket.IANA = this;
			this.LoginSocket.ConnectToServer();
		}

		public bool GetServiceState()
		{
			return this.LoginSocket.IsConnectionSuccessful;
		}

		public void SetServiceStateFalse()
		{
			this.LoginSocket.IsConnectionSuccessful = false;
		}

		public void StopSocket()
		{
			this.LoginSocket.Stop = true;
			this.LoginSocket.DownConnect();
			// Nulling both the socket and the singleton forces the next CurrentService call to
			// build a fresh connection.
			this.LoginSocket = null;
			NetService.LoginService._loginSer = null;
		}

		public void AnalySisData(byte[] data)
		{
			try
			{
				OutStream s = new OutStream(data);
				MyGirl.netMgr.callBack.ParseMessage(null, s);
				// Leftover bytes are only logged. Exceptions during parsing are caught and logged,
				// so they never propagate out of AnalySisData.
				if (s.getRemain() > 0)
				{
					NetService.tools.DebugLog("parse data error,remains: " + s.getRemain());
				}
			}
			catch (Exception ex)
			{
				NetService.tools.DebugLog("parse login data errer: " + ex.Message);
			}
		}

		public void SendCmd(byte[] data)
		{
			this.LoginSocket.Send(data);
		}

		public void SendCmd(Message msg)
		{
			this.SendCmd(msg.ToBytes());
		}
	}

	public class tools
	{
		private const bool dbgEnabled = true;

		public static void DebugLog(string text)
		{
			Debug.Log("log:" + text);
		}
	}
}
