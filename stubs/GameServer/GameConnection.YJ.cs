// Stand-in of the game's servers: the YJ story's requests of the game server (every CS_ that
// CommandYJ sends except session/login/loading/player-info/heartbeat/close, which GameConnection.cs
// answers). Each request is read in the order its CS_ class writes it (RenveVik/CSRequests.cs,
// CSPackets.cs) and answered with the SC_ reply its Rt* handler reads, written in exactly the order
// the SC_ constructor reads it (SCReplies.cs / CSPackets.cs). Replies are computed from the request,
// the player's state (PlayerState.YJ.cs, PlayerState.Player) and the config rows the client also
// reads (StreamingAssets/<ConfigPath>/<name>/<name>.json). Changes are also pushed the way the
// client expects them from a server: SC_PlayerItemChange for the bag, SC_PlayerInfo for money,
// diamonds and power, SC_PlayerSchemeAdd, SC_AddClothes, SC_AddMemory, SC_PlayerCharacterAdd,
// SC_PlayerInstanceAdd, SC_PlayerWechatStart / SC_PlayerPhoneStart, SC_BillActivityAddList,
// SC_PlayerInvitationInfo.
// Result codes are the ones the client's handlers / YJUiErrorTip know.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using SteamDWDLL;
using GameEnum = ProtocolClient.ModuleEnum;

namespace GameServer
{
    public partial class GameConnection
    {
        /// <summary>Reply opcodes of the YJ requests (RenveVik.MessageHandler).</summary>
        static class YJOp
        {
            public const short PlayerMemory = 270, AddMemory = 271;
            public const short WechatList = 273, WechatAdd = 275, WechatStartTime = 277, WechatFinishTime = 279;
            public const short WechatStart = 281, WechatFinish = 283;
            public const short PhoneList = 285, PhoneFinish = 287, PhoneStart = 288;
            public const short SignInfo = 290, Sign = 292, ApplyKey = 294;
            public const short ItemList = 296, UseItem = 298, ItemChange = 299, ChangeSceneId = 301;
            public const short MomoryUnLocked = 303, MarketItem = 305, MarketChargeList = 307;
            public const short ActivityList = 317, ActivityAddList = 318, ActivityReward = 320;
            public const short LinkWeChat = 324, WXVideoChat = 328;
            public const short UnlockClothes = 330, ClothesList = 332, AddClothes = 333;
            public const short MainVideoUnlocked = 335, GuideStep = 337;
            public const short MainSchemeList = 339, SchemeAdd = 340, ProcessScheme = 342, FinishScheme = 344;
            public const short MailList = 356, ReadMail = 358, GetMailAttachment = 360, DeleteMail = 362;
            public const short LotteryCharacter = 368, LotteryEquip = 370;
            public const short CharacterList = 372, CharacterAdd = 373, CharacterLevelUp = 375;
            public const short SynthesisItem = 377, UseExpItem = 379, ChangeSkin = 381;
            public const short InstanceList = 383, InstanceAdd = 384, FinishInstance = 386;
            public const short FavorRankList = 388, LastFavorRankList = 390, CharacterFavor = 392;
            public const short ModifyName = 394, Invitation = 396, InvitationClothUnlock = 398;
            public const short InvitationLable = 400, InvitationInfo = 402;
            public const short VipInfo = 404, VipReward = 406, ProcessDaily = 408, FinishDaily = 410;
        }

        /// <summary>Shop price types (yj_shangcheng subtype): 1 charge (RMB), 2 diamonds, 3 gold.</summary>
        const int PriceDiamond = 2, PriceGold = 3;

