// Stand-in of the game's servers: the game (story) server, RenveVik protocol. One instance per
// connected client. This part handles the session, login, resource list, loading, player info,
// heartbeat and close requests; every other request id goes to HandleYJ, which
// GameConnection.YJ.cs implements. Replies are written with SteamDWDLL.InStream in exactly the
// order their SC_ constructors read them (src/RenveVik/SCReplies.cs), opcodes from
// RenveVik/MessageHandler.cs. Handlers run under lock (server.State).
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using SteamDWDLL;
using GameEnum = ProtocolClient.ModuleEnum;

namespace GameServer
{
    public partial class GameConnection : Connection
    {
        /// <summary>True after a CS_Login with a sign issued by CS_SelectGame.</summary>
        public bool loggedIn;
        /// <summary>Account of the accepted sign (0 before the game login).</summary>
        public int accountId;
        /// <summary>Game id of the accepted sign.</summary>
        public int gameId;
        /// <summary>Number of CS_SESSION_HB received.</summary>
        public int heartbeats;

        // Reply opcodes (RenveVik.MessageHandler).
        public const short SC_SESSION_OPEN = 226;
        public const short SC_SESSION_CLOSE = 229;
        public const short SC_SESSION_HB = 231;
        public const short SESSION_HB = 235;
        public const short SC_LoginOut = 259;
        public const short SC_GameProcess = 261;
        public const short SC_GameResource = 262;
        public const short SC_PlayerInfo = 268;
        public const short SC_Login = 3076;

        /// <summary>Entries per SC_GameResource packet (the last packet has end = true).</summary>
        const int ResourcesPerPacket = 100;

        public GameConnection(Server server, TcpClient client) : base(server, client, "game")
        {
        }

        /// <summary>
        /// Handles the YJ story's requests (GameConnection.YJ.cs). req is positioned
        /// at the start of the body; set handled when the id was answered.
        /// </summary>
        partial void HandleYJ(short id, OutStream req, ref bool handled);

        protected override void Dispatch(short id, byte[] body)
        {
            OutStream req = new OutStream(body);
            switch (id)
            {
                case (short)GameEnum.CS_SESSION_OPEN:
                    {
                        sessionId = NewSessionId();
                        string sid = sessionId;
                        Send(SC_SESSION_OPEN, b => b.WriteString(sid));
                        break;
                    }
                case (short)GameEnum.CS_Login:
                    Login(req.ReadString());
                    break;
                case (short)GameEnum.CS_LoadingFinish:
                    {
                        // The client parsed its configs; 0 lets it enter the story.
                        int result = loggedIn ? 0 : -1;
                        Send(SC_GameProcess, b => b.WriteInt(result));
                        break;
                    }
                case (short)GameEnum.CS_PlayerInfo:
                    SendPlayerInfo();
                    break;
                case (short)GameEnum.CS_SESSION_HB:
                    {
                        heartbeats++;
                        long time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
                        Send(SC_SESSION_HB, b => b.WriteLong(time));
                        break;
                    }
                case (short)GameEnum.SESSION_HB:
                    {
                        long timestamp = req.ReadLong();
                        Send(SESSION_HB, b => b.WriteLong(timestamp));
                        break;
                    }
                case (short)GameEnum.CS_LoginOut:
                    {
                        int result = loggedIn ? 0 : -1;
                        loggedIn = false;
                        Send(SC_LoginOut, b => b.WriteInt(result));
                        break;
                    }
                case (short)GameEnum.CS_SESSION_CLOSE:
                    // Closed on the client's request: type 0 (the login scene shows no tip).
                    loggedIn = false;
                    SendSessionClose(0);
                    break;
                default:
                    {
                        bool handled = false;
                        HandleYJ(id, req, ref handled);
                        if (!handled) server.Log("game: unhandled request " + id + " (" + body.Length + " bytes)");
                        break;
                    }
            }
        }

