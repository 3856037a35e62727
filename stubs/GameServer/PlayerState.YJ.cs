// Stand-in of the game's servers: the YJ story's part of the one player's in-memory state (bag,
// sign-in, mails, shop buy counts, clothes, characters, story line, WeChat/phone progress, gallery,
// chapters, activities, daily, invitation, moon card, rank favour, exchange codes). Money, diamonds
// (crystal), power, name, guide step, main scene and the other player-info fields live in
// PlayerState.Player (PlayerState.cs). Config rows (prices, rewards) are read from the
// StreamingAssets config bundles by GameConnection.YJ.cs; this part only holds what changes.
// Not the real server's data.
using System;
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>One mail (SC_MailList / SC_ReadMail head). status: 0 new, 1 read, 2 attachments taken.</summary>
    public class YJMail
    {
        public int id;
        public sbyte type;
        public int fromUserId;
        public string fromUser = "";
        public string title = "";
        public string content = "";
        public long time;
        public sbyte status;
        /// <summary>Attachments as {itemId, count}.</summary>
        public List<int[]> items = new List<int[]>();
    }

    /// <summary>One character of the company (SC_PlayerCharacterList entry). exp is cumulative.</summary>
    public class YJCharacter
    {
        public int id;
        public int exp;
        public int level = 1;
        public int unlock;
        public string skin = "";
        public string idle = "";
    }

    /// <summary>Progress of one WeChat chat or phone call (TalsaTo.StoryInfo of a person).
    /// finish: 0 running, 1 finished.</summary>
    public class YJStoryRecord
    {
        public int personid;
        public int affairid;
        public int storyid;
        public int finish;
        /// <summary>Steps (WeChat) or choices recorded so far.</summary>
        public List<int> steps = new List<int>();
        /// <summary>End of the running WeChat wait (UTC), DateTime.MinValue when none.</summary>
        public DateTime waitUntil = DateTime.MinValue;
    }

    /// <summary>Favour of one character in the favour rank (SC_CharacterFavorRankList entry).</summary>
    public class YJFavor
    {
        public int characterid;
        /// <summary>Favour given by the other players (the stand-in has one player: a fixed base).</summary>
        public int others;
        /// <summary>Best other player's name and favour.</summary>
        public string topname = "";
        public int topplayerid;
        public int topfavor;
        /// <summary>This player's favour.</summary>
        public int mine;
        /// <summary>Favour added by the last CS_CharacterFavor.</summary>
        public int added;
        public long time;
    }

    public partial class PlayerState
    {
        // ---- bag ----
        /// <summary>Item id -> count (counts of 0 are removed).</summary>
        public Dictionary<int, int> Items = new Dictionary<int, int> { { 2001, 3 }, { 2002, 2 }, { 2005, 1 }, { 2008, 1 } };

        // ---- sign-in ----
        /// <summary>Days signed so far.</summary>
        public int SignDay;
        /// <summary>Local date of the last sign (DateTime.MinValue: never).</summary>
        public DateTime LastSignDate = DateTime.MinValue;

        // ---- mails ----
        public List<YJMail> Mails = NewMails();
        public int NextMailId = 3;

        // ---- shop ----
        /// <summary>Shop id -> times bought with CS_MarketItem.</summary>
        public Dictionary<int, int> BuyCounts = new Dictionary<int, int>();

        // ---- clothes / scenes ----
        /// <summary>Unlocked clothes (yj_cloth ids).</summary>
        public List<int> Clothes = new List<int> { 1 };

        // ---- characters ----
        public List<YJCharacter> Characters = new List<YJCharacter>
        {
            new YJCharacter { id = 1, level = 1, unlock = 1 },
            new YJCharacter { id = 2, level = 1, unlock = 0 },
            new YJCharacter { id = 3, level = 1, unlock = 0 },
            new YJCharacter { id = 4, level = 1, unlock = 0 },
        };

        // ---- story line (current main id is Player.mainid) ----
        /// <summary>State of the current main scheme: 0 not started, 1 running, 2 finished.</summary>
        public int MainState;
        public List<int> UnlockedSchemes = new List<int> { 101 };
        public List<int> FinishedSchemes = new List<int>();
        /// <summary>The server's scheme table: scheme (affair) id -> {story id, scene type}.</summary>
        public Dictionary<int, int[]> Schemes = new Dictionary<int, int[]>
        {
            { 101, new[] { 1001, 1 } },
            { 102, new[] { 1002, 1 } },
            { 201, new[] { 2001, 3 } },
            { 301, new[] { 3001, 2 } },
            { 302, new[] { 3002, 2 } },
        };

        // ---- WeChat / phone ----
        public List<YJStoryRecord> Wechats = new List<YJStoryRecord>();
        public List<YJStoryRecord> Phones = new List<YJStoryRecord>();

        // ---- gallery ----
        /// <summary>Unlocked memories (yj_video ids).</summary>
        public List<int> Memories = new List<int> { 1 };

        // ---- chapters ----
        /// <summary>Instance node id -> {star, unlock}.</summary>
        public Dictionary<int, int[]> Instances = new Dictionary<int, int[]>
        {
            { 1101, new[] { 0, 1 } },
            { 1102, new[] { 0, 0 } },
        };

        // ---- activities ----
        public List<TalsaTo.PlayerBillActivity> Activities = NewActivities();

        // ---- daily ----
        /// <summary>Running daily type (0: none) and its start (UTC).</summary>
        public int DailyType;
        public DateTime DailyStart = DateTime.MinValue;

        // ---- invitation ----
        public int InvLabelVotes;
        public int InvTimeCount;
        public List<int> InvClothes = new List<int>();
        /// <summary>Label id -> votes.</summary>
        public Dictionary<int, int> InvLabels = new Dictionary<int, int>();

        // ---- moon card ----
        /// <summary>Days left (0: none bought; a charge never becomes paid, so it stays 0 unless set).</summary>
        public long MoonCardDays;
        public DateTime MoonCardClaimed = DateTime.MinValue;

        // ---- favour rank ----
        public List<YJFavor> Favors = new List<YJFavor>
        {
            new YJFavor { characterid = 1, others = 1200, topname = "星光", topplayerid = 90001, topfavor = 300 },
            new YJFavor { characterid = 2, others = 800, topname = "晚风", topplayerid = 90002, topfavor = 200 },
        };
        /// <summary>Last period's rank (fixed: it closed before this server started).</summary>
        public List<YJFavor> LastFavors = new List<YJFavor>
        {
            new YJFavor { characterid = 1, others = 1500, topname = "星光", topplayerid = 90001, topfavor = 420 },
            new YJFavor { characterid = 2, others = 900, topname = "月影", topplayerid = 90003, topfavor = 260 },
        };

        // ---- exchange codes ----
        /// <summary>Code -> reward "itemId,count;...". A code works once.</summary>
        public Dictionary<string, string> ExchangeCodes = new Dictionary<string, string>
        {
            { "YJ2024", "2001,2;2002,1" },
            { "YJNEWBIE", "2005,1" },
        };
        public List<string> UsedCodes = new List<string>();

        // ---- bound WeChat account (CS_LinkWeChat) ----
        public string LinkedWechat = "";

        /// <summary>Draws of the luck draws.</summary>
        public Random Lottery = new Random(20240601);

        static List<YJMail> NewMails()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            YJMail welcome = new YJMail { id = 1, type = 1, fromUser = "系统", title = "欢迎", content = "欢迎来到游戏，送上见面礼。", time = now };
            welcome.items.Add(new[] { 2001, 2 });
            welcome.items.Add(new[] { 2002, 1 });
            YJMail notice = new YJMail { id = 2, type = 1, fromUser = "系统", title = "公告", content = "本周活动已开启。", time = now };
            return new List<YJMail> { welcome, notice };
        }

        static List<TalsaTo.PlayerBillActivity> NewActivities()
        {
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            long start = now - 24L * 3600 * 1000;
            long end = now + 7L * 24 * 3600 * 1000;
            return new List<TalsaTo.PlayerBillActivity>
            {
                // Log in once (done by logging in): can be taken at once.
                new TalsaTo.PlayerBillActivity { id = 1, gid = 2, group = 1, type = 8, value = "1", finishvalue = "1", target = 6, reward = "2001,2", state = 1, imageurl = "", start = start, end = end, idx = 1, titleid = 1, title = "登录奖励" },
                // Spend 100 diamonds: progress follows the diamonds spent.
                new TalsaTo.PlayerBillActivity { id = 2, gid = 2, group = 1, type = 4, value = "100", finishvalue = "0", target = 2, reward = "2002,2", state = 0, imageurl = "", start = start, end = end, idx = 2, titleid = 1, title = "消耗钻石" },
            };
        }

        // ---- helpers ----
        public int ItemCount(int itemId)
        {
            int n;
            return Items.TryGetValue(itemId, out n) ? n : 0;
        }

        public void AddItem(int itemId, int count)
        {
            int n = ItemCount(itemId) + count;
            if (n > 0) Items[itemId] = n; else Items.Remove(itemId);
        }

        public YJCharacter FindCharacter(int id)
        {
            return Characters.Find(c => c.id == id);
        }

        public YJMail FindMail(int id)
        {
            return Mails.Find(m => m.id == id);
        }

        public bool SignedToday()
        {
            return LastSignDate == DateTime.Now.Date;
        }

        public bool MoonCardClaimedToday()
        {
            return MoonCardClaimed == DateTime.Now.Date;
        }
    }
}