        partial void HandleYJ(short id, OutStream req, ref bool handled)
        {
            handled = true;
            switch ((GameEnum)id)
            {
                case GameEnum.CS_PlayerItemList: ItemList(); break;
                case GameEnum.CS_PlayerUseItem: UseItem(req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_WXVideoChat: WXVideoChat(req.ReadInt(), req.ReadInt(), req.ReadString()); break;
                case GameEnum.CS_MarketChargeList: ShopList(); break;
                case GameEnum.CS_MarketItem: ShopBuy(req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerSignInfo: SignInfo(); break;
                case GameEnum.CS_PlayerSign: Sign(); break;
                case GameEnum.CS_BillActivityList: ActivityList(); break;
                case GameEnum.CS_BillActivityReward: ActivityReward(req.ReadInt()); break;
                case GameEnum.CS_PlayerApplyKey: ApplyKey(req.ReadString()); break;
                case GameEnum.CS_PlayerWechatList: StoryLists(YJOp.WechatList, Ps.Wechats); break;
                case GameEnum.CS_PlayerWechatAdd: WechatAdd(req.ReadInt(), req.ReadInt(), req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerWechatStartTime: WechatTime(YJOp.WechatStartTime, req.ReadInt(), req.ReadInt(), req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerWechatFinishTime: WechatTime(YJOp.WechatFinishTime, req.ReadInt(), req.ReadInt(), req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerWechatFinish: StoryFinish(YJOp.WechatFinish, Ps.Wechats, req.ReadInt(), req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerPhoneList: StoryLists(YJOp.PhoneList, Ps.Phones); break;
                case GameEnum.CS_PlayerPhoneFinish: StoryFinish(YJOp.PhoneFinish, Ps.Phones, req.ReadInt(), req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerMainSchemeList: SchemeList(); break;
                case GameEnum.CS_PlayerProcessScheme: ProcessScheme(req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerFinishScheme: FinishScheme(req.ReadInt(), req.ReadInt(), req.ReadInt(), ReadInts(req)); break;
                case GameEnum.CS_MailList: MailList(); break;
                case GameEnum.CS_ReadMail: ReadMail(req.ReadInt()); break;
                case GameEnum.CS_GetMailAttachment: MailAttachment(ReadInts(req)); break;
                case GameEnum.CS_DeleteMail: DeleteMail(ReadInts(req)); break;
                case GameEnum.CS_RollLotteryCharacter: Lottery(YJOp.LotteryCharacter, req.ReadInt()); break;
                case GameEnum.CS_RollLotteryEquip: Lottery(YJOp.LotteryEquip, req.ReadInt()); break;
                case GameEnum.CS_PlayerClothesList: IntList(YJOp.ClothesList, 0, Ps.Clothes); break;
                case GameEnum.CS_UnlockClothes: UnlockClothes(req.ReadInt()); break;
                case GameEnum.CS_PlayerChangeSceneId: ChangeScene(req.ReadInt()); break;
                case GameEnum.CS_PlayerCharacterList: CharacterList(YJOp.CharacterList, Ps.Characters); break;
                case GameEnum.CS_PlayerCharacterLevelUp: CharacterLevelUp(req.ReadInt()); break;
                case GameEnum.CS_PlayerUseExpItem: UseExpItem(req.ReadInt(), req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerChangeSkin: ChangeSkin(req.ReadInt(), req.ReadString(), req.ReadString()); break;
                case GameEnum.CS_SynthesisItem: Compose(req.ReadInt()); break;
                case GameEnum.CS_PlayerInstanceList: InstanceList(YJOp.InstanceList, Ps.Instances.Keys); break;
                case GameEnum.CS_PlayerFinishInstance: { int[] chars = ReadInts(req); FinishInstance(req.ReadInt(), chars); break; }
                case GameEnum.CS_PlayerMemory: IntList(YJOp.PlayerMemory, 0, Ps.Memories); break;
                case GameEnum.CS_PlayerMainVideoUnlocked: UnlockMainVideo(); break;
                case GameEnum.CS_MomoryUnLocked: UnlockMemory(req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerGuideStep: GuideStep(req.ReadInt()); break;
                case GameEnum.CS_ModifyName: Rename(req.ReadString()); break;
                case GameEnum.CS_CharacterFavorRankList: FavorRank(YJOp.FavorRankList, Ps.Favors); break;
                case GameEnum.CS_LastCharacterFavorRankList: FavorRank(YJOp.LastFavorRankList, Ps.LastFavors); break;
                case GameEnum.CS_CharacterFavor: Favor(req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerInvitationInfo: InvitationInfo(); break;
                case GameEnum.CS_Invitation: Invitation(req.ReadInt(), req.ReadInt(), req.ReadInt(), req.ReadString()); break;
                case GameEnum.CS_InvitationClothUnlock: InvitationCloth(req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_InvitationLable: InvitationLabel(req.ReadInt(), req.ReadInt()); break;
                case GameEnum.CS_PlayerVipInfo: VipInfo(); break;
                case GameEnum.CS_PlayerVipReward: VipReward(); break;
                case GameEnum.CS_ProcessDaily: StartDaily(req.ReadInt()); break;
                case GameEnum.CS_FinishDaily: FinishDaily(req.ReadInt()); break;
                case GameEnum.CS_LinkWeChat: LinkWeChat(req.ReadString(), req.ReadString(), req.ReadString()); break;
                default: handled = false; break;
            }
        }

        PlayerState Ps { get { return server.State; } }
        TalsaTo.PlayerInfo Me { get { return server.State.Player; } }

        // ================= bag =================

        /// <summary>SC_PlayerItemList: the whole bag.</summary>
        void ItemList()
        {
            List<int[]> all = new List<int[]>();
            foreach (KeyValuePair<int, int> kv in Ps.Items) all.Add(new[] { kv.Key, kv.Value });
            Send(YJOp.ItemList, b => { b.WriteInt(0); WriteItems(b, all); });
        }

        /// <summary>Uses owned items: effect 1 (exp book) gives value x count exp to the heroine,
        /// others give value x count power; items used by another command (useType != 0: rename
        /// card) cannot be used here. -1 not enough / unknown item, -2 not usable, -3 bad count.</summary>
        void UseItem(int itemId, int count)
        {
            JsonElement item;
            int result = 0;
            if (count <= 0) result = -3;
            else if (!TryRow("yj_item", "id", itemId, out item) || Ps.ItemCount(itemId) < count) result = -1;
            else if (I(item, "useType") != 0) result = -2;
            else
            {
                Take(itemId, count);
                int value = I(item, "value") * count;
                if (I(item, "effect") == 1)
                {
                    YJCharacter heroine = Ps.FindCharacter(I(Basic(), "heroineID"));
                    if (heroine != null)
                    {
                        heroine.exp += value;
                        CharacterList(YJOp.CharacterAdd, new List<YJCharacter> { heroine });
                    }
                }
                else if (value > 0)
                {
                    Me.power += value;
                    SendPlayerInfo();
                }
            }
            Send(YJOp.UseItem, b => { b.WriteInt(result); b.WriteInt(itemId); b.WriteInt(count); });
        }

        /// <summary>Spends items on a WeChat video chat: -1 not enough items, -2 no WeChat id, -3 bad count.</summary>
        void WXVideoChat(int itemId, int count, string wechatId)
        {
            int result = 0;
            if (count <= 0) result = -3;
            else if (string.IsNullOrEmpty(wechatId)) result = -2;
            else if (!Take(itemId, count)) result = -1;
            Send(YJOp.WXVideoChat, b => { b.WriteInt(result); b.WriteInt(itemId); b.WriteInt(count); });
        }

        // ================= shop =================

        /// <summary>SC_MarketChargeList: own buy counts, the limited rows' counts (one player: the
        /// same), and the paid charges (orders are never paid, so none).</summary>
        void ShopList()
        {
            List<int[]> own = new List<int[]>();
            List<int[]> limited = new List<int[]>();
            foreach (KeyValuePair<int, int> kv in Ps.BuyCounts)
            {
                own.Add(new[] { kv.Key, kv.Value });
                JsonElement row;
                if (TryRow("yj_shangcheng", "id", kv.Key, out row) && I(row, "buycount") > 0) limited.Add(new[] { kv.Key, kv.Value });
            }
            List<int> paid = new List<int>();
            foreach (ChargeOrder o in Ps.Orders)
            {
                int buyId;
                if (o.paid && int.TryParse(o.buyId, out buyId) && !paid.Contains(buyId)) paid.Add(buyId);
            }
            Send(YJOp.MarketChargeList, b =>
            {
                b.WriteInt(0);
                WritePairs(b, own);
                WritePairs(b, limited);
                b.WriteShort((short)paid.Count);
                foreach (int p in paid) b.WriteInt(p);
            });
        }

        /// <summary>Buys count of a diamond (subtype 2) or gold (subtype 3) row of yj_shangcheng at the
        /// client's price rule (price + addprice per earlier buy, up to addmaxnum), adds shopitems
        /// and the row's diamond/gold x count. -2 unknown row or a charge row, -1 nothing to get or
        /// bad count, -8 over buycount, -3 diamonds short, -7 gold short.</summary>
        void ShopBuy(int shopId, int count)
        {
            JsonElement row;
            int result = 0;
            if (!TryRow("yj_shangcheng", "id", shopId, out row)) result = -2;
            else
            {
                int type = I(row, "subtype");
                int bought;
                Ps.BuyCounts.TryGetValue(shopId, out bought);
                List<int[]> items = ParseItems(S(row, "shopitems"));
                int limit = I(row, "buycount");
                if (type != PriceDiamond && type != PriceGold) result = -2;
                else if (count <= 0 || (items.Count == 0 && I(row, "diamond") == 0 && I(row, "gold") == 0)) result = -1;
                else if (limit > 0 && bought + count > limit) result = -8;
                else if (!Pay(type, BuyPrice(row, bought, count))) result = type == PriceDiamond ? -3 : -7;
                else
                {
                    Ps.BuyCounts[shopId] = bought + count;
                    foreach (int[] it in items) it[1] *= count;
                    Give(items);
                    Me.crystal += I(row, "diamond") * count;
                    Me.money += I(row, "gold") * count;
                    SendPlayerInfo();
                }
            }
            Send(YJOp.MarketItem, b => { b.WriteInt(result); b.WriteInt(shopId); });
            if (result == 0) ShopList();
        }

        /// <summary>YJDataShop.GetBuyPrice: each unit costs price + addprice x (units bought before,
        /// at most addmaxnum).</summary>
        static int BuyPrice(JsonElement row, int bought, int count)
        {
            int price = I(row, "price"), add = I(row, "addprice"), max = I(row, "addmaxnum");
            int total = 0;
            for (int i = 0; i < count; i++) total += price + (add > 0 ? add * Math.Min(bought + i, max) : 0);
            return total;
        }

        // ================= sign-in =================

        /// <summary>SC_PlayerSignInfo: type 1 = signed today, 0 = can sign; day = days signed.</summary>
        void SignInfo()
        {
            int type = Ps.SignedToday() ? 1 : 0;
            int day = Ps.SignDay;
            Send(YJOp.SignInfo, b => { b.WriteInt(0); b.WriteInt(type); b.WriteInt(day); });
        }

        /// <summary>Signs once a day: the day count goes up and that day's yj_signin row (in
        /// week/day order, round) gives its item x num. -1 already signed today.</summary>
        void Sign()
        {
            int result = 0;
            if (Ps.SignedToday()) result = -1;
            else
            {
                Ps.SignDay++;
                Ps.LastSignDate = DateTime.Now.Date;
                List<JsonElement> rows = new List<JsonElement>(Cf("yj_signin"));
                rows.Sort((x, y) => (I(x, "week") * 100 + I(x, "day")).CompareTo(I(y, "week") * 100 + I(y, "day")));
                if (rows.Count > 0)
                {
                    JsonElement r = rows[(Ps.SignDay - 1) % rows.Count];
                    Give(new List<int[]> { new[] { I(r, "item"), I(r, "num") } });
                }
            }
            Send(YJOp.Sign, b => b.WriteInt(result));
            if (result == 0) SignInfo();
        }

        // ================= activities / exchange =================

        void ActivityList()
        {
            List<TalsaTo.PlayerBillActivity> list = Ps.Activities;
            Send(YJOp.ActivityList, b =>
            {
                b.WriteInt(0);
                b.WriteShort((short)list.Count);
                foreach (TalsaTo.PlayerBillActivity a in list) WriteActivity(b, a);
            });
        }

        /// <summary>Takes a finished activity's reward (state 1 -> 2, reward items added).
        /// -1 unknown task, -2 not finished or already taken.</summary>
        void ActivityReward(int taskId)
        {
            TalsaTo.PlayerBillActivity a = Ps.Activities.Find(x => x.id == taskId);
            int result = a == null ? -1 : a.state != 1 ? -2 : 0;
            if (result == 0)
            {
                a.state = 2;
                Give(ParseItems(a.reward));
            }
            Send(YJOp.ActivityReward, b => b.WriteInt(result));
            if (result == 0) PushActivities(new List<TalsaTo.PlayerBillActivity> { a });
        }

        /// <summary>Adds amount to the running activities of a type (4 diamonds spent, 5 gold spent);
        /// reaching the target makes them takeable (state 1). Pushes the changed ones.</summary>
        void ActivityProgress(int type, int amount)
        {
            List<TalsaTo.PlayerBillActivity> changed = new List<TalsaTo.PlayerBillActivity>();
            foreach (TalsaTo.PlayerBillActivity a in Ps.Activities)
            {
                int done, target;
                if (a.type != type || a.state != 0 || !int.TryParse(a.finishvalue, out done) || !int.TryParse(a.value, out target)) continue;
                done = Math.Min(done + amount, target);
                a.finishvalue = done.ToString();
                if (done >= target) a.state = 1;
                changed.Add(a);
            }
            if (changed.Count > 0) PushActivities(changed);
        }

        void PushActivities(List<TalsaTo.PlayerBillActivity> list)
        {
            Send(YJOp.ActivityAddList, b =>
            {
                b.WriteInt(0);
                b.WriteShort((short)list.Count);
                foreach (TalsaTo.PlayerBillActivity a in list) WriteActivity(b, a);
            });
        }

        /// <summary>A gift code works once: its items are added and listed. -1 unknown code, -2 used.</summary>
        void ApplyKey(string key)
        {
            string reward;
            key = (key ?? "").Trim();
            sbyte result = 0;
            List<int[]> items = new List<int[]>();
            if (!Ps.ExchangeCodes.TryGetValue(key, out reward)) result = -1;
            else if (Ps.UsedCodes.Contains(key)) result = -2;
            else
            {
                Ps.UsedCodes.Add(key);
                items = ParseItems(reward);
                Give(items);
            }
            Send(YJOp.ApplyKey, b => { b.WriteSByte(result); WriteItems(b, items); });
        }

        // ================= WeChat / phone =================

        /// <summary>SC_PlayerWechatList / SC_PlayerPhoneList: per person, the remaining wait and the records.</summary>
        void StoryLists(short opcode, List<YJStoryRecord> records)
        {
            List<int> persons = new List<int>();
            foreach (YJStoryRecord r in records) if (!persons.Contains(r.personid)) persons.Add(r.personid);
            Send(opcode, b =>
            {
                b.WriteInt(0);
                b.WriteShort((short)persons.Count);
                foreach (int p in persons)
                {
                    List<YJStoryRecord> own = records.FindAll(r => r.personid == p);
                    long wait = 0;
                    foreach (YJStoryRecord r in own) wait = Math.Max(wait, Remaining(r));
                    b.WriteInt(p);
                    b.WriteLong(wait);
                    WriteStoryInfos(b, own);
                }
            });
        }

        static YJStoryRecord FindRecord(List<YJStoryRecord> list, int person, int affair, int story)
        {
            return list.Find(r => r.personid == person && r.affairid == affair && r.storyid == story);
        }

        /// <summary>Records a chat step of a started WeChat story (0 = only the start). -1 not started.</summary>
        void WechatAdd(int person, int affair, int story, int step)
        {
            YJStoryRecord rec = FindRecord(Ps.Wechats, person, affair, story);
            int result = rec == null ? -1 : 0;
            if (rec != null && step != 0) rec.steps.Add(step);
            List<YJStoryRecord> own = Ps.Wechats.FindAll(r => r.personid == person);
            Send(YJOp.WechatAdd, b =>
            {
                b.WriteInt(result); b.WriteInt(person); b.WriteInt(affair); b.WriteInt(story); b.WriteInt(step);
                WriteStoryInfos(b, own);
            });
        }

        /// <summary>Start: the step's wait (its story line's wechatwait, seconds) begins and is returned.
        /// End: the seconds still to wait (0 once over). -1 not started.</summary>
        void WechatTime(short opcode, int person, int affair, int story, int step)
        {
            YJStoryRecord rec = FindRecord(Ps.Wechats, person, affair, story);
            int result = rec == null ? -1 : 0;
            int remain = 0;
            if (rec != null && opcode == YJOp.WechatStartTime)
            {
                remain = StepWait(story, step);
                rec.waitUntil = DateTime.UtcNow.AddSeconds(remain);
            }
            else if (rec != null)
            {
                remain = (int)Remaining(rec);
                if (remain == 0) rec.waitUntil = DateTime.MinValue;
            }
            Send(opcode, b => { b.WriteInt(result); b.WriteInt(person); b.WriteInt(affair); b.WriteInt(story); b.WriteInt(remain); });
        }

        /// <summary>Marks a started WeChat chat / phone call finished. -1 not started.</summary>
        void StoryFinish(short opcode, List<YJStoryRecord> list, int person, int affair, int story)
        {
            YJStoryRecord rec = FindRecord(list, person, affair, story);
            int result = rec == null ? -1 : 0;
            if (rec != null) rec.finish = 1;
            int finish = rec != null ? rec.finish : 0;
            Send(opcode, b => { b.WriteInt(result); b.WriteInt(person); b.WriteInt(affair); b.WriteInt(story); b.WriteInt(finish); });
        }

        static long Remaining(YJStoryRecord r)
        {
            double s = (r.waitUntil - DateTime.UtcNow).TotalSeconds;
            return s > 0 ? (long)Math.Ceiling(s) : 0;
        }

        /// <summary>wechatwait of a story line (StreamingAssets/<ResPath>/yj_storyconfig/<story>.json).</summary>
        int StepWait(int story, int step)
        {
            string file = Path.Combine(server.StreamingAssetsPath, server.Settings.ResPath, "yj_storyconfig", story + ".json");
            foreach (JsonElement r in Rows(file)) if (I(r, "id") == step) return I(r, "wechatwait");
            return 0;
        }

        /// <summary>Starts the WeChat chats and phone calls (yj_character weixin/phone "level,affair")
        /// that an unlocked character's level has reached and that are not started yet, once the
        /// first main scheme is finished: records them and pushes SC_PlayerWechatStart /
        /// SC_PlayerPhoneStart; a call's video becomes the player's (CallVideo).</summary>
        void StartAffairs()
        {
            if (Ps.FinishedSchemes.Count == 0) return;
            foreach (YJCharacter c in Ps.Characters)
            {
                JsonElement row;
                if (c.unlock != 1 || !TryRow("yj_character", "id", c.id, out row)) continue;
                StartAffairs(c, S(row, "weixin"), Ps.Wechats, YJOp.WechatStart);
                StartAffairs(c, S(row, "phone"), Ps.Phones, YJOp.PhoneStart);
            }
        }

        void StartAffairs(YJCharacter c, string list, List<YJStoryRecord> records, short opcode)
        {
            foreach (int[] e in ParseItems(list))
            {
                int[] scheme;
                int affair = e[1];
                if (e[0] > c.level || !Ps.Schemes.TryGetValue(affair, out scheme) || records.Exists(r => r.affairid == affair)) continue;
                YJStoryRecord rec = new YJStoryRecord { personid = c.id, affairid = affair, storyid = scheme[0] };
                records.Add(rec);
                Send(opcode, b =>
                {
                    b.WriteInt(0); b.WriteInt(rec.personid); b.WriteInt(rec.affairid); b.WriteInt(rec.storyid);
                    if (opcode == YJOp.PhoneStart) b.WriteInt(rec.finish);
                });
                if (opcode == YJOp.PhoneStart) CallVideo(rec.storyid);
            }
        }

        /// <summary>The video of a call (the first line's video of its story, which the phone page
        /// plays) is added to the memories (SC_AddMemory), so the gallery's phone tab plays it.</summary>
        void CallVideo(int story)
        {
            string file = Path.Combine(server.StreamingAssetsPath, server.Settings.ResPath, "yj_storyconfig", story + ".json");
            List<JsonElement> lines = Rows(file);
            string name = lines.Count > 0 ? S(lines[0], "video") : "";
            foreach (JsonElement v in Cf("yj_video"))
            {
                int id = I(v, "id");
                if (name.Length == 0 || S(v, "name") != name || Ps.Memories.Contains(id)) continue;
                Ps.Memories.Add(id);
                IntList(YJOp.AddMemory, 0, new List<int> { id });
            }
        }

        // ================= story line =================

        void SchemeList()
        {
            int main = Me.mainid, state = Ps.MainState;
            List<int> unlocked = Ps.UnlockedSchemes;
            Send(YJOp.MainSchemeList, b =>
            {
                b.WriteInt(0); b.WriteInt(main); b.WriteInt(state);
                b.WriteShort((short)unlocked.Count);
                foreach (int u in unlocked) b.WriteInt(u);
            });
        }

        /// <summary>Starts a scheme: returns its story id and scene type (1 normal, 2 phone, 3 WeChat;
        /// a WeChat scheme also pushes SC_PlayerWechatStart). A main-line scheme must be unlocked
        /// and not finished and becomes running; a WeChat/phone one must have been started.
        /// -5 unknown / locked, -2 already done.</summary>
        void ProcessScheme(int schemeId, int type)
        {
            int[] scheme;
            int result = 0;
            bool main = IsMainScheme(schemeId);
            YJStoryRecord rec = null;
            if (!Ps.Schemes.TryGetValue(schemeId, out scheme)) result = -5;
            else if (main && Ps.FinishedSchemes.Contains(schemeId)) result = -2;
            else if (main && !Ps.UnlockedSchemes.Contains(schemeId)) result = -5;
            else if (!main)
            {
                rec = (scheme[1] == 3 ? Ps.Wechats : Ps.Phones).Find(r => r.affairid == schemeId);
                if (rec == null) result = -5;
            }
            if (result == 0 && main && schemeId == Me.mainid) Ps.MainState = 1;
            int story = result == 0 ? scheme[0] : 0, scene = result == 0 ? scheme[1] : 0;
            Send(YJOp.ProcessScheme, b => { b.WriteInt(result); b.WriteInt(schemeId); b.WriteInt(story); b.WriteInt(scene); });
            if (rec != null && scene == 3)
                Send(YJOp.WechatStart, b => { b.WriteInt(0); b.WriteInt(rec.personid); b.WriteInt(rec.affairid); b.WriteInt(rec.storyid); });
        }

        /// <summary>Finishes a scheme (the client sends the story id here, so both are accepted). A
        /// main-line scheme gives its yj_lianai reward to the player, unlocks the next one
        /// (SC_PlayerSchemeAdd) and its reply carries that next scheme's story id; a phone scheme
        /// marks its call finished. Afterwards due WeChat/phone affairs start. -5 unknown /
        /// locked, -2 already finished.</summary>
        void FinishScheme(int id, int guideId, int guideStep, int[] choices)
        {
            int schemeId = Ps.Schemes.ContainsKey(id) ? id : 0;
            foreach (KeyValuePair<int, int[]> kv in Ps.Schemes) if (schemeId == 0 && kv.Value[0] == id) schemeId = kv.Key;
            bool main = IsMainScheme(schemeId);
            JsonElement row;
            int result = 0, nextStory = 0;
            TalsaTo.Reward reward = null;
            if (schemeId == 0) result = -5;
            else if (main && Ps.FinishedSchemes.Contains(schemeId)) result = -2;
            else if (main && !Ps.UnlockedSchemes.Contains(schemeId)) result = -5;
            if (result == 0 && guideId > 0) Me.guideStep = guideId;
            if (result == 0 && main && TryRow("yj_lianai", "ID", schemeId, out row))
            {
                Ps.FinishedSchemes.Add(schemeId);
                reward = new TalsaTo.Reward
                {
                    favor = I(row, "favor"), heart = I(row, "heart"), talent = I(row, "talent"), health = I(row, "health"),
                    gHeart = I(row, "gHeart"), gHot = I(row, "gHot"), gCharm = I(row, "gCharm"), itemlist = ""
                };
                Me.favor += reward.favor; Me.heart += reward.heart; Me.talent += reward.talent;
                Me.health += reward.health; Me.gHeart += reward.gHeart; Me.gHot += reward.gHot; Me.gCharm += reward.gCharm;
                int next;
                int[] nextScheme;
                if (int.TryParse(S(row, "nextID"), out next) && Ps.Schemes.TryGetValue(next, out nextScheme))
                {
                    if (!Ps.UnlockedSchemes.Contains(next)) Ps.UnlockedSchemes.Add(next);
                    Me.mainid = next;
                    Ps.MainState = 0;
                    nextStory = nextScheme[0];
                }
                else Ps.MainState = 2;
            }
            else if (result == 0)
            {
                YJStoryRecord call = Ps.Phones.Find(r => r.affairid == schemeId);
                if (call != null) call.finish = 1;
            }
            Send(YJOp.FinishScheme, b =>
            {
                b.WriteInt(result);
                b.WriteSByte((sbyte)(reward != null ? 1 : 0));
                if (reward != null) WriteReward(b, reward);
                b.WriteShort(0);
                b.WriteInt(schemeId);
                b.WriteInt(nextStory);
            });
            if (reward == null) return;
            int mainId = Me.mainid, mainState = Ps.MainState;
            Send(YJOp.SchemeAdd, b => { b.WriteInt(0); b.WriteInt(mainId); b.WriteInt(mainState); });
            StartAffairs();
            SendPlayerInfo();
        }

        bool IsMainScheme(int schemeId)
        {
            JsonElement row;
            return TryRow("yj_lianai", "ID", schemeId, out row);
        }

        // ================= mails =================

        void MailList()
        {
            List<YJMail> mails = Ps.Mails;
            short fresh = (short)mails.FindAll(m => m.status == 0).Count;
            Send(YJOp.MailList, b =>
            {
                b.WriteInt(0);
                b.WriteShort((short)mails.Count);
                foreach (YJMail m in mails) WriteMailHead(b, m);
                b.WriteShort(fresh);
            });
        }

        /// <summary>Reads a mail: a new one becomes read (1). -1 unknown mail (no head).</summary>
        void ReadMail(int mailId)
        {
            YJMail m = Ps.FindMail(mailId);
            if (m != null && m.status == 0) m.status = 1;
            Send(YJOp.ReadMail, b =>
            {
                b.WriteInt(m != null ? 0 : -1);
                b.WriteString(m != null ? m.content : "");
                b.WriteSByte((sbyte)(m != null ? 1 : 0));
                if (m != null) WriteMailHead(b, m);
            });
        }

        /// <summary>Takes the attachments of the listed mails that still have some (status -> 2,
        /// items added); the reply lists those mails. -1 none of them had any.</summary>
        void MailAttachment(int[] ids)
        {
            List<int> taken = new List<int>();
            List<int[]> items = new List<int[]>();
            foreach (int id in ids)
            {
                YJMail m = Ps.FindMail(id);
                if (m == null || m.status == 2 || m.items.Count == 0) continue;
                m.status = 2;
                taken.Add(id);
                foreach (int[] it in m.items) items.Add(new[] { it[0], it[1] });
            }
            Give(items);
            IntList(YJOp.GetMailAttachment, taken.Count > 0 ? 0 : -1, taken);
        }

        /// <summary>Deletes the listed mails; the reply lists those deleted. -1 none existed.</summary>
        void DeleteMail(int[] ids)
        {
            List<int> deleted = new List<int>();
            foreach (int id in ids) if (Ps.Mails.RemoveAll(m => m.id == id) > 0) deleted.Add(id);
            IntList(YJOp.DeleteMail, deleted.Count > 0 ? 0 : -1, deleted);
        }

        // ================= luck draw =================

        /// <summary>1 or 10 draws for yj_basic luckdraw{Girl,Equip}{One,Ten} diamonds. Character draws
        /// give character pieces (yj_item type 5) or 100 gold, equipment draws give items of type 1/2;
        /// all go to the bag / money. -1 bad count, -2 diamonds short.</summary>
        void Lottery(short opcode, int count)
        {
            bool girl = opcode == YJOp.LotteryCharacter;
            JsonElement basic = Basic();
            int cost = count == 1 ? I(basic, girl ? "luckdrawGirlOne" : "luckdrawEquipOne") : I(basic, girl ? "luckdrawGirlTen" : "luckdrawEquipTen");
            List<int> pool = new List<int>();
            foreach (JsonElement it in Cf("yj_item"))
            {
                int t = I(it, "type");
                if (girl ? t == 5 : (t == 1 || t == 2)) pool.Add(I(it, "id"));
            }
            int result = 0;
            if ((count != 1 && count != 10) || pool.Count == 0) result = -1;
            else if (!Pay(PriceDiamond, cost)) result = -2;
            List<TalsaTo.RewardItem> draws = new List<TalsaTo.RewardItem>();
            List<int[]> items = new List<int[]>();
            for (int i = 0; result == 0 && i < count; i++)
            {
                TalsaTo.RewardItem d = new TalsaTo.RewardItem();
                if (girl && Ps.Lottery.Next(10) < 4) d.gold = 100;
                else
                {
                    d.itemid = pool[Ps.Lottery.Next(pool.Count)];
                    d.itemcount = girl ? 1 + Ps.Lottery.Next(2) : 1;
                    items.Add(new[] { d.itemid, d.itemcount });
                }
                Me.money += d.gold;
                draws.Add(d);
            }
            if (result == 0)
            {
                Give(items);
                SendPlayerInfo();
            }
            Send(opcode, b =>
            {
                b.WriteInt(result);
                b.WriteInt(count);
                b.WriteShort((short)draws.Count);
                foreach (TalsaTo.RewardItem d in draws)
                {
                    b.WriteInt(d.itemid); b.WriteInt(d.itemcount); b.WriteInt(d.gold); b.WriteInt(d.breakid); b.WriteInt(d.breakcount);
                }
            });
        }

        // ================= clothes / main scene =================

        /// <summary>Unlocks a yj_cloth row, paying as the wardrobe shows it: its item (itemid x itemnum)
        /// when owned, else price diamonds, else money gold (SC_AddClothes pushed). -2 unknown,
        /// -1 already owned, -4 items short, -3 diamonds short, -5 gold short.</summary>
        void UnlockClothes(int clothId)
        {
            JsonElement row;
            int result = 0;
            if (!TryRow("yj_cloth", "id", clothId, out row)) result = -2;
            else if (Ps.Clothes.Contains(clothId)) result = -1;
            else
            {
                int item = I(row, "itemid"), num = I(row, "itemnum"), price = I(row, "price"), gold = I(row, "money");
                if (item != 0 && num > 0 && Ps.ItemCount(item) >= num) Take(item, num);
                else if (price > 0) result = Pay(PriceDiamond, price) ? 0 : -3;
                else if (gold > 0) result = Pay(PriceGold, gold) ? 0 : -5;
                else if (item != 0 && num > 0) result = -4;
                if (result == 0 && (price > 0 || gold > 0)) SendPlayerInfo();
            }
            if (result == 0) Ps.Clothes.Add(clothId);
            Send(YJOp.UnlockClothes, b => b.WriteInt(result));
            if (result == 0) IntList(YJOp.AddClothes, 0, new List<int> { clothId });
        }

        /// <summary>Sets the main screen's scene (an owned cloth); the player info follows. -1 not owned.</summary>
        void ChangeScene(int sceneId)
        {
            int result = Ps.Clothes.Contains(sceneId) ? 0 : -1;
            if (result == 0) Me.mainsceneid = sceneId;
            Send(YJOp.ChangeSceneId, b => { b.WriteInt(result); b.WriteInt(sceneId); });
            if (result == 0) SendPlayerInfo();
        }

        // ================= characters =================

        /// <summary>SC_PlayerCharacterList / SC_PlayerCharacterAdd (same layout).</summary>
        void CharacterList(short opcode, List<YJCharacter> list)
        {
            Send(opcode, b =>
            {
                b.WriteInt(0);
                b.WriteShort((short)list.Count);
                foreach (YJCharacter c in list) WriteCharacter(b, c);
            });
        }

        /// <summary>Levels up a character when its (cumulative) exp reaches the level's total:
        /// the heroine by yj_mainlevel (totalExp, the exp at the level's end; mainGold), others by
        /// yj_level (allExperience + experience, gold); costs that gold. -3 unknown/locked, -4 max
        /// level, -1 exp short, -2 gold short. The heroine's new level grants the yj_cloth outfits
        /// of that unlocklevel (SC_AddClothes); new WeChat/phone affairs of the level start.</summary>
        void CharacterLevelUp(int persionId)
        {
            YJCharacter c = Ps.FindCharacter(persionId);
            bool heroine = persionId == I(Basic(), "heroineID");
            JsonElement lv, next;
            int result = 0;
            if (c == null || c.unlock != 1) result = -3;
            else if (!TryRow(heroine ? "yj_mainlevel" : "yj_level", "lv", c.level, out lv)
                || !TryRow(heroine ? "yj_mainlevel" : "yj_level", "lv", c.level + 1, out next)) result = -4;
            else if (c.exp < (heroine ? I(lv, "totalExp") : I(lv, "allExperience") + I(lv, "experience"))) result = -1;
            else if (!Pay(PriceGold, I(lv, heroine ? "mainGold" : "gold"))) result = -2;
            else c.level++;
            int exp = c != null ? c.exp : 0, level = c != null ? c.level : 0;
            Send(YJOp.CharacterLevelUp, b => { b.WriteInt(result); b.WriteInt(persionId); b.WriteInt(exp); b.WriteInt(level); });
            if (result != 0) return;
            SendPlayerInfo();
            if (heroine) LevelClothes(level);
            StartAffairs();
        }

        /// <summary>Grants the yj_cloth outfits whose unlocklevel the heroine's level has reached.</summary>
        void LevelClothes(int level)
        {
            List<int> granted = new List<int>();
            foreach (JsonElement row in Cf("yj_cloth"))
            {
                int id = I(row, "id"), unlock = I(row, "unlocklevel");
                if (unlock <= 0 || unlock > level || Ps.Clothes.Contains(id)) continue;
                Ps.Clothes.Add(id);
                granted.Add(id);
            }
            if (granted.Count > 0) IntList(YJOp.AddClothes, 0, granted);
        }

        /// <summary>Feeds exp items (yj_item effect 1: value exp each) to a character.
        /// -3 unknown/locked character, -2 not an exp item, -1 not enough items / bad count.</summary>
        void UseExpItem(int itemId, int count, int persionId)
        {
            YJCharacter c = Ps.FindCharacter(persionId);
            JsonElement item;
            int result = 0;
            if (c == null || c.unlock != 1) result = -3;
            else if (!TryRow("yj_item", "id", itemId, out item) || I(item, "effect") != 1) result = -2;
            else if (count <= 0 || !Take(itemId, count)) result = -1;
            else c.exp += I(item, "value") * count;
            Send(YJOp.UseExpItem, b => { b.WriteInt(result); b.WriteInt(itemId); b.WriteInt(count); b.WriteInt(persionId); });
            if (result == 0) CharacterList(YJOp.CharacterAdd, new List<YJCharacter> { c });
        }

        /// <summary>Sets a character's skin and/or video skin (an empty field keeps the current one);
        /// the reply carries both. -1 unknown/locked character.</summary>
        void ChangeSkin(int persionId, string skin, string idle)
        {
            YJCharacter c = Ps.FindCharacter(persionId);
            int result = c != null && c.unlock == 1 ? 0 : -1;
            if (result == 0 && !string.IsNullOrEmpty(skin)) c.skin = skin;
            if (result == 0 && !string.IsNullOrEmpty(idle)) c.idle = idle;
            Send(YJOp.ChangeSkin, b =>
            {
                b.WriteInt(result); b.WriteInt(persionId);
                b.WriteString(c != null ? c.skin : ""); b.WriteString(c != null ? c.idle : "");
            });
        }

        /// <summary>Composes the character of a yj_compose row (yj_character composs) from num pieces
        /// (composeID) and composeCost gold. -1 unknown row, -2 already unlocked, -3 pieces short,
        /// -4 gold short.</summary>
        void Compose(int composeId)
        {
            JsonElement row;
            YJCharacter c = null;
            sbyte result = 0;
            if (!TryRow("yj_compose", "ID", composeId, out row)) result = -1;
            else
            {
                foreach (JsonElement ch in Cf("yj_character")) if (I(ch, "composs") == composeId) c = Ps.FindCharacter(I(ch, "id"));
                int piece = I(row, "composeID"), num = I(row, "num");
                if (c == null) result = -1;
                else if (c.unlock == 1) result = -2;
                else if (Ps.ItemCount(piece) < num) result = -3;
                else if (!Pay(PriceGold, I(row, "composeCost"))) result = -4;
                else
                {
                    Take(piece, num);
                    c.unlock = 1;
                }
            }
            Send(YJOp.SynthesisItem, b => { b.WriteSByte(result); b.WriteInt(composeId); });
            if (result != 0) return;
            CharacterList(YJOp.CharacterAdd, new List<YJCharacter> { c });
            SendPlayerInfo();
            StartAffairs();
        }

        // ================= chapters =================

        /// <summary>SC_PlayerInstanceList / SC_PlayerInstanceAdd: all stars, then the listed nodes.</summary>
        void InstanceList(short opcode, IEnumerable<int> ids)
        {
            int all = 0;
            foreach (int[] v in Ps.Instances.Values) all += v[0];
            List<int> list = new List<int>(ids);
            Send(opcode, b =>
            {
                b.WriteInt(0);
                b.WriteInt(all);
                b.WriteShort((short)list.Count);
                foreach (int id in list) { int[] v = Ps.Instances[id]; b.WriteInt(id); b.WriteInt(v[0]); b.WriteInt(v[1]); }
            });
        }

        /// <summary>Plays an unlocked node with unlocked characters for yj_basic eventPower power: each
        /// character scores 30 + 20 x level, the stars are the yj_instance star thresholds reached.
        /// With a star, each character gets the node's exp and the next node of the chapter
        /// unlocks; a better star count also gives one exp book. -1 id 0, -3 unknown node,
        /// -2 no / bad characters, -4 node locked, -5 power short.</summary>
        void FinishInstance(int nodeId, int[] charIds)
        {
            JsonElement row;
            int[] node;
            int result = 0;
            int power = I(Basic(), "eventPower");
            List<YJCharacter> team = new List<YJCharacter>();
            foreach (int id in charIds)
            {
                YJCharacter c = Ps.FindCharacter(id);
                if (c != null && c.unlock == 1 && !team.Contains(c)) team.Add(c);
            }
            if (nodeId == 0) result = -1;
            else if (!TryRow("yj_instance", "id", nodeId, out row) || !Ps.Instances.TryGetValue(nodeId, out node)) result = -3;
            else if (team.Count == 0 || team.Count != charIds.Length) result = -2;
            else if (node[1] != 1) result = -4;
            else if (Me.power < power) result = -5;
            TalsaTo.PlayerInstanceResult res = null;
            List<int[]> rewards = new List<int[]>();
            if (result == 0)
            {
                TryRow("yj_instance", "id", nodeId, out row);
                node = Ps.Instances[nodeId];
                Me.power -= power;
                res = new TalsaTo.PlayerInstanceResult { id = nodeId, playerCharacterResult = new TalsaTo.PlayerCharacterResult[team.Count] };
                for (int i = 0; i < team.Count; i++)
                {
                    int value = 30 + 20 * team[i].level;
                    res.playerCharacterResult[i] = new TalsaTo.PlayerCharacterResult { persionid = team[i].id, value = value };
                    res.mainvalue += value;
                }
                res.finishvalue = res.mainvalue;
                foreach (int t in ParseInts(S(row, "star"))) if (res.mainvalue >= t) res.star++;
                res.resulttype = res.star > 0 ? 1 : 0;
                if (res.star > node[0])
                {
                    node[0] = res.star;
                    rewards.Add(new[] { I(Basic(), "expItemID"), 1 });
                }
                if (res.star > 0)
                {
                    foreach (YJCharacter c in team) c.exp += I(row, "exp");
                    UnlockNextNode(I(row, "chapter"), nodeId);
                }
            }
            Send(YJOp.FinishInstance, b =>
            {
                b.WriteInt(result);
                b.WriteSByte((sbyte)(res != null ? 1 : 0));
                if (res != null)
                {
                    b.WriteInt(res.id); b.WriteInt(res.star); b.WriteInt(res.resulttype); b.WriteInt(res.mainvalue); b.WriteInt(res.finishvalue);
                    b.WriteShort((short)res.playerCharacterResult.Length);
                    foreach (TalsaTo.PlayerCharacterResult p in res.playerCharacterResult) { b.WriteInt(p.persionid); b.WriteInt(p.value); b.WriteInt(p.strike); }
                }
                WritePairs(b, rewards);
            });
            if (result != 0) return;
            Give(rewards);
            if (res.star > 0) CharacterList(YJOp.CharacterAdd, team);
            SendPlayerInfo();
        }

        /// <summary>Unlocks the node after nodeId in its chapter's yj_instanceall order (SC_PlayerInstanceAdd).</summary>
        void UnlockNextNode(int chapter, int nodeId)
        {
            JsonElement all;
            if (!TryRow("yj_instanceall", "chapter", chapter, out all)) return;
            List<int> order = ParseInts(S(all, "order"));
            int i = order.IndexOf(nodeId);
            if (i < 0 || i + 1 >= order.Count) return;
            int next = order[i + 1];
            int[] node;
            if (!Ps.Instances.TryGetValue(next, out node)) Ps.Instances[next] = node = new[] { 0, 0 };
            if (node[1] == 1) return;
            node[1] = 1;
            InstanceList(YJOp.InstanceAdd, new[] { next });
        }

        // ================= gallery =================

        /// <summary>Unlocks replaying memories for yj_basic huiYiUnlock diamonds (player videounlock = 1).
        /// -1 diamonds short, -2 already unlocked.</summary>
        void UnlockMainVideo()
        {
            int result = 0;
            if (Me.videounlock == 1) result = -2;
            else if (!Pay(PriceDiamond, I(Basic(), "huiYiUnlock"))) result = -1;
            else Me.videounlock = 1;
            Send(YJOp.MainVideoUnlocked, b => b.WriteInt(result));
            if (result == 0) SendPlayerInfo();
        }

        /// <summary>Unlocks a yj_video memory: price diamonds, else money gold, else itemid x itemnum
        /// (SC_AddMemory pushed). -2 unknown video, -5 already owned / not for sale, -3 diamonds
        /// short, -8 gold short, -4 items short.</summary>
        void UnlockMemory(int videoId, int textureId)
        {
            JsonElement row;
            int result = 0;
            if (!TryRow("yj_video", "id", videoId, out row)) result = -2;
            else if (Ps.Memories.Contains(videoId)) result = -5;
            else
            {
                int price = I(row, "price"), gold = I(row, "money"), item = I(row, "itemid"), num = I(row, "itemnum");
                if (price > 0) result = Pay(PriceDiamond, price) ? 0 : -3;
                else if (gold > 0) result = Pay(PriceGold, gold) ? 0 : -8;
                else if (item != 0 && num > 0) result = Take(item, num) ? 0 : -4;
                else result = -5;
                if (result == 0 && (price > 0 || gold > 0)) SendPlayerInfo();
            }
            if (result == 0) Ps.Memories.Add(videoId);
            Send(YJOp.MomoryUnLocked, b => b.WriteInt(result));
            if (result == 0) IntList(YJOp.AddMemory, 0, new List<int> { videoId });
        }

        // ================= guide / name / link =================

        /// <summary>Saves the guide step (player guideStep).</summary>
        void GuideStep(int step)
        {
            Me.guideStep = step;
            Send(YJOp.GuideStep, b => b.WriteInt(0));
        }

        /// <summary>Renames the player for one rename card (yj_item useType 2). -1 empty, -3 longer
        /// than yj_basic renameLen, -2 reserved word, -5 same name, -4 no rename card.</summary>
        void Rename(string name)
        {
            name = (name ?? "").Trim();
            int card = 0;
            foreach (JsonElement it in Cf("yj_item")) if (I(it, "useType") == 2) card = I(it, "id");
            int maxLen = I(Basic(), "renameLen");
            int result = 0;
            if (name.Length == 0) result = -1;
            else if (maxLen > 0 && name.Length > maxLen) result = -3;
            else if (name.IndexOf("GM", StringComparison.OrdinalIgnoreCase) >= 0 || name.Contains("管理员") || name.Contains("系统")) result = -2;
            else if (name == Me.name) result = -5;
            else if (card == 0 || !Take(card, 1)) result = -4;
            else Me.name = name;
            Send(YJOp.ModifyName, b => { b.WriteInt(result); b.WriteString(result == 0 ? name : Me.name); });
            if (result == 0) SendPlayerInfo();
        }

        /// <summary>Binds a WeChat account once (player linkwx = 1). -1 empty, -2 already bound.</summary>
        void LinkWeChat(string nickname, string uid, string icon)
        {
            int result = 0;
            if (string.IsNullOrEmpty(nickname) || string.IsNullOrEmpty(uid)) result = -1;
            else if (Me.linkwx == 1) result = -2;
            else
            {
                Me.linkwx = 1;
                Ps.LinkedWechat = uid;
            }
            Send(YJOp.LinkWeChat, b => b.WriteInt(result));
        }

        // ================= favour rank =================

        /// <summary>The favour rank: characters by total favour (others + mine), with the top
        /// player (this player when ahead).</summary>
        void FavorRank(short opcode, List<YJFavor> favors)
        {
            List<YJFavor> sorted = SortFavors(favors);
            Send(opcode, b =>
            {
                b.WriteInt(0);
                b.WriteShort((short)sorted.Count);
                for (int i = 0; i < sorted.Count; i++) WriteFavor(b, sorted[i], i + 1);
            });
        }

        static List<YJFavor> SortFavors(List<YJFavor> favors)
        {
            List<YJFavor> sorted = new List<YJFavor>(favors);
            sorted.Sort((x, y) => (y.others + y.mine).CompareTo(x.others + x.mine));
            return sorted;
        }

        /// <summary>Gives favornum favour to a character: free votes (player favorfree) first, then
        /// rank favour items (yj_basic rankFavorItemID). -1 not enough votes / bad count, -2 unknown character.</summary>
        void Favor(int characterId, int num)
        {
            YJFavor f = Ps.Favors.Find(x => x.characterid == characterId);
            int free = Math.Min(Math.Max(Me.favorfree, 0), Math.Max(num, 0));
            int item = I(Basic(), "rankFavorItemID");
            int result = 0;
            if (f == null) result = -2;
            else if (num <= 0 || Ps.ItemCount(item) < num - free) result = -1;
            else
            {
                Me.favorfree -= free;
                if (num > free) Take(item, num - free);
                f.mine += num;
                f.added = num;
                f.time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            }
            int idx = f != null ? SortFavors(Ps.Favors).IndexOf(f) + 1 : 0;
            Send(YJOp.CharacterFavor, b =>
            {
                b.WriteInt(result);
                b.WriteSByte((sbyte)(f != null ? 1 : 0));
                if (f != null) WriteFavor(b, f, idx);
                b.WriteShort(0);
            });
            if (result == 0 && free > 0) SendPlayerInfo();
        }

        // ================= invitation =================

        void InvitationInfo()
        {
            List<int> clothes = Ps.InvClothes;
            List<KeyValuePair<int, int>> labels = new List<KeyValuePair<int, int>>(Ps.InvLabels);
            int votes = Ps.InvLabelVotes, times = Ps.InvTimeCount;
            long now = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            string name = Me.name;
            int playerId = Me.playerid;
            Send(YJOp.InvitationInfo, b =>
            {
                b.WriteInt(0);
                b.WriteInt(votes);
                b.WriteInt(times);
                b.WriteInt(Cf("yj_invitation").Count > 0 ? 1 : 0);
                // The rank: this player once invitations were made.
                b.WriteShort((short)(times > 0 ? 1 : 0));
                if (times > 0) { b.WriteInt(1); b.WriteString(name); b.WriteInt(times); b.WriteInt(playerId); b.WriteLong(now); }
                b.WriteShort((short)clothes.Count);
                foreach (int c in clothes) b.WriteInt(c);
                b.WriteShort((short)labels.Count);
                foreach (KeyValuePair<int, int> l in labels) { b.WriteInt(l.Key); b.WriteInt(l.Value); }
            });
        }

        /// <summary>Invites the yj_invitation character for timecount (a multiple of everytime, at most
        /// maxtime) at price diamonds per unit, in an unlocked cloth; each unit is a label vote (the
        /// invitation info follows). -1 bad time, -2 over maxtime, -4 empty line, -5 cloth not
        /// unlocked, -3 diamonds short.</summary>
        void Invitation(int character, int time, int clothId, string line)
        {
            JsonElement row;
            int result = 0;
            if (!TryRow("yj_invitation", "cid", character, out row) || time <= 0 || (I(row, "everytime") > 0 && time % I(row, "everytime") != 0)) result = -1;
            else if (time > I(row, "maxtime")) result = -2;
            else if (string.IsNullOrEmpty(line)) result = -4;
            else if (!Ps.InvClothes.Contains(clothId)) result = -5;
            else if (!Pay(PriceDiamond, time * I(row, "price"))) result = -3;
            else
            {
                Ps.InvTimeCount += time;
                Ps.InvLabelVotes += time;
            }
            Send(YJOp.Invitation, b => { b.WriteInt(result); b.WriteString(line); });
            if (result == 0)
            {
                SendPlayerInfo();
                InvitationInfo();
            }
        }

        /// <summary>Unlocks an invitation cloth (yj_invitation clothe "id,icon,price") for its diamonds
        /// (the invitation info follows). -1 unknown / owned, -2 diamonds short.</summary>
        void InvitationCloth(int character, int clothId)
        {
            JsonElement row;
            int price = -1;
            if (TryRow("yj_invitation", "cid", character, out row))
                foreach (string e in S(row, "clothe").Split(';'))
                {
                    string[] v = e.Split(',');
                    int id, p;
                    if (v.Length >= 3 && int.TryParse(v[0], out id) && id == clothId && int.TryParse(v[2], out p)) price = p;
                }
            int result = price < 0 || Ps.InvClothes.Contains(clothId) ? -1 : Pay(PriceDiamond, price) ? 0 : -2;
            if (result == 0) Ps.InvClothes.Add(clothId);
            Send(YJOp.InvitationClothUnlock, b => { b.WriteInt(result); b.WriteInt(character); b.WriteInt(clothId); });
            if (result == 0)
            {
                SendPlayerInfo();
                InvitationInfo();
            }
        }

        /// <summary>Spends a vote on a yj_invitation label ("id,name"); the invitation info follows.
        /// -1 no votes, -2 unknown label.</summary>
        void InvitationLabel(int character, int labelId)
        {
            JsonElement row;
            bool known = false;
            if (TryRow("yj_invitation", "cid", character, out row))
                foreach (string e in S(row, "label").Split(';'))
                    if (e.Split(',')[0] == labelId.ToString()) known = true;
            int result = Ps.InvLabelVotes <= 0 ? -1 : !known ? -2 : 0;
            if (result == 0)
            {
                Ps.InvLabelVotes--;
                int n;
                Ps.InvLabels.TryGetValue(labelId, out n);
                Ps.InvLabels[labelId] = n + 1;
            }
            Send(YJOp.InvitationLable, b => { b.WriteInt(result); b.WriteInt(labelId); });
            if (result == 0) InvitationInfo();
        }

        // ================= moon card =================

        /// <summary>type 1 = today's reward taken, 0 = not; remaining days.</summary>
        void VipInfo()
        {
            int type = Ps.MoonCardClaimedToday() ? 1 : 0;
            long days = Ps.MoonCardDays;
            Send(YJOp.VipInfo, b => { b.WriteInt(0); b.WriteInt(type); b.WriteLong(days); });
        }

        /// <summary>Takes today's moon-card items (yj_vip items). -2 no card (days 0: the charge is
        /// never paid), -1 taken today.</summary>
        void VipReward()
        {
            List<int[]> items = new List<int[]>();
            int result = Ps.MoonCardDays <= 0 ? -2 : Ps.MoonCardClaimedToday() ? -1 : 0;
            if (result == 0)
            {
                List<JsonElement> vip = Cf("yj_vip");
                if (vip.Count > 0) items = ParseItems(S(vip[0], "items"));
                Ps.MoonCardClaimed = DateTime.Now.Date;
                Give(items);
            }
            Send(YJOp.VipReward, b => { b.WriteInt(result); WritePairs(b, items); });
            if (result == 0) VipInfo();
        }

        // ================= daily =================

        /// <summary>Starts a yj_daily type for its power; the reply gives its time (seconds).
        /// -1 unknown type, -2 power short.</summary>
        void StartDaily(int type)
        {
            JsonElement row;
            int result = 0, time = 0;
            if (!TryRow("yj_daily", "type", type, out row)) result = -1;
            else if (Me.power < I(row, "power")) result = -2;
            else
            {
                Me.power -= I(row, "power");
                Ps.DailyType = type;
                Ps.DailyStart = DateTime.UtcNow;
                time = I(row, "time");
            }
            Send(YJOp.ProcessDaily, b => { b.WriteInt(result); b.WriteInt(type); b.WriteInt(time); b.WriteInt(0); b.WriteInt(0); });
            if (result == 0) SendPlayerInfo();
        }

        /// <summary>Ends the running daily once its time has passed: its favor/heart/talent/health value
        /// is added to the player and returned. -1 not the running type, -2 time not over.</summary>
        void FinishDaily(int type)
        {
            JsonElement row;
            int result = 0, value = 0;
            if (Ps.DailyType != type || !TryRow("yj_daily", "type", type, out row)) result = -1;
            else if ((DateTime.UtcNow - Ps.DailyStart).TotalSeconds < I(row, "time")) result = -2;
            else
            {
                Ps.DailyType = 0;
                Me.favor += I(row, "favor");
                Me.heart += I(row, "heart");
                Me.talent += I(row, "talent");
                Me.health += I(row, "health");
                value = I(row, "favor") + I(row, "heart") + I(row, "talent") + I(row, "health");
            }
            Send(YJOp.FinishDaily, b => { b.WriteInt(result); b.WriteInt(type); b.WriteInt(value); });
            if (result == 0) SendPlayerInfo();
        }

        // ================= state helpers =================

        /// <summary>Adds items to the bag and pushes SC_PlayerItemChange type 0.</summary>
        void Give(List<int[]> items)
        {
            List<int[]> merged = new List<int[]>();
            foreach (int[] it in items)
            {
                if (it[0] == 0 || it[1] <= 0) continue;
                int[] same = merged.Find(m => m[0] == it[0]);
                if (same != null) same[1] += it[1]; else merged.Add(new[] { it[0], it[1] });
            }
            items = merged;
            if (items.Count == 0) return;
            foreach (int[] it in items) Ps.AddItem(it[0], it[1]);
            Send(YJOp.ItemChange, b => { b.WriteInt(0); WriteItems(b, items); });
        }

        /// <summary>Removes count of an item when owned (SC_PlayerItemChange type 1); false when short.</summary>
        bool Take(int itemId, int count)
        {
            if (count <= 0 || Ps.ItemCount(itemId) < count) return false;
            Ps.AddItem(itemId, -count);
            List<int[]> items = new List<int[]> { new[] { itemId, count } };
            Send(YJOp.ItemChange, b => { b.WriteInt(1); WriteItems(b, items); });
            return true;
        }

        /// <summary>Pays diamonds (PriceDiamond) or gold (PriceGold); false when short. Spending moves
        /// the spend activities (type 4 diamonds, 5 gold).</summary>
        bool Pay(int currency, int amount)
        {
            if (amount < 0) return false;
            if (currency == PriceDiamond)
            {
                if (Me.crystal < amount) return false;
                Me.crystal -= amount;
                if (amount > 0) ActivityProgress(4, amount);
                return true;
            }
            if (Me.money < amount) return false;
            Me.money -= amount;
            if (amount > 0) ActivityProgress(5, amount);
            return true;
        }

        // ================= writers (field order of the SC_ readers) =================

        /// <summary>TalsaTo.ItemInfo list: short count, then itemid, itemcount, itemtype (yj_item type).</summary>
        void WriteItems(InStream b, List<int[]> items)
        {
            b.WriteShort((short)items.Count);
            foreach (int[] it in items)
            {
                JsonElement row;
                b.WriteInt(it[0]);
                b.WriteInt(it[1]);
                b.WriteInt(TryRow("yj_item", "id", it[0], out row) ? I(row, "type") : 0);
            }
        }

        /// <summary>TalsaTo.BuyItemInfo list, or the rewards of SC_PlayerFinishInstance and
        /// SC_PlayerVipReward: short count, then itemid, itemcount.</summary>
        static void WritePairs(InStream b, List<int[]> pairs)
        {
            b.WriteShort((short)pairs.Count);
            foreach (int[] p in pairs) { b.WriteInt(p[0]); b.WriteInt(p[1]); }
        }

        /// <summary>result, then a short count of ints (memories, clothes, mail ids).</summary>
        void IntList(short opcode, int result, List<int> ids)
        {
            List<int> list = new List<int>(ids);
            Send(opcode, b =>
            {
                b.WriteInt(result);
                b.WriteShort((short)list.Count);
                foreach (int i in list) b.WriteInt(i);
            });
        }

        static void WriteActivity(InStream b, TalsaTo.PlayerBillActivity a)
        {
            b.WriteInt(a.id); b.WriteInt(a.gid); b.WriteInt(a.group); b.WriteInt(a.type);
            b.WriteString(a.value); b.WriteString(a.finishvalue); b.WriteInt(a.target); b.WriteString(a.reward);
            b.WriteInt(a.state); b.WriteString(a.imageurl); b.WriteLong(a.start); b.WriteLong(a.end);
            b.WriteInt(a.idx); b.WriteInt(a.titleid); b.WriteString(a.title);
        }

        /// <summary>TalsaTo.StoryInfo list: short count, then idx, affairid, storyid, finish, selectlist.</summary>
        static void WriteStoryInfos(InStream b, List<YJStoryRecord> list)
        {
            b.WriteShort((short)list.Count);
            for (int i = 0; i < list.Count; i++)
            {
                YJStoryRecord r = list[i];
                b.WriteInt(i + 1); b.WriteInt(r.affairid); b.WriteInt(r.storyid); b.WriteInt(r.finish);
                b.WriteShort((short)r.steps.Count);
                foreach (int s in r.steps) b.WriteInt(s);
            }
        }

        /// <summary>TalsaTo.MailHead: mailId, mailType, fromUserId, fromUser, title, time, status, itemList.</summary>
        void WriteMailHead(InStream b, YJMail m)
        {
            b.WriteInt(m.id); b.WriteSByte(m.type); b.WriteInt(m.fromUserId); b.WriteString(m.fromUser);
            b.WriteString(m.title); b.WriteLong(m.time); b.WriteSByte(m.status);
            WriteItems(b, m.items);
        }

        /// <summary>TalsaTo.PlayerCharacterInfo: persionid, exp, level, unlock, skin, idle, then three
        /// optional equipment slots (the yj_character equip ids, level 0).</summary>
        void WriteCharacter(InStream b, YJCharacter c)
        {
            JsonElement row;
            List<int> equip = TryRow("yj_character", "id", c.id, out row) ? ParseInts(S(row, "equip").Replace(';', ',')) : new List<int>();
            b.WriteInt(c.id); b.WriteInt(c.exp); b.WriteInt(c.level); b.WriteInt(c.unlock);
            b.WriteString(c.skin); b.WriteString(c.idle);
            for (int i = 0; i < 3; i++)
            {
                b.WriteSByte((sbyte)(i < equip.Count ? 1 : 0));
                if (i < equip.Count) { b.WriteInt(equip[i]); b.WriteInt(0); b.WriteInt(0); }
            }
        }

        /// <summary>TalsaTo.CharacterFavorInfo: idx, characterid, total, topname, topplayerid,
        /// topfavor, mine, addpoint, favortime (this player is the top when ahead).</summary>
        void WriteFavor(InStream b, YJFavor f, int idx)
        {
            bool me = f.mine > f.topfavor;
            b.WriteInt(idx); b.WriteInt(f.characterid); b.WriteInt(f.others + f.mine);
            b.WriteString(me ? Me.name : f.topname); b.WriteInt(me ? Me.playerid : f.topplayerid);
            b.WriteInt(me ? f.mine : f.topfavor); b.WriteInt(f.mine); b.WriteInt(f.added); b.WriteLong(f.time);
        }

        /// <summary>TalsaTo.Reward in SC_PlayerFinishScheme's order.</summary>
        static void WriteReward(InStream b, TalsaTo.Reward r)
        {
            b.WriteInt(r.crystal); b.WriteInt(r.money); b.WriteInt(r.heart); b.WriteInt(r.health); b.WriteInt(r.talent);
            b.WriteInt(r.favor); b.WriteInt(r.gHeart); b.WriteInt(r.gHot); b.WriteInt(r.gCharm); b.WriteString(r.itemlist);
        }

        // ================= request / config readers =================

        /// <summary>A request's int array: short count, then the ints.</summary>
        static int[] ReadInts(OutStream req)
        {
            short n = req.ReadShort();
            int[] a = new int[Math.Max((int)n, 0)];
            for (int i = 0; i < a.Length; i++) a[i] = req.ReadInt();
            return a;
        }

        /// <summary>"a,b;c,d" -> {a,b},{c,d} (entries that do not parse are skipped).</summary>
        static List<int[]> ParseItems(string s)
        {
            List<int[]> list = new List<int[]>();
            foreach (string e in (s ?? "").Split(';'))
            {
                string[] v = e.Split(',');
                int a, c;
                if (v.Length >= 2 && int.TryParse(v[0], out a) && int.TryParse(v[1], out c)) list.Add(new[] { a, c });
            }
            return list;
        }

        static List<int> ParseInts(string s)
        {
            List<int> list = new List<int>();
            foreach (string v in (s ?? "").Split(','))
            {
                int n;
                if (int.TryParse(v, out n)) list.Add(n);
            }
            return list;
        }

        static readonly Dictionary<string, List<JsonElement>> ConfigCache = new Dictionary<string, List<JsonElement>>();

        /// <summary>The rows of a config bundle (StreamingAssets/<ConfigPath>/<name>/<name>.json, the
        /// file the client loads); empty when missing.</summary>
        List<JsonElement> Cf(string name)
        {
            return Rows(Path.Combine(server.StreamingAssetsPath, server.Settings.ConfigPath, name, name + ".json"));
        }

        /// <summary>The "Data" rows of a {"Data": [...]} file, read once per path.</summary>
        List<JsonElement> Rows(string file)
        {
            lock (ConfigCache)
            {
                List<JsonElement> rows;
                if (ConfigCache.TryGetValue(file, out rows)) return rows;
                rows = new List<JsonElement>();
                try
                {
                    if (File.Exists(file))
                        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
                            foreach (JsonElement r in doc.RootElement.GetProperty("Data").EnumerateArray()) rows.Add(r.Clone());
                }
                catch (Exception e)
                {
                    server.Log("game: cannot read " + file + ": " + e.Message);
                }
                ConfigCache[file] = rows;
                return rows;
            }
        }

        bool TryRow(string name, string field, int id, out JsonElement row)
        {
            foreach (JsonElement r in Cf(name))
                if (I(r, field) == id) { row = r; return true; }
            row = default(JsonElement);
            return false;
        }

        /// <summary>The yj_basic row (an empty object when missing: every value reads 0).</summary>
        JsonElement Basic()
        {
            List<JsonElement> rows = Cf("yj_basic");
            return rows.Count > 0 ? rows[0] : EmptyRow;
        }

        static readonly JsonElement EmptyRow = JsonDocument.Parse("{}").RootElement.Clone();

        /// <summary>An int field (numbers, or strings holding a number); 0 when missing.</summary>
        static int I(JsonElement r, string field)
        {
            JsonElement v;
            if (r.ValueKind != JsonValueKind.Object || !r.TryGetProperty(field, out v)) return 0;
            int n;
            if (v.ValueKind == JsonValueKind.Number) return v.TryGetInt32(out n) ? n : (int)v.GetDouble();
            if (v.ValueKind == JsonValueKind.String && int.TryParse(v.GetString(), out n)) return n;
            return 0;
        }

        static string S(JsonElement r, string field)
        {
            JsonElement v;
            if (r.ValueKind != JsonValueKind.Object || !r.TryGetProperty(field, out v)) return "";
            return v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString();
        }
    }
}