        void Login(string sign)
        {
            GameSign issued;
            int result;
            if (!string.IsNullOrEmpty(sign) && server.State.Signs.TryGetValue(sign, out issued))
            {
                result = 0;
                loggedIn = true;
                accountId = issued.accountId;
                gameId = issued.gameId;
                TalsaTo.PlayerInfo p = server.State.Player;
                if (p.accountid != accountId)
                {
                    // The one player belongs to the account that logs in to the game.
                    p.accountid = accountId;
                    p.playerid = 100000 + accountId;
                }
                if (string.IsNullOrEmpty(p.name)) p.name = "玩家" + p.playerid;
            }
            else
            {
                result = -1;    // not a sign issued by the login server
            }
            Send(SC_Login, b => b.WriteInt(result));
            if (result == 0) SendResources();
        }

        /// <summary>SC_GameResource: end, then a short count and per entry idx, name, type, ver, gid.
        /// Split in packets of ResourcesPerPacket; only the last has end = true.</summary>
        public void SendResources()
        {
            List<TalsaTo.GameResourceInfo> all = server.State.Resources;
            int start = 0;
            do
            {
                int count = Math.Min(ResourcesPerPacket, all.Count - start);
                List<TalsaTo.GameResourceInfo> part = all.GetRange(start, count);
                start += count;
                bool end = start >= all.Count;
                Send(SC_GameResource, b =>
                {
                    b.WriteSByte((sbyte)(end ? 1 : 0));
                    b.WriteShort((short)part.Count);
                    foreach (TalsaTo.GameResourceInfo r in part)
                    {
                        b.WriteInt(r.idx);
                        b.WriteString(r.name);
                        b.WriteInt(r.type);
                        b.WriteInt(r.ver);
                        b.WriteInt(r.gid);
                    }
                });
            } while (start < all.Count);
        }

        /// <summary>SC_PlayerInfo: result, then sbyte 1 and the player in SC_PlayerInfo's field order
        /// (result -1 and sbyte 0 before the game login).</summary>
        public void SendPlayerInfo()
        {
            if (!loggedIn)
            {
                Send(SC_PlayerInfo, b => { b.WriteInt(-1); b.WriteSByte(0); });
                return;
            }
            TalsaTo.PlayerInfo p = server.State.Player;
            Send(SC_PlayerInfo, b =>
            {
                b.WriteInt(0);
                b.WriteSByte(1);
                WritePlayerInfo(b, p);
            });
        }

        /// <summary>A TalsaTo.PlayerInfo in the order SC_PlayerInfo reads it.</summary>
        public static void WritePlayerInfo(InStream b, TalsaTo.PlayerInfo p)
        {
            b.WriteInt(p.accountid);
            b.WriteInt(p.playerid);
            b.WriteString(p.name);
            b.WriteInt(p.ending);
            b.WriteInt(p.videounlock);
            b.WriteInt(p.fastunlock);
            b.WriteInt(p.fastunlockwx);
            b.WriteInt(p.guideStep);
            b.WriteInt(p.crystal);
            b.WriteInt(p.mainsceneid);
            b.WriteInt(p.videoid);
            b.WriteInt(p.firstcharge);
            b.WriteInt(p.firstvideocharge);
            b.WriteInt(p.mainid);
            b.WriteInt(p.money);
            b.WriteInt(p.favor);
            b.WriteInt(p.addfavor);
            b.WriteInt(p.power);
            b.WriteInt(p.powermax);
            b.WriteLong(p.recover);
            int[] cdk = p.cdklist ?? new int[0];
            b.WriteShort((short)cdk.Length);
            foreach (int c in cdk) b.WriteInt(c);
            b.WriteInt(p.linkwx);
            b.WriteInt(p.linkphone);
            b.WriteInt(p.favorfree);
            b.WriteInt(p.favormax);
            b.WriteInt(p.lotterynum);
            b.WriteInt(p.heart);
            b.WriteInt(p.heartMax);
            b.WriteInt(p.talent);
            b.WriteInt(p.health);
            b.WriteInt(p.healthMax);
            b.WriteInt(p.gHeart);
            b.WriteInt(p.gHeartMax);
            b.WriteInt(p.gHot);
            b.WriteInt(p.gHotMax);
            b.WriteInt(p.gCharm);
            b.WriteInt(p.week);
            b.WriteInt(p.day);
            b.WriteInt(p.storypoint);
        }
    }
}
