using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using GameServer;
using RenveVik;
using TalsaTo;
using UnityEngine;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The YJ scene's commands against the server stand-in. Each test goes into the game
    /// as the host does (Flow), calls what the screen's button calls (MyGirl.commandMgr.yj.X) and
    /// checks the entries NetCallbackYJ queues for CommandMgr: group YJ, the CommandYJ handler
    /// named in the entry, and the reply as parsed, carrying what the server computed from the
    /// request. The YJ scene is an engine prefab (not written), so the entries are checked as they
    /// are queued rather than through the scene's data.
    /// </summary>
    public class CommandYJTests : IDisposable
    {
        private readonly Server server = Flow.StartServer();
        private readonly Boot boot;
        private readonly Recorder recorder = new Recorder();
        private int mark;

        /// <summary>The queue's own storage, keeping a copy of every entry put in it.</summary>
        private sealed class Recorder : Queue
        {
            public readonly ConcurrentQueue<ArrayList> Seen = new ConcurrentQueue<ArrayList>();

            public override void Enqueue(object obj)
            {
                Seen.Enqueue((ArrayList)obj);
                base.Enqueue(obj);
            }
        }

        public CommandYJTests()
        {
            boot = Flow.OpenLogin(server);
            Flow.ToStartScreen();
            Flow.EnterGame(server);
            // RtStart has run (no story scene prefab here, so no scene opens).
            Assert.True(Boot.Until(() => Queue.Count == 0));
            // The same synchronized queue, recorded underneath.
            Handler._paramQueue = Queue.Synchronized(recorder);
        }

        public void Dispose()
        {
            boot.Dispose();
            server.Stop();
        }

        private static CommandYJ YJ
        {
            get { return MyGirl.commandMgr.yj; }
        }

        /// <summary>The game-server reply handler of MyGirl.netMgr.callBack.</summary>
        private static NetCallbackYJ Handler
        {
            get { return (NetCallbackYJ)typeof(NetCallBack).GetField("yj", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MyGirl.netMgr.callBack); }
        }

        private static Queue Queue
        {
            get { return Handler._paramQueue; }
        }

        /// <summary>Presses a button: what is queued from now on is its answer.</summary>
        private void Press(Action button)
        {
            mark = recorder.Seen.Count;
            button();
        }

        /// <summary>
        /// The entries queued for a handler since the last Press, once there are at least
        /// <paramref name="count"/>. Each must be for group YJ with one reply of type T, and
        /// CommandYJ must have a public handler of that name taking T.
        /// </summary>
        private List<T> All<T>(string handler, int count = 1)
        {
            List<ArrayList> found = null;
            SpinWait.SpinUntil(() =>
            {
                found = recorder.Seen.Skip(mark).Where(e => (string)e[1] == handler).ToList();
                return found.Count >= count;
            }, 5000);
            Assert.True(found.Count >= count, handler + " not queued");
            MethodInfo method = typeof(CommandYJ).GetMethod(handler);
            Assert.NotNull(method);
            Assert.Equal(typeof(T), method.GetParameters().Single().ParameterType);
            return found.Select(e =>
            {
                Assert.Equal(CommandDef.YJ, (int)e[0]);
                return Assert.IsType<T>(Assert.Single(e.Cast<object>().Skip(2)));
            }).ToList();
        }

        /// <summary>The first entry queued for a handler since the last Press.</summary>
        private T Got<T>(string handler)
        {
            return All<T>(handler)[0];
        }

        /// <summary>Changes or reads the server's state under its lock.</summary>
        private TR On<TR>(Func<PlayerState, TR> use)
        {
            lock (server.State)
            {
                return use(server.State);
            }
        }

        /// <summary>The body of the last game request with this id, for fields the reply does not echo.</summary>
        private OutStream Sent(ProtocolClient.ModuleEnum id)
        {
            return new OutStream(server.GetRequests("game").Last(r => r.id == (short)id).body);
        }

        private static (int, int)[] Items(ItemInfo[] list)
        {
            return list.Select(i => (i.itemid, i.itemcount)).ToArray();
        }

        /// <summary>Bag changes pushed since the last Press: (type, item, count) in order.</summary>
        private List<(int, int, int)> BagChanges()
        {
            return All<SC_PlayerItemChange>("RtEquipChange").SelectMany(c => c.itemList.Select(i => (c.type, i.itemid, i.itemcount))).ToList();
        }

        [Fact]
        public void PlayerInfoRenameGuideAndWeChatLinkAreKeptByTheServer()
        {
            Press(() => YJ.GetMyInfo());
            PlayerInfo me = Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo;
            int accountId = server.State.Accounts.Single().id;
            Assert.Equal((accountId, 100000 + accountId, "玩家" + (100000 + accountId)), (me.accountid, me.playerid, me.name));
            Assert.Equal((100, 1000, 101, 100), (me.crystal, me.money, me.mainid, me.gHotMax));

            // The rename card goes, the new name comes back and in the pushed player info.
            Press(() => YJ.Rename("星河"));
            SC_ModifyName renamed = Got<SC_ModifyName>("RtRename");
            Assert.Equal((0, "星河"), (renamed.result, renamed.nickname));
            Assert.Equal(new[] { (1, 2005, 1) }, BagChanges());
            Assert.Equal("星河", Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.name);

            Press(() => YJ.SaveGuide(7));
            Assert.Equal(0, Got<SC_PlayerGuideStep>("RtSaveGuide").result);
            // The first argument is the nickname, the second the WeChat uid.
            Press(() => YJ.BindLinkWechat("lin", "wx-1001"));
            Assert.Equal(0, Got<SC_LinkWeChat>("RtLinkWechat").result);
            Assert.Equal("wx-1001", On(s => s.LinkedWechat));

            Press(() => YJ.GetMyInfo());
            me = Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo;
            Assert.Equal((7, 1), (me.guideStep, me.linkwx));
        }

        [Fact]
        public void SigningInMarksTheDayAndGivesThatDaysItem()
        {
            Press(() => YJ.GetSignInfo());
            SC_PlayerSignInfo before = Got<SC_PlayerSignInfo>("RtGetSignInfo");
            Assert.Equal((0, 0, 0), (before.result, before.type, before.day));

            Press(() => YJ.Sign());
            Assert.Equal(0, Got<SC_PlayerSign>("RtSign").result);
            Assert.Equal(new[] { (0, 2001, 1) }, BagChanges());
            SC_PlayerSignInfo after = Got<SC_PlayerSignInfo>("RtGetSignInfo");
            Assert.Equal((0, 1, 1), (after.result, after.type, after.day));
        }

        [Fact]
        public void ABuyLowersTheDiamondsAddsTheItemsAndCountsTheBuy()
        {
            Press(() => YJ.GetShopList());
            SC_MarketChargeList list = Got<SC_MarketChargeList>("RtGetShopList");
            Assert.Equal(0, list.result);
            Assert.Empty(list.buyitemList);
            Assert.Empty(list.chargeList);

            // Row 201: exp book for 10 diamonds each, at most 10.
            Press(() => YJ.ShopBuy(201, 2));
            SC_MarketItem bought = Got<SC_MarketItem>("RtShopBuy");
            Assert.Equal((0, 201), (bought.result, bought.id));
            Assert.Equal(80, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.crystal);
            Assert.Equal(new[] { (0, 2002, 2) }, BagChanges());
            list = Got<SC_MarketChargeList>("RtGetShopList");
            Assert.Equal(new[] { (201, 2) }, list.buyitemList.Select(b => (b.itemid, b.itemcount)));
            Assert.Equal(new[] { (201, 2) }, list.buylimiitemList.Select(b => (b.itemid, b.itemcount)));
            // Spending diamonds moves the spend-diamonds activity.
            PlayerBillActivity spend = Got<SC_BillActivityAddList>("RtActivityAdd").playeractivitylist.Single();
            Assert.Equal((2, "20", 0), (spend.id, spend.finishvalue, spend.state));
        }

        [Fact]
        public void AChargeGoesOutAsAnOrderAndStaysUnpaidSoTheMoonCardGivesNothing()
        {
            Press(() => YJ.GetMyInfo());
            PlayerInfo me = Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo;
            Assert.True(Boot.Until(() => Queue.Count == 0));
            // The YJ scene's data as RtGetMyInfo leaves it (the bridge reads the account from it).
            YJ scene = new GameObject("YJ").AddComponent<YJ>();
            scene.data = new YJData();
            scene.data.Init();
            scene.data.role.SaveRoleInfo(me);
            MyGirl.sceneMgr.yj = scene;

            // The moon card's buy button: a charge row goes to the channel's SDK bridge.
            ConfigDefYJ.YJShop card = MyGirl.configMgr.yj.GetShopItem(MyGirl.configMgr.yj.GetMoonCardCurrent().shopid);
            Assert.Equal(1, card.subtype);
            MyGirl.sdkMgr.Charge(card.payid, card.price, card.priceUSD, card.title, card.id, 0, 0);
            Assert.True(Boot.Until(() => On(s => s.Orders.Count) == 1));

            HttpHit hit = server.GetHttpHits().Single(h => h.path.EndsWith("/createorder.php"));
            Assert.StartsWith("/pay/", hit.path);
            ChargeOrder order = On(s => s.Orders.Single());
            Assert.Equal((me.accountid.ToString(), "102", "30", "2"), (order.accountId, order.buyId, order.amount, order.gameId));
            Assert.Equal(MyGirl.dataMgr.login.GetPackageName(), order.package);
            // A while later the order is still unpaid and no payment-done has come.
            Boot.Until(() => false, 300);
            Assert.False(On(s => s.Orders.Single().paid));
            Assert.DoesNotContain(recorder.Seen, e => (string)e[1] == "RtPaymentDone");

            Press(() => YJ.GetMoonCardInfo());
            SC_PlayerVipInfo info = Got<SC_PlayerVipInfo>("RtGetMoonCardInfo");
            Assert.Equal((0, 0, 0L), (info.result, info.type, info.remainday));
            Press(() => YJ.MoonCardReward());
            SC_PlayerVipReward reward = Got<SC_PlayerVipReward>("RtMoonCardReward");
            Assert.Equal(-2, reward.result);
            Assert.Empty(reward.rewardList);
        }

        [Fact]
        public void AFinishedActivityAndAnExchangeCodeGiveTheirItems()
        {
            Press(() => YJ.GetActivityList());
            PlayerBillActivity[] activities = Got<SC_BillActivityList>("RtGetActivityList").playeractivitylist;
            Assert.Equal(new[] { (1, 1, "2001,2", "登录奖励"), (2, 0, "2002,2", "消耗钻石") },
                activities.Select(a => (a.id, a.state, a.reward, a.title)));

            Press(() => YJ.ActivityPrize(1));
            Assert.Equal(0, Got<SC_BillActivityReward>("RtActivityPrize").result);
            Assert.Equal(new[] { (0, 2001, 2) }, BagChanges());
            PlayerBillActivity taken = Got<SC_BillActivityAddList>("RtActivityAdd").playeractivitylist.Single();
            Assert.Equal((1, 2), (taken.id, taken.state));

            Press(() => YJ.Exchange("YJ2024"));
            SC_PlayerApplyKey code = Got<SC_PlayerApplyKey>("RtExchange");
            Assert.Equal(0, code.result);
            Assert.Equal(new[] { (2001, 2), (2002, 1) }, Items(code.applykeyList));
            Assert.Equal(new[] { (0, 2001, 2), (0, 2002, 1) }, BagChanges());
        }

        [Fact]
        public void TheBagListsTheItemsAndUsingThemTakesThemOut()
        {
            Press(() => YJ.GetEquipList());
            SC_PlayerItemList bag = Got<SC_PlayerItemList>("RtGetEquipList");
            Assert.Equal(0, bag.result);
            Assert.Equal(new[] { (2001, 3, 1), (2002, 2, 2), (2005, 1, 3) }, bag.itemList.Select(i => (i.itemid, i.itemcount, i.itemtype)));

            // An exp book: the heroine gets its exp.
            Press(() => YJ.UseEquip(2002, 1));
            SC_PlayerUseItem used = Got<SC_PlayerUseItem>("RtUseEquip");
            Assert.Equal((0, 2002, 1), (used.result, used.itemid, used.itemcount));
            Assert.Equal(new[] { (1, 2002, 1) }, BagChanges());
            PlayerCharacterInfo heroine = Got<SC_PlayerCharacterAdd>("RtAddCharacter").characterInfolist.Single();
            Assert.Equal((1, 100), (heroine.persionid, heroine.exp));

            Press(() => YJ.UseWeiXinEquip(2001, 2, "lin_wx"));
            SC_WXVideoChat chat = Got<SC_WXVideoChat>("RtUseWeiXinEquip");
            Assert.Equal((0, 2001, 2), (chat.result, chat.itemid, chat.count));
            Assert.Equal(new[] { (1, 2001, 2) }, BagChanges());
            Assert.Equal(1, On(s => s.ItemCount(2001)));
        }

        [Fact]
        public void AReadMailIsMarkedReadItsAttachmentsAreTakenAndItIsDeleted()
        {
            Press(() => YJ.GetMailList());
            SC_MailList mails = Got<SC_MailList>("RtGetMailList");
            Assert.Equal((0, (short)2), (mails.result, mails.newMailNum));
            Assert.Equal(new[] { (1, "欢迎", (sbyte)0), (2, "公告", (sbyte)0) }, mails.list.Select(m => (m.mailId, m.title, m.status)));
            Assert.Equal(new[] { (2001, 2), (2002, 1) }, Items(mails.list[0].itemList));

            Press(() => YJ.ReadMail(2));
            SC_ReadMail read = Got<SC_ReadMail>("RtReadMail");
            Assert.Equal((0, "本周活动已开启。", 2, (sbyte)1), (read.result, read.content, read.head.mailId, read.head.status));

            Press(() => YJ.GetMail(new List<int> { 1 }));
            SC_GetMailAttachment got = Got<SC_GetMailAttachment>("RtGetMail");
            Assert.Equal(0, got.result);
            Assert.Equal(new[] { 1 }, got.mailId);
            Assert.Equal(new[] { (0, 2001, 2), (0, 2002, 1) }, BagChanges());

            Press(() => YJ.DelMail(new List<int> { 2 }));
            SC_DeleteMail deleted = Got<SC_DeleteMail>("RtDelMail");
            Assert.Equal(0, deleted.result);
            Assert.Equal(new[] { 2 }, deleted.mailId);
            Assert.Equal(new[] { (1, (sbyte)2) }, On(s => s.Mails.Select(m => (m.id, m.status)).ToArray()));
        }

        [Fact]
        public void WeChatStepsWaitAndFinishAndAPhoneCallFinishes()
        {
            On(s =>
            {
                s.Wechats.Add(new YJStoryRecord { personid = 1, affairid = 201, storyid = 2001 });
                s.Phones.Add(new YJStoryRecord { personid = 1, affairid = 301, storyid = 3001 });
                return 0;
            });

            Press(() => YJ.GetWeiXinRecordList());
            StoryList girl = Got<SC_PlayerWechatList>("RtGetWeiXinRecordList").wechatlist.storyList.Single();
            StoryInfo story = girl.affairList.Single();
            Assert.Equal((1, 201, 2001, 0), (girl.personid, story.affairid, story.storyid, story.finish));

            Press(() => YJ.AddWeiXinRecord(1, 201, 2001, 3));
            SC_PlayerWechatAdd added = Got<SC_PlayerWechatAdd>("RtAddWeiXinRecord");
            Assert.Equal((0, 1, 201, 2001, 3), (added.result, added.personid, added.affairid, added.storyid, added.stepid));
            Assert.Equal(new[] { 3 }, added.wechatlist.Single().selectlist);

            // Step 3 of story 2001 waits 2 seconds.
            Press(() => YJ.WeiXinTimeStart(1, 201, 2001, 3));
            SC_PlayerWechatStartTime wait = Got<SC_PlayerWechatStartTime>("RtWeiXinTimeStart");
            Assert.Equal((0, 1, 201, 2001, 2), (wait.result, wait.personid, wait.affairid, wait.storyid, wait.remaintime));
            OutStream start = Sent(ProtocolClient.ModuleEnum.CS_PlayerWechatStartTime);
            Assert.Equal((1, 201, 2001, 3), (start.ReadInt(), start.ReadInt(), start.ReadInt(), start.ReadInt()));
            Press(() => YJ.WeiXinTimeEnd(1, 201, 2001, 3));
            SC_PlayerWechatFinishTime left = Got<SC_PlayerWechatFinishTime>("RtWeiXinTimeEnd");
            Assert.Equal((0, 201), (left.result, left.affairid));
            Assert.InRange(left.remaintime, 1, 2);
            OutStream end = Sent(ProtocolClient.ModuleEnum.CS_PlayerWechatFinishTime);
            Assert.Equal((1, 201, 2001, 3), (end.ReadInt(), end.ReadInt(), end.ReadInt(), end.ReadInt()));

            Press(() => YJ.WeiXinFinish(1, 201, 2001));
            SC_PlayerWechatFinish done = Got<SC_PlayerWechatFinish>("RtWeiXinFinish");
            Assert.Equal((0, 1, 201, 2001, 1), (done.result, done.personid, done.affairid, done.storyid, done.finish));

            Press(() => YJ.GetPhoneRecordList());
            StoryList caller = Got<SC_PlayerPhoneList>("RtGetPhoneRecordList").phonelist.storyList.Single();
            Assert.Equal((1, 301, 3001, 0), (caller.personid, caller.affairList.Single().affairid, caller.affairList.Single().storyid, caller.affairList.Single().finish));
            Press(() => YJ.PhoneFinish(1, 301, 3001));
            SC_PlayerPhoneFinish call = Got<SC_PlayerPhoneFinish>("RtPhoneFinish");
            Assert.Equal((0, 1, 301, 3001, 1), (call.result, call.personid, call.affairid, call.storyid, call.finish));
        }

        [Fact]
        public void RunningAndFinishingTheMainStoryRewardsItUnlocksTheNextAndStartsTheGirlsMessages()
        {
            Press(() => YJ.GetStroyLine());
            SC_PlayerMainSchemeList line = Got<SC_PlayerMainSchemeList>("RtGetStroyLine");
            Assert.Equal((0, 101, 0), (line.result, line.mainid, line.state));
            Assert.Equal(new[] { 101 }, line.unlocklist);

            Press(() => YJ.StroyLineRun(101));
            SC_PlayerProcessScheme run = Got<SC_PlayerProcessScheme>("RtStroyLineRun");
            Assert.Equal((0, 101, 1001, 1), (run.result, run.schemeid, run.storyid, run.scenetype));
            Assert.Equal(1, On(s => s.MainState));

            // The story screen finishes with the story id and the choices made.
            Press(() => YJ.StroyLineFinish(1001, new List<int> { 1, 2 }));
            SC_PlayerFinishScheme finish = Got<SC_PlayerFinishScheme>("RtStroyLineFinish");
            Assert.Equal((0, 5, 101, 1002), (finish.result, finish.reward.favor, finish.affairid, finish.storyid));
            OutStream sent = Sent(ProtocolClient.ModuleEnum.CS_PlayerFinishScheme);
            Assert.Equal((1001, 0, 0, (short)2, 1, 2), (sent.ReadInt(), sent.ReadInt(), sent.ReadInt(), sent.ReadShort(), sent.ReadInt(), sent.ReadInt()));
            SC_PlayerSchemeAdd next = Got<SC_PlayerSchemeAdd>("RtStroyLineAdd");
            Assert.Equal((0, 102, 0), (next.result, next.mainid, next.state));
            SC_PlayerWechatStart wechat = Got<SC_PlayerWechatStart>("RtWeiXinStart");
            Assert.Equal((0, 1, 201, 2001), (wechat.result, wechat.personid, wechat.affairid, wechat.storyid));
            SC_PlayerPhoneStart phone = Got<SC_PlayerPhoneStart>("RtPhoneStart");
            Assert.Equal((0, 1, 301, 3001, 0), (phone.result, phone.personid, phone.affairid, phone.storyid, phone.finish));
            PlayerInfo me = Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo;
            Assert.Equal((5, 102), (me.favor, me.mainid));
        }

        [Fact]
        public void FinishingAChapterNodeScoresTheTeamAndUnlocksTheNextNode()
        {
            On(s => s.FindCharacter(1).level = 3);

            Press(() => YJ.GetChapterList());
            SC_PlayerInstanceList list = Got<SC_PlayerInstanceList>("RtGetChapterList");
            Assert.Equal((0, 0), (list.result, list.allstar));
            Assert.Equal(new[] { (1101, 0, 1), (1102, 0, 0) }, list.instancelist.Select(n => (n.id, n.star, n.unlock)));

            // Level 3 scores 30 + 20 x 3 = 90: two of the stars 60, 80, 100.
            Press(() => YJ.ChapterFinish(1101, new List<int> { 1 }));
            SC_PlayerFinishInstance result = Got<SC_PlayerFinishInstance>("RtChapterFinish");
            PlayerInstanceResult node = result.playerInstanceResult;
            Assert.Equal((0, 1101, 2, 1, 90), (result.result, node.id, node.star, node.resulttype, node.mainvalue));
            Assert.Equal(new[] { (1, 90) }, node.playerCharacterResult.Select(c => (c.persionid, c.value)));
            Assert.Equal(new[] { (2002, 1) }, Items(result.rewardlist));
            SC_PlayerInstanceAdd unlocked = Got<SC_PlayerInstanceAdd>("RtChapterAdd");
            Assert.Equal(new[] { (1102, 0, 1) }, unlocked.instancelist.Select(n => (n.id, n.star, n.unlock)));
            Assert.Equal(2, unlocked.allstar);
            Assert.Equal(95, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.power);
        }

        [Fact]
        public void CharactersTakeExpLevelUpChangeSkinsAndAreComposedFromPieces()
        {
            Press(() => YJ.GetCharacterList());
            PlayerCharacterInfo[] characters = Got<SC_PlayerCharacterList>("RtGetCharacterList").characterInfolist;
            Assert.Equal(new[] { (1, 1, 1), (2, 1, 0), (3, 1, 0), (4, 1, 0) }, characters.Select(c => (c.persionid, c.level, c.unlock)));
            Assert.Equal((1, 2), (characters[0].equip1.equipid, characters[0].equip2.equipid));
            Assert.Null(characters[0].equip3);

            Press(() => YJ.CharacterUseExpEquip(1, 2002, 1));
            SC_PlayerUseExpItem fed = Got<SC_PlayerUseExpItem>("RtCharacterUseExpEquip");
            Assert.Equal((0, 2002, 1, 1), (fed.result, fed.itemid, fed.itemcount, fed.persionid));
            Assert.Equal(100, Got<SC_PlayerCharacterAdd>("RtAddCharacter").characterInfolist.Single().exp);

            // The heroine's level 1 needs 50 exp and 50 gold.
            Press(() => YJ.characterLevelUp(1));
            SC_PlayerCharacterLevelUp up = Got<SC_PlayerCharacterLevelUp>("RtcharacterLevelUp");
            Assert.Equal((0, 1, 100, 2), (up.result, up.persionid, up.exp, up.level));
            Assert.Equal(950, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.money);

            Press(() => YJ.ChangeCharacterSkin(1, "yj_c1_lv2"));
            SC_PlayerChangeSkin skin = Got<SC_PlayerChangeSkin>("RtChangeCharacterSkin");
            Assert.Equal((0, 1, "yj_c1_lv2", ""), (skin.result, skin.persionid, skin.skin, skin.idle));
            Press(() => YJ.ChangeCharacterVideoSkin(1, "yj_c1_v2"));
            skin = Got<SC_PlayerChangeSkin>("RtChangeCharacterSkin");
            Assert.Equal(("yj_c1_lv2", "yj_c1_v2"), (skin.skin, skin.idle));

            // Compose 2: ten pieces 2004 and 800 gold unlock the second character.
            On(s => { s.AddItem(2004, 10); return 0; });
            Press(() => YJ.Compose(2));
            SC_SynthesisItem composed = Got<SC_SynthesisItem>("RtCompose");
            Assert.Equal((0, 2), (composed.result, composed.itemId));
            Assert.Equal(new[] { (1, 2004, 10) }, BagChanges());
            PlayerCharacterInfo second = Got<SC_PlayerCharacterAdd>("RtAddCharacter").characterInfolist.Single();
            Assert.Equal((2, 1), (second.persionid, second.unlock));
            Assert.Equal(150, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.money);
        }

        [Fact]
        public void AnOutfitIsUnlockedWithItsItemAndBecomesTheMainScene()
        {
            Press(() => YJ.GetWardrobeList());
            SC_PlayerClothesList clothes = Got<SC_PlayerClothesList>("RtGetWardrobeList");
            Assert.Equal(0, clothes.result);
            Assert.Equal(new[] { 1 }, clothes.clothesList);

            // Outfit 2 costs one rose (2001), owned.
            Press(() => YJ.UnlockWardrobe(2));
            Assert.Equal(0, Got<SC_UnlockClothes>("RtUnlockWardrobe").result);
            Assert.Equal(new[] { (1, 2001, 1) }, BagChanges());
            Assert.Equal(new[] { 2 }, Got<SC_AddClothes>("RtAddWardrobe").clothesList);

            Press(() => YJ.ChangeIndexBg(2));
            SC_PlayerChangeSceneId scene = Got<SC_PlayerChangeSceneId>("RtChangeIndexBg");
            Assert.Equal((0, 2), (scene.result, scene.sceneid));
            Assert.Equal(2, On(s => s.Player.mainsceneid));
        }

        [Fact]
        public void TheGalleryBuysAMemoryAndUnlocksReplaysForDiamonds()
        {
            Press(() => YJ.GetGalleryList());
            SC_PlayerMemory gallery = Got<SC_PlayerMemory>("RtGetGalleryList");
            Assert.Equal(0, gallery.result);
            Assert.Equal(new[] { 1 }, gallery.memorylist);

            // Memory 2: 30 diamonds.
            Press(() => YJ.GalleryBuyMomeryVideo(2));
            Assert.Equal(0, Got<SC_MomoryUnLocked>("RtGalleryBuyMomery").result);
            Assert.Equal(new[] { 2 }, Got<SC_AddMemory>("RtAddGallery").memorylist);
            Assert.Equal(70, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.crystal);

            // Replays: 50 diamonds.
            Press(() => YJ.GalleryUnLockHy());
            Assert.Equal(0, Got<SC_PlayerMainVideoUnlocked>("RtGalleryUnLockHy").result);
            PlayerInfo me = Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo;
            Assert.Equal((20, 1), (me.crystal, me.videounlock));
        }

        [Fact]
        public void LuckDrawsChargeTheirDiamondsAndDrawAsOftenAsAsked()
        {
            On(s => s.Player.crystal = 550);

            // One girl draw, 100 diamonds: a piece (2003/2004) or 100 gold.
            Press(() => YJ.LuckdrawGirl(1));
            SC_RollLotteryCharacter girl = Got<SC_RollLotteryCharacter>("RtLuckdrawGirl");
            Assert.Equal((0, 1), (girl.result, girl.count));
            RewardItem draw = girl.itemList.Single();
            Assert.True(draw.gold == 100 || (draw.itemid == 2003 || draw.itemid == 2004) && draw.itemcount > 0);
            Assert.Equal(450, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.crystal);

            // Ten equipment draws, 450 diamonds: items 2001/2002.
            Press(() => YJ.LuckdrawEquip(10));
            SC_RollLotteryEquip equip = Got<SC_RollLotteryEquip>("RtLuckdrawEquip");
            Assert.Equal((0, 10, 10), (equip.result, equip.count, equip.itemList.Length));
            Assert.All(equip.itemList, d => Assert.Contains(d.itemid, new[] { 2001, 2002 }));
            Assert.Equal(0, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.crystal);
        }

        [Fact]
        public void TheRankListsComeInFavourOrderAndGivingFavourSpendsRoses()
        {
            Press(() => YJ.GetCurrentRankList());
            CharacterFavorInfo[] now = Got<SC_CharacterFavorRankList>("RtGetCurrentRankList").characterFavorList;
            Assert.Equal(new[] { (1, 1, 1200, "星光"), (2, 2, 800, "晚风") }, now.Select(f => (f.idx, f.characterid, f.totalfaovrpoint, f.topname)));
            Press(() => YJ.GetLastRankList());
            CharacterFavorInfo[] last = Got<SC_LastCharacterFavorRankList>("RtGetLastRankList").lastcharacterFavorList;
            Assert.Equal(new[] { (1, 1500, 420), (2, 900, 260) }, last.Select(f => (f.characterid, f.totalfaovrpoint, f.topfaovrpoint)));

            // No free votes: two roses (rankFavorItemID 2001).
            Press(() => YJ.RankListFavor(2, 2));
            SC_CharacterFavor favour = Got<SC_CharacterFavor>("RtRankListFavor");
            CharacterFavorInfo mine = favour.characterFavorList;
            Assert.Equal((0, 2, 802, 2, 2), (favour.result, mine.characterid, mine.totalfaovrpoint, mine.myfaovrpoint, mine.addpoint));
            Assert.Empty(favour.rewarditems);
            Assert.Equal(new[] { (1, 2001, 2) }, BagChanges());
        }

        [Fact]
        public void AnInvitationUnlocksAClothInvitesAndVotesALabel()
        {
            On(s => s.Player.crystal = 200);

            // Character 2's cloth 1: 100 diamonds.
            Press(() => YJ.InvitationUnlockChother(2, 1));
            SC_InvitationClothUnlock cloth = Got<SC_InvitationClothUnlock>("RtInvitationUnlockChother");
            Assert.Equal((0, 2, 1), (cloth.result, cloth.character, cloth.clothid));
            Assert.Equal(100, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.crystal);

            // One unit of time at 100 diamonds gives one label vote.
            Press(() => YJ.Invitation(2, 1, "今晚有空吗", 1));
            SC_Invitation invited = Got<SC_Invitation>("RtInvitation");
            Assert.Equal((0, "今晚有空吗"), (invited.result, invited.linename));
            Assert.Equal(0, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.crystal);

            Press(() => YJ.InvitationLabel(2, 2));
            SC_InvitationLable label = Got<SC_InvitationLable>("RtInvitationLabel");
            Assert.Equal((0, 2), (label.result, label.lableid));

            Press(() => YJ.GetInvitationInfo());
            SC_PlayerInvitationInfo info = Got<SC_PlayerInvitationInfo>("RtGetInvitationInfo");
            Assert.Equal((0, 0, 1, 1), (info.result, info.mylablenum, info.mytimecount, info.unlocked));
            Assert.Equal((1, On(s => s.Player.name), 1), (info.invitationranklist.Single().idx, info.invitationranklist.Single().name, info.invitationranklist.Single().timecount));
            Assert.Equal(new[] { 1 }, info.clothlist);
            Assert.Equal(new[] { (2, 1) }, info.labellist.Select(l => (l.id, l.count)));
        }

        [Fact]
        public void ADailyTaskSpendsPowerAndFinishesOnceItsTimeIsOver()
        {
            Press(() => YJ.StartDaily(1));
            SC_ProcessDaily started = Got<SC_ProcessDaily>("RtStartDaily");
            Assert.Equal((0, 1, 600), (started.result, started.type, started.secend));
            Assert.Equal(95, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.power);

            // Ten minutes later.
            On(s => s.DailyStart = s.DailyStart.AddSeconds(-600));
            Press(() => YJ.FinishDaily(1));
            SC_FinishDaily finished = Got<SC_FinishDaily>("RtFinishDaily");
            Assert.Equal((0, 1, 5), (finished.result, finished.type, finished.value));
            Assert.Equal(5, Got<SC_PlayerInfo>("RtGetMyInfo").playerinfo.favor);
        }
    }
}
