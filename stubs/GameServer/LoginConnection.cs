// Stand-in of the game's servers: the login server (LoginProtocolClient). One instance per
// connected client. Requests are read with SteamDWDLL.OutStream in the field order of the client's
// CS_ write(); replies are written with SteamDWDLL.InStream in the order of the SC_ constructors
// (src/LoginProtocolClient/LoginPackets.cs). Results follow CommandLogin /
// SceneLoginErrorTip: 0 ok; -1 unknown user / wrong password / name taken; -2 empty name or
// password; -3 empty userinfo; -4 banned; <= -20 (Settings.ForcedLoginResult) billboard notices.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using SteamDWDLL;
using LoginEnum = LoginProtocolClient.ModuleEnum;

namespace GameServer
{
    public class LoginConnection : Connection
    {
        /// <summary>The account logged in on this connection (0 = none yet).</summary>
        public int accountId;

        const short SC_SESSION_OPEN = 226;
        const short SESSION_HB = 235;
        const short SC_Login = 1028;
        const short SC_QuickLogin = 1030;
        const short SC_SDKLogin = 1032;
        const short SC_MobilePhoneLogin = 1034;
        const short SC_Register = 1036;
        const short SC_SelectGame = 1038;
        const short SC_BillBoard = 1040;

        public LoginConnection(Server server, TcpClient client) : base(server, client, "login")
        {
        }

        PlayerState State { get { return server.State; } }
        ServerSettings Settings { get { return server.Settings; } }

        protected override void Dispatch(short id, byte[] body)
        {
            OutStream req = new OutStream(body);
            switch (id)
            {
                case (short)LoginEnum.CS_SESSION_OPEN:
                    {
                        packageName = req.ReadString();
                        sessionId = NewSessionId();
                        string sid = sessionId;
                        int loadingclose = Settings.LoadingClose;
                        Send(SC_SESSION_OPEN, b => { b.WriteString(sid); b.WriteInt(loadingclose); });
                        break;
                    }
                case (short)LoginEnum.SESSION_HB:
                    {
                        long timestamp = req.ReadLong();
                        Send(SESSION_HB, b => b.WriteLong(timestamp));
                        break;
                    }
                case (short)LoginEnum.CS_Login:
                    {
                        string packagename = req.ReadString();
                        string password = req.ReadString();
                        string username = req.ReadString();
                        string deviceId = req.ReadString();
                        long version = req.ReadLong();
                        int result = PasswordLogin(username, password);
                        SendLoginResult(SC_Login, result);
                        break;
                    }
                case (short)LoginEnum.CS_QuickLogin:
                    {
                        string packagename = req.ReadString();
                        string quick = req.ReadString();
                        long version = req.ReadLong();
                        string deviceId = req.ReadString();
                        int role = req.ReadInt();
                        SendLoginResult(SC_QuickLogin, QuickLogin(quick, deviceId, role));
                        break;
                    }
                case (short)LoginEnum.CS_SDKLogin:
                    {
                        string packagename = req.ReadString();
                        string union = req.ReadString();
                        long version = req.ReadLong();
                        string deviceId = req.ReadString();
                        int role = req.ReadInt();
                        string token = req.ReadString();
                        SendLoginResult(SC_SDKLogin, SdkLogin(union, deviceId, role));
                        break;
                    }
                case (short)LoginEnum.CS_MobilePhoneLogin:
                    {
                        string deviceId = req.ReadString();
                        string password = req.ReadString();
                        string authcode = req.ReadString();
                        string packagename = req.ReadString();
                        string phone = req.ReadString();
                        int role = req.ReadInt();
                        long version = req.ReadLong();
                        SendLoginResult(SC_MobilePhoneLogin, PhoneLogin(phone, password, authcode, deviceId, role));
                        break;
                    }
                case (short)LoginEnum.CS_Register:
                    {
                        int role = req.ReadInt();
                        string password = req.ReadString();
                        string username = req.ReadString();
                        string deviceId = req.ReadString();
                        int result = Register(username, password, deviceId, role);
                        Send(SC_Register, b => b.WriteInt(result));
                        break;
                    }
                case (short)LoginEnum.CS_SelectGame:
                    SelectGame(req.ReadInt());
                    break;
                case (short)LoginEnum.CS_BillBoard:
                    SendBillBoard();
                    break;
                default:
                    server.Log("login: unhandled request " + id);
                    break;
            }
        }

        // ---- logins ----
        int PasswordLogin(string username, string password)
        {
            if (Settings.ForcedLoginResult != 0) return Settings.ForcedLoginResult;
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) return -2;
            Account a = State.Accounts.Find(x => x.kind == "password" && x.username == username);
            if (a == null || a.password != password) return -1;
            return Enter(a);
        }

        int QuickLogin(string quick, string deviceId, int role)
        {
            if (Settings.ForcedLoginResult != 0) return Settings.ForcedLoginResult;
            // Keyed by the quick account the client generated and saved (DataAccount.GetQuick), or
            // by the device id when it sends none; created on first use.
            string key = !string.IsNullOrEmpty(quick) ? quick : deviceId;
            if (string.IsNullOrEmpty(key)) return -3;
            Account a = State.Accounts.Find(x => x.kind == "quick" && x.quickId == key);
            if (a == null)
            {
                a = State.AddAccount("quick");
                a.quickId = key;
                a.deviceId = deviceId ?? "";
                a.role = role;
            }
            return Enter(a);
        }

