// Stand-in of the game's servers: the small in-memory state the login server, the game server and
// the order pages answer from (accounts, the game list, notices, issued signs, orders, the one
// player). Not the real servers' data. PlayerState.YJ.cs adds the YJ story's state (items, mails...)
// as another part of this class.
// Every request handler runs under lock (Server.State), so handlers may read and change it freely.
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>One account of the login server. Which fields are set depends on how it was made.</summary>
    public class Account
    {
        public int id;
        /// <summary>Password login / CS_Register.</summary>
        public string username = "";
        public string password = "";
        /// <summary>CS_QuickLogin: the quick account, or the device id when the client has none.</summary>
        public string quickId = "";
        /// <summary>CS_SDKLogin: the SDK's union id.</summary>
        public string sdkId = "";
        /// <summary>CS_MobilePhoneLogin: the phone number.</summary>
        public string phone = "";
        /// <summary>Device id of the request that made it.</summary>
        public string deviceId = "";
        /// <summary>Channel (role field of the requests).</summary>
        public int role;
        /// <summary>A banned account gets result -4 (禁止登录).</summary>
        public bool banned;
        /// <summary>How it was made: "password", "quick", "sdk", "phone".</summary>
        public string kind = "";
    }

    /// <summary>A sign issued by SC_SelectGame; the game server's CS_Login accepts only these.</summary>
    public class GameSign
    {
        public string sign;
        public int accountId;
        public int gameId;
    }

    /// <summary>An order created by a createorder.php page. Nothing ever marks one paid.</summary>
    public class ChargeOrder
    {
        public string orderId;
        /// <summary>Path folder before createorder.php ("payjq", "gppay", "freeiad", ... or "" ).</summary>
        public string channel = "";
        public string accountId = "";
        public string buyId = "";
        /// <summary>Store product id of the shop row (yj_shangcheng payid), "" if no row.</summary>
        public string payId = "";
        public string amount = "";
        public string package = "";
        public string gameId = "";
        /// <summary>Every query/form field of the request.</summary>
        public Dictionary<string, string> fields = new Dictionary<string, string>();
        public bool paid;
        /// <summary>callback.php calls that named this order (order_info / orderid).</summary>
        public int callbacks;
        public DateTime created = DateTime.UtcNow;
    }

    public partial class PlayerState
    {
        // ---- login server ----
        public List<Account> Accounts = new List<Account>();
        public int NextAccountId = 10001;

        /// <summary>The game list sent with every successful login (gameid 2 = YJ story, type 0 =
        /// unlocked). With one entry the client goes straight to the loading scene of that game;
        /// add e.g. gameid 1 type 1 (locked YKQ) to get the story-list path.</summary>
        public List<LoginDWDLL.GameInfo> Games = new List<LoginDWDLL.GameInfo>();

        /// <summary>Notices of SC_BillBoard. A content containing "{package}" gets the package name
        /// the connection sent in CS_SESSION_OPEN (the -23 notice is matched on it).</summary>
        public List<TalsaTo.BillBoard> Notices = new List<TalsaTo.BillBoard>();

        /// <summary>Signs issued by CS_SelectGame, by sign.</summary>
        public Dictionary<string, GameSign> Signs = new Dictionary<string, GameSign>();

        // ---- game server ----
        /// <summary>SC_GameResource list sent after a game login (filled by Server from the
        /// StreamingAssets folder: the config bundles type 1 and yj_storyconfig type 7).</summary>
        public List<TalsaTo.GameResourceInfo> Resources = new List<TalsaTo.GameResourceInfo>();

        /// <summary>The one player. accountid/playerid are set by the first game login.</summary>
        public TalsaTo.PlayerInfo Player = NewPlayer();

        // ---- order pages ----
        public List<ChargeOrder> Orders = new List<ChargeOrder>();
        public int NextOrderId = 1;
        /// <summary>checkbind/editbind pages of the XDNA bridge: uid -> bound game account.</summary>
        public Dictionary<string, string> Binds = new Dictionary<string, string>();

        public PlayerState()
        {
            Games.Add(new LoginDWDLL.GameInfo { gameid = 2, type = 0, content = "YJ" });

            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            long start = now - 24L * 3600 * 1000;
            long end = now + 30L * 24 * 3600 * 1000;
            Notices.Add(new TalsaTo.BillBoard { id = 1, type = -20, desc = "维护", content = "维护公告|服务器维护中，请稍后再试|{package}", start = start, end = end });
            Notices.Add(new TalsaTo.BillBoard { id = 2, type = -21, desc = "维护", content = "服务器维护中，请稍后再试", start = start, end = end });
            Notices.Add(new TalsaTo.BillBoard { id = 3, type = -22, desc = "更新", content = "更新公告|发现新版本，请前往商店更新客户端|{package}", start = start, end = end });
            Notices.Add(new TalsaTo.BillBoard { id = 4, type = -23, desc = "更新", content = "更新公告|请下载新的安装包|{package}", start = start, end = end });
        }

        static TalsaTo.PlayerInfo NewPlayer()
        {
            return new TalsaTo.PlayerInfo
            {
                name = "",
                ending = 0,
                videounlock = 0,
                fastunlock = 0,
                fastunlockwx = 0,
                guideStep = 0,
                crystal = 100,
                mainsceneid = 1,
                videoid = 1,
                firstcharge = 0,
                firstvideocharge = 0,
                mainid = 101,
                money = 1000,
                favor = 0,
                addfavor = 0,
                power = 100,
                powermax = 100,
                recover = 0,
                cdklist = new int[0],
                linkwx = 0,
                linkphone = 0,
                favorfree = 0,
                favormax = 0,
                lotterynum = 0,
                heart = 0,
                heartMax = 100,
                talent = 0,
                health = 100,
                healthMax = 100,
                gHeart = 0,
                gHeartMax = 100,
                gHot = 0,
                gHotMax = 100,
                gCharm = 0,
                week = 1,
                day = 1,
                storypoint = 0,
            };
        }

        // ---- helpers ----
        public Account FindAccount(int id)
        {
            return Accounts.Find(a => a.id == id);
        }

        public Account AddAccount(string kind)
        {
            Account a = new Account { id = NextAccountId++, kind = kind };
            Accounts.Add(a);
            return a;
        }

        public ChargeOrder FindOrder(string orderId)
        {
            return Orders.Find(o => o.orderId == orderId);
        }
    }
}