        int SdkLogin(string union, string deviceId, int role)
        {
            if (Settings.ForcedLoginResult != 0) return Settings.ForcedLoginResult;
            if (string.IsNullOrEmpty(union)) return -3;
            Account a = State.Accounts.Find(x => x.kind == "sdk" && x.sdkId == union);
            bool isNew = a == null;
            if (isNew)
            {
                a = State.AddAccount("sdk");
                a.sdkId = union;
                a.deviceId = deviceId ?? "";
                a.role = role;
            }
            int r = Enter(a);
            // 1 = a new player (first login of this SDK account).
            return r == 0 && isNew ? 1 : r;
        }

        int PhoneLogin(string phone, string password, string authcode, string deviceId, int role)
        {
            if (Settings.ForcedLoginResult != 0) return Settings.ForcedLoginResult;
            if (string.IsNullOrEmpty(phone)) return -3;
            if (string.IsNullOrEmpty(password)) return -2;
            Account a = State.Accounts.Find(x => x.kind == "phone" && x.phone == phone);
            if (string.IsNullOrEmpty(authcode))
            {
                // Login: the phone account must exist with this password.
                if (a == null || a.password != password) return -1;
                return Enter(a);
            }
            // Registration (the code the player typed): a new phone account, or a new password
            // for an existing one.
            if (Settings.PhoneAuthCode != null && authcode != Settings.PhoneAuthCode) return -1;
            if (a == null)
            {
                a = State.AddAccount("phone");
                a.phone = phone;
                a.deviceId = deviceId ?? "";
                a.role = role;
            }
            a.password = password;
            return Enter(a);
        }

        int Register(string username, string password, string deviceId, int role)
        {
            if (Settings.ForcedLoginResult != 0) return Settings.ForcedLoginResult;
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password)) return -2;
            if (State.Accounts.Exists(x => x.kind == "password" && x.username == username)) return -1;
            Account a = State.AddAccount("password");
            a.username = username;
            a.password = password;
            a.deviceId = deviceId ?? "";
            a.role = role;
            return 0;
        }

        int Enter(Account a)
        {
            if (a.banned) return -4;
            accountId = a.id;
            server.Log("login: account " + a.id + " (" + a.kind + ") logged in");
            return 0;
        }

        /// <summary>result, then the game list only when the login succeeded (else an empty list).</summary>
        void SendLoginResult(short opcode, int result)
        {
            List<LoginDWDLL.GameInfo> games = result == 0 || result == 1 ? State.Games : new List<LoginDWDLL.GameInfo>();
            Send(opcode, b =>
            {
                b.WriteInt(result);
                b.WriteShort((short)games.Count);
                foreach (LoginDWDLL.GameInfo g in games)
                {
                    b.WriteInt(g.gameid);
                    b.WriteInt(g.type);
                    b.WriteString(g.content);
                }
            });
        }

        // ---- game selection ----
        void SelectGame(int gameid)
        {
            int result = 0;
            LoginDWDLL.GameInfo game = State.Games.Find(g => g.gameid == gameid);
            if (accountId == 0) result = -2;            // not logged in
            else if (game == null || game.type != 0) result = -1;   // unknown or locked game
            string sign = "";
            if (result == 0)
            {
                sign = Guid.NewGuid().ToString("N");
                State.Signs[sign] = new GameSign { sign = sign, accountId = accountId, gameId = gameid };
            }
            string host = result == 0 ? Settings.GameHost : "";
            int port = result == 0 ? server.GamePort : 0;
            string resourcepath = result == 0 ? server.HttpAddress : "";
            string downloadpath = result == 0 ? server.HttpAddress + "/" : "";
            string paypath = result == 0 ? server.PayAddress : "";
            int loadingclose = Settings.LoadingClose;
            Send(SC_SelectGame, b =>
            {
                b.WriteInt(result);
                b.WriteString(host);
                b.WriteInt(port);
                b.WriteString(sign);
                b.WriteInt(gameid);
                b.WriteString(resourcepath);
                b.WriteString(downloadpath);
                b.WriteString(paypath);
                b.WriteInt(loadingclose);
            });
        }

        // ---- notices ----
        void SendBillBoard()
        {
            List<TalsaTo.BillBoard> notices = State.Notices;
            string package = packageName ?? "";
            Send(SC_BillBoard, b =>
            {
                b.WriteInt(0);
                b.WriteShort((short)notices.Count);
                foreach (TalsaTo.BillBoard n in notices)
                {
                    b.WriteInt(n.id);
                    b.WriteInt(n.type);
                    b.WriteString(n.desc);
                    b.WriteString((n.content ?? "").Replace("{package}", package));
                    b.WriteLong(n.start);
                    b.WriteLong(n.end);
                }
            });
        }
    }
}
