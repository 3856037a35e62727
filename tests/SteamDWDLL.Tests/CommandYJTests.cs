/*
 * Drives the YJ scene end to end against the Server from Flow.StartServer. The constructor
 * replaces the YJ callback's reply queue with a synchronized wrapper around Recorder. Every reply
 * entry put in that queue is then also copied into Seen, which is never drained. Press stores how
 * many entries Seen held before a click. Handled<T> searches only the entries after that mark and
 * waits until the live queue is empty, which means the Rt* handler has consumed the entry. Failure
 * paths are forced by editing server.State under its lock, and Dispose fails the test if Boot
 * collected any exception.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GameServer;
using RenveVik;
using TalsaTo;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The YJ scene's jobs against the server stand-in. Each test goes into the game as the host
    /// does (Flow), with the YJ scene open and loaded, presses the screen's own button (or calls
    /// what that button's handler calls where a list item stands between) and checks what the
    /// client keeps or shows after the reply's Rt* handler of CommandYJ ran, against the reply.
    /// </summary>
    public class CommandYJTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the server is already running
        /// when the constructor passes it to Flow.OpenLogin.
        /// </summary>
        private readonly Server server = Flow.StartServer();
        private readonly Boot boot;
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test starts with its own empty
        /// recorder and its own history.
        /// </summary>
        private readonly Recorder recorder = new Recorder();
        /// <summary>
        /// Count of Seen at the most recent Press. Handled skips this many entries, so a reply to
        /// an earlier press cannot satisfy a later wait. For example, if Seen holds 5 entries when
        /// a button is pressed, the search starts at index 5.
        /// </summary>
        private int mark;

        /// <summary>The reply queue's own storage, keeping a copy of every entry put in it.</summary>
        private sealed class Recorder : Queue
        {
            /// <summary>
            /// Never dequeued, so it keeps the full reply history while the base queue is emptied
            /// by the handler. Being concurrent, it can be counted and enumerated without taking
            /// the queue's lock.
            /// </summary>
            public readonly ConcurrentQueue<ArrayList> Seen = new ConcurrentQueue<ArrayList>();

            /// <summary>
            /// Entries are copied into Seen before base.Enqueue. An entry is therefore already
            /// recorded by the time a consumer can dequeue it. The cast makes any entry that is not
            /// an ArrayList throw here, before it reaches the base queue.
            /// </summary>
            public override void Enqueue(object obj)
            {
                Seen.Enqueue((ArrayList)obj);
                base.Enqueue(obj);
            }
        }

        /// <summary>
        /// Each step needs the one before it: the login screen, then the start screen, then
        /// entering the game. Only after that does the YJ callback hold a reply queue that can be
        /// swapped.
        /// </summary>
        public CommandYJTests()
        {
            boot = Flow.OpenLogin(server);
            Flow.ToStartScreen();
            Flow.EnterGame(server);
            // The handler sits in a private instance field named "yj" on NetCallBack, so it is
            // read through reflection from the live callback object.
            NetCallbackYJ handler = (NetCallbackYJ)typeof(NetCallBack).GetField("yj", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MyGirl.netMgr.callBack);
            // The queue must be empty before it is replaced. Otherwise replies already waiting in
            // the old queue would never be handled or recorded.
            Assert.Empty(handler._paramQueue);
            // The Synchronized wrapper forwards Enqueue to recorder under a lock, so the virtual
            // override runs for every entry. recorder.Count still reflects what is left to handle.
            handler._paramQueue = Queue.Synchronized(recorder);
        }

        /// <summary>
        /// The boot is disposed first, then the server is stopped. Only after both comes the
        /// assertion, so a failing assertion cannot leave the server running.
        /// </summary>
        public void Dispose()
        {
            boot.Dispose();
            server.Stop();
            // Fails the test if Boot recorded any exception during its frames, even when every
            // assertion in the test passed.
            Assert.Empty(Boot.Exceptions());
        }

        /// <summary>
        /// Read anew from MyGirl.sceneMgr on each access rather than cached, so it always reflects
        /// the scene object present at that moment.
        /// </summary>
        private static YJUi Ui
        {
            get { return MyGirl.sceneMgr.yj.ui; }
        }

        /// <summary>
        /// Also read on each access, so it always returns the data object the scene holds now.
        /// </summary>
        private static YJData Data
        {
            get { return MyGirl.sceneMgr.yj.data; }
        }

        /// <summary>Presses a button: what is handled from now on is its answer.</summary>
        private void Press(Button button)
        {
            // Wraps the click in a delegate so the mark is taken in the same place for buttons and
            // for handler calls.
            Press(() => Flow.Click(button));
        }

        private void Press(Action press)
        {
            // The mark is set before the press. Replies produced during the click itself are
            // therefore still found by Handled.
            mark = recorder.Seen.Count;
            press();
        }

        /// <summary>A button's own click handler (private), where a list item stands between.</summary>
        private static void Click(object owner, string handler, params object[] args)
        {
            // The handler is looked up by name alone. An overloaded name would make GetMethod
            // throw, and an exception inside the handler comes back wrapped by Invoke. args must
            // match the handler's parameters.
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Runs frames until a reply for the named CommandYJ handler came after the last press
        /// and the handler ran; that reply.
        /// </summary>
        private T Handled<T>(string handler)
        {
            // Holds the match across the frames run by Boot.Until, so the reply found in the last
            // check is the one returned.
            ArrayList entry = null;
            // Fails with the handler's name when Boot.Until gives up before the condition holds.
            Assert.True(Boot.Until(() =>
            {
                // Entries are indexed as [1] for the handler name and [2] for the reply object.
                // FirstOrDefault returns the earliest match after the mark, so two Handled calls
                // for the same name without a new Press return the same reply.
                entry = recorder.Seen.Skip(mark).FirstOrDefault(e => (string)e[1] == handler);
                // A match alone is not enough. recorder.Count reaching zero means the base queue
                // was drained, so the handler for this entry has already run on the client. For
                // example, with RtSign and RtGetSignInfo recorded but one still queued, the wait
                // goes on.
                return entry != null && recorder.Count == 0;
            }), handler + " not handled");
            // IsType demands the exact runtime type, so a subclass of T fails here.
            return Assert.IsType<T>(entry[2]);
        }

        /// <summary>A private field of a screen (the list of items it made, the tip page open).</summary>
        private static T Kept<T>(object owner, string field)
        {
            // Finds only non-public instance fields declared on the runtime type, not private
            // fields of its base classes. A missing name makes GetValue throw. The cast unboxes
            // value-type fields such as int and bool.
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>The YJ tip page open now, or null.</summary>
        private static YJUiTipPage TipPage()
        {
            // Reads the private tipPage field of the tip controller, which is null when no page is
            // open.
            return Kept<YJUiTipPage>(Ui.tip, "tipPage");
        }

        /// <summary>The text of the YJ tip page open now, or null.</summary>
        private static string Tip()
        {
            YJUiTipPage page = TipPage();
            // The null check lets tests compare the result with Assert.Equal even when no tip
            // appeared.
            return page == null ? null : page.tipText.text;
        }

        /// <summary>Presses OK on the open YJ tip.</summary>
        private void TipOk()
        {
            // Uses Press, so a reply sent after the confirmation is looked up from this point on.
            // It throws when no tip page is open.
            Press(TipPage().okBtn);
        }

        /// <summary>The live rows a page's list built into its scroll content.</summary>
        private static T[] ShownIn<T>(ScrollRect list)
        {
            // GetComponentsInChildren leaves out inactive objects by default, so pooled rows that
            // are hidden are not counted.
            return list.content.gameObject.GetComponentsInChildren<T>();
        }

        /// <summary>How many requests of a kind the game server got.</summary>
        private int RequestsOf(ProtocolClient.ModuleEnum kind)
        {
            // A request's id is compared with the enum value cast to short. Every game request the
            // server logged is counted, including those from before the current test step.
            return server.GetRequests("game").Count(r => r.id == (short)kind);
        }

        /// <summary>The stats a story choice's script changes, in the role and in the plot copy.</summary>
        private static readonly string[] Stats = { "favor", "heart", "talent", "health", "gHeart", "gHot", "gCharm" };

        /// <summary>Those stats of the role or the plot copy.</summary>
        private static int[] StatsOf(object holder)
        {
            // GetField without flags finds public fields only. Each field must hold an int or the
            // cast throws. The result follows the order of Stats, so two arrays from different
            // holders compare field by field.
            return Stats.Select(s => (int)holder.GetType().GetField(s).GetValue(holder)).ToArray();
        }

        /// <summary>Opens the story line from the index and presses its play button.</summary>
        private SC_PlayerProcessScheme PressPlay()
        {
            // The index's love button opens the story line, and the story line's own love button
            // then asks to run the current event.
            Press(Ui.index.bottomMenu.loveBtn);
            Press(Ui.stroyLine.loveBtn);
            // This second Press moved the mark, so the reply returned is the one to the story
            // line's button.
            return Handled<SC_PlayerProcessScheme>("RtStroyLineRun");
        }

        /// <summary>Plays the open plot to its end: the background on plain lines, a choice where offered.</summary>
        private void PlayToTheEnd(Action<YJUiStroyPlotSelectListBtn> choose = null)
        {
            // The plot opens some frames after the run reply, so its loop starts only once the
            // plot is active.
            Assert.True(Boot.Until(() => Ui.stroy.plot.gameObject.activeSelf), "the plot did not open");
            // Capped at 50 steps, so a plot that never closes ends the loop. The closing assertion
            // then fails.
            for (int i = 0; i < 50 && Ui.stroy.plot.gameObject.activeSelf; i++)
            {
                // Re-read on each step because the select list rebuilds its buttons for every line
                // that offers a choice.
                List<YJUiStroyPlotSelectListBtn> choices = Kept<List<YJUiStroyPlotSelectListBtn>>(Ui.stroy.plot.selectList, "btnList");
                // Lines without choices advance through the background button. Where choices are
                // offered, the first one is passed to choose. By default it is clicked through its
                // private BtnClick inside Press, so the reply it causes counts as new.
                if (choices.Count == 0)
                {
                    Press(Ui.stroy.plot.bgBtn);
                }
                else
                {
                    (choose ?? (c => Press(() => Click(c, "BtnClick"))))(choices[0]);
                }
            }
            // The plot must have closed within the 50 steps.
            Assert.False(Ui.stroy.plot.gameObject.activeSelf);
        }

        /// <summary>The gallery's video cards of the tab open now.</summary>
        private static List<YJUiGalleryVideoListItem> GalleryCards()
        {
            // The list belongs to the video list of the tab shown now, so it must be read again
            // after switching tabs.
            return Kept<List<YJUiGalleryVideoListItem>>(Ui.gallery.videoList, "itemList");
        }

        /// <summary>Presses a tab of the gallery.</summary>
        private static void GalleryTab(YJUiGalleryBtnBar.BtnType type)
        {
            // Uses Flow.Click rather than Press, so switching tabs leaves the mark where it was.
            // First throws if no button carries that type.
            Flow.Click(Ui.gallery.btnBar.btnList.First(b => b.GetBtnType() == type).btn);
        }

        [Fact]
        public void RenamingKeepsTheNewNameAndAnEmptyNameSendsNothing()
        {
            // Opens the rename page directly, because the OK button acts on its input field.
            Ui.rename.Open();
            // With the input still empty, OK produces only the tip, and no reply is awaited.
            Press(Ui.rename.okBtn);
            Assert.Equal("昵称不能為空", Tip());

            Ui.rename.renameInput.text = "星河";
            Press(Ui.rename.okBtn);
            // The new name is written straight into the input before OK, and the reply's result of
            // 0 leads to the success tip.
            SC_ModifyName renamed = Handled<SC_ModifyName>("RtRename");
            Assert.Equal(0, renamed.result);
            Assert.Equal("昵称修改成功", Tip());
            Assert.False(Ui.rename.gameObject.activeSelf);
            // The rename is followed by a player info refresh, and only after that handler ran
            // does the role carry the new nickname.
            Handled<SC_PlayerInfo>("RtGetMyInfo");
            Assert.Equal(renamed.nickname, Data.role.name);
        }

        [Fact]
        public void TheIndexHeaderShowsThePlayerInfoThatComesAfterBuyingPower()
        {
            YJUiMyInfo header = Ui.index.myInfo;
            // The first header item's add button asks for confirmation first. Flow.Click is used
            // because nothing is sent until OK.
            Flow.Click(header.itemList[0].addBtn);
            Assert.StartsWith("您是否花费", Tip());
            TipOk();
            // OK is pressed through TipOk, so this info reply is the one that follows the
            // purchase.
            PlayerInfo me = Handled<SC_PlayerInfo>("RtGetMyInfo").playerinfo;
            Assert.Equal(me.crystal, Data.role.diamond);
            // The header items show power, money and crystal in that order, each as the reply's
            // number written as text.
            Assert.Equal(new[] { me.power, me.money, me.crystal }.Select(v => v.ToString()), header.itemList.Select(i => i.valText.text));
        }

        [Fact]
        public void SigningInKeepsTheDayAndASecondPressSendsNothing()
        {
            // The sign page opens with its tip image visible, meaning a sign-in is due.
            Flow.Click(Ui.index.leftMenu.signBtn);
            Assert.True(Ui.index.leftMenu.signBtnTipImg.gameObject.activeSelf);
            Press(Ui.index.sign.itemList[0].itemBtn);
            Handled<SC_PlayerSign>("RtSign");
            SC_PlayerSignInfo info = Handled<SC_PlayerSignInfo>("RtGetSignInfo");
            // The day and type kept in sign data must match the info reply that follows the sign.
            Assert.Equal((info.day, info.type), (Data.sign.GetDay(), Data.sign.GetType()));
            Assert.False(Ui.index.leftMenu.signBtnTipImg.gameObject.activeSelf);

            // Counts every game request so far. A second click on the same day must add none
            // within five frames.
            int sent = server.GetRequests("game").Count();
            Flow.Click(Ui.index.sign.itemList[0].itemBtn);
            Boot.Frames(5);
            Assert.Equal(sent, server.GetRequests("game").Count());
        }

        [Fact]
        public void ABuyInTheShopClosesTheBuyPageAndTooFewDiamondsShowTheTip()
        {
            Flow.Click(Ui.index.bottomMenu.shopBtn);
            // The third tab of the shop bar is opened, and its first live row is the item bought
            // below.
            Flow.Click(Ui.shop.btnBar.btnList[2].btn);
            YJUiShopEquipListItem book = Ui.shop.equipList.equipScroll.content.gameObject.GetComponentsInChildren<YJUiShopEquipListItem>().First();
            Flow.Click(book.itemBtn);
            // The add button raises the quantity before buying.
            Flow.Click(Ui.shop.equipBuy.addBtn);
            Press(Ui.shop.equipBuy.buyBtn);
            SC_MarketItem bought = Handled<SC_MarketItem>("RtShopBuy");
            Assert.Equal(0, bought.result);
            Assert.False(Ui.shop.equipBuy.gameObject.activeSelf);
            SC_MarketChargeList list = Handled<SC_MarketChargeList>("RtGetShopList");
            // After the buy, the shop list is fetched again. The kept buy count for the item must
            // equal the count in that list.
            Assert.Equal(list.buyitemList.Single(b => b.itemid == bought.id).itemcount, Data.shop.GetBuyCount(bought.id));

            // server.State is changed only under its own lock, here and in every test below.
            lock (server.State)
            {
                // With no crystal left on the server, the same purchase fails.
                server.State.Player.crystal = 0;
            }
            Flow.Click(book.itemBtn);
            Press(Ui.shop.equipBuy.buyBtn);
            // The server answers -3 here, which the client turns into the shortage tip and a
            // closed buy page.
            Assert.Equal(-3, Handled<SC_MarketItem>("RtShopBuy").result);
            Assert.Equal("购买失败：钻石不足", Tip());
            Assert.False(Ui.shop.equipBuy.gameObject.activeSelf);
        }

        [Fact]
        public void AChargeSendsTheOrderAndTheDiamondsStayAsTheyWere()
        {
            int diamonds = Data.role.diamond;
            Flow.Click(Ui.index.bottomMenu.shopBtn);
            YJUiShopBuyPageItem first = Ui.shop.buyPage.itemList[0];
            Press(first.itemBtn);
            // The charge goes out as an HTTP order rather than a game message, so the test waits
            // for the server to log a hit whose path ends in /createorder.php.
            Assert.True(Boot.Until(() => server.GetHttpHits().Any(h => h.path.EndsWith("/createorder.php"))), "no charge order");
            lock (server.State)
            {
                // The single order must carry the id of the first item in shop list 1, the list
                // the buy page's first item comes from.
                Assert.Equal(MyGirl.configMgr.yj.GetShopList(1)[0].id.ToString(), server.State.Orders.Single().buyId);
            }
            // The condition never holds, so this simply runs frames for the full budget of 300. A
            // late payment reply would have time to arrive.
            Boot.Until(() => false, 300);
            // Neither the role's diamonds nor the shop header changed, since no payment was
            // confirmed.
            Assert.Equal(diamonds, Data.role.diamond);
            Assert.Equal(diamonds.ToString(), Ui.shop.myInfo.itemList[1].valText.text);
            // Checks every entry recorded since the press, not just the first, for a payment or
            // info reply.
            Assert.DoesNotContain(recorder.Seen.Skip(mark), e => (string)e[1] == "RtPaymentDone" || (string)e[1] == "RtGetMyInfo");
        }

        [Fact]
        public void TheMoonCardGivesItsRewardOnceBoughtAndSaysSoWithoutOne()
        {
            Flow.Click(Ui.index.topMenu.moonCardBtn);
            Press(Ui.index.moonCard.getBtn);
            // Without days on the card the server answers -2, shown as the failure tip.
            Assert.Equal(-2, Handled<SC_PlayerVipReward>("RtMoonCardReward").result);
            Assert.Equal("领取奖励失败：月卡已过期或未购买", Tip());

            lock (server.State)
            {
                // Giving the card 30 days lets the same button succeed.
                server.State.MoonCardDays = 30;
            }
            Press(Ui.index.moonCard.getBtn);
            Assert.Equal(0, Handled<SC_PlayerVipReward>("RtMoonCardReward").result);
            Assert.Equal("领取成功", Tip());
            SC_PlayerVipInfo info = Handled<SC_PlayerVipInfo>("RtGetMoonCardInfo");
            // The day text shows remainday from the info reply that follows the reward.
            Assert.Equal(info.remainday.ToString(), Ui.index.moonCard.dayText.text);
            // Once claimed, the get button is hidden.
            Assert.False(Ui.index.moonCard.getBtn.gameObject.activeSelf);
        }

        [Fact]
        public void LinkingWeChatIsKeptAndASecondLinkIsRefused()
        {
            Flow.Click(Ui.index.leftMenu.bindBtn);
            YJUiBindInfo bind = Ui.index.bindAcc;
            // The name and password texts are set directly before the bind button is pressed.
            bind.userNameText.text = "lin";
            bind.passwordText.text = "wx-1001";
            Press(bind.bindBtn);
            Assert.Equal(0, Handled<SC_LinkWeChat>("RtLinkWechat").result);
            Assert.Equal("綁定成功", Tip());
            // A successful link stores the name under the BindAccount preference.
            Assert.Equal("lin", PlayerPrefs.GetString("BindAccount"));

            // A second press shows the refusal tip without waiting for any reply.
            Flow.Click(bind.bindBtn);
            Assert.Equal("不可重複綁定", Tip());
            // PlayerPrefs outlive the test instance, so the BindAccState key is removed at the
            // end. BindAccount is left in place.
            PlayerPrefs.DeleteKey("BindAccState");
        }

        [Fact]
        public void TheGuideSavesItsFinishedStepAndEnds()
        {
            // A fresh game starts inside the guide.
            Assert.True(Ui.guide.IsGuideNow());
            Flow.Click(Ui.index.bottomMenu.loveBtn);
            // The guide page appears only some frames after the love button is clicked.
            Assert.True(Boot.Until(() => Ui.guide.page.gameObject.activeSelf), "no guide step shown");
            // Pressing the guide's background finishes the step, and the saved step's reply with
            // result 0 ends the guide.
            Press(Ui.guide.page.bgBtn);
            Assert.Equal(0, Handled<SC_PlayerGuideStep>("RtSaveGuide").result);
            Assert.False(Ui.guide.IsGuideNow());
        }

        [Fact]
        public void LoggingOutFromTheSettingsShowsTheWaitMask()
        {
            Flow.Click(Ui.index.topMenu.setBtn);
            Assert.True(Ui.index.gameSet.gameObject.activeSelf);
            Flow.Click(Ui.index.gameSet.logoutBtn);
            Boot.Frames(5);
            // Find returns null when no "WaitMask(Clone)" child exists under the YJ root, and the
            // next line then throws.
            Transform mask = MyGirl.sceneMgr.yj.resources.GetYJRoot().Find("WaitMask(Clone)");
            Assert.Equal("退出中", mask.Find("TipText").GetComponent<Text>().text);
        }

        [Fact]
        public void ClaimingAFinishedActivityMarksItTakenAndAnUnfinishedOneOffersOnlyTheWayThere()
        {
            Press(Ui.index.leftMenu.activityBtn);
            YJUiActivity page = Ui.index.activity;
            YJUiActivityTitleItem[] titles = ShownIn<YJUiActivityTitleItem>(page.titleList);
            // Live title rows must follow the activity data in the same order.
            Assert.Equal(Data.activity.GetList().Select(a => a.title), titles.Select(t => t.nameText.text));
            // FindIndex returns -1 when no activity has the state, and indexing titles with -1
            // then throws.
            int done = Data.activity.GetList().FindIndex(a => a.state == (int)YJDataActivity.ItemState.CAN_GET);
            int running = Data.activity.GetList().FindIndex(a => a.state == (int)YJDataActivity.ItemState.CANNOT_GET);

            Click(titles[running], "ItemBtnClick");
            // An unfinished activity hides the prize button and shows only the button leading to
            // its page.
            Assert.False(page.infoPage.prizeBtn.gameObject.activeSelf);
            Assert.True(page.infoPage.goPageBtn.gameObject.activeSelf);

            Click(titles[done], "ItemBtnClick");
            Assert.True(page.infoPage.prizeBtn.gameObject.activeSelf);
            int id = Data.activity.GetList()[done].ID;
            Press(page.infoPage.prizeBtn);
            // The add-list reply may hold several activities, but only the claimed one is checked.
            PlayerBillActivity claimed = Handled<SC_BillActivityAddList>("RtActivityAdd").playeractivitylist.Single(a => a.id == id);
            Assert.Equal(claimed.state, Data.activity.GetItem(id).state);
            Assert.Equal((int)YJDataActivity.ItemState.GETED, Data.activity.GetItem(id).state);
            // A taken activity also hides the button leading to its page.
            Assert.False(page.infoPage.goPageBtn.gameObject.activeSelf);
        }

        [Fact]
        public void AGiftCodeShowsItsRewardsAWrongOneTheInvalidTipAndAnEmptyOneSendsNothing()
        {
            Press(Ui.index.gameSet.exchangeBtn);
            YJUiExchange page = Ui.index.exchange;
            // OK with nothing typed only switches to the input view, and sends nothing.
            Press(page.ok);
            Assert.True(page.inputView.activeSelf);

            page.inputkey.text = "NOT-A-CODE";
            Press(page.ok);
            // Any non-zero result shows the invalid-code tip.
            Assert.NotEqual(0, Handled<SC_PlayerApplyKey>("RtExchange").result);
            Assert.Equal("无效的礼包码", Tip());

            page.inputkey.text = "YJ2024";
            Press(page.ok);
            SC_PlayerApplyKey key = Handled<SC_PlayerApplyKey>("RtExchange");
            Assert.True(page.OkView.activeSelf);
            // Each reward line reads as the equipment name, "X", and the count. Only as many name
            // texts as there are rewards are compared.
            Assert.Equal(key.applykeyList.Select(i => MyGirl.configMgr.yj.GetEquip(i.itemid).name + "X" + i.itemcount),
                page.itemNameList.Take(key.applykeyList.Length).Select(t => t.text));
            // Exactly two key requests reached the server, for the wrong code and the right one.
            // The empty press added none.
            Assert.Equal(2, RequestsOf(ProtocolClient.ModuleEnum.CS_PlayerApplyKey));
        }

        [Fact]
        public void UsingAnItemFromTheBagTakesItOutOfTheListAndACountOfZeroShowsTheFailure()
        {
            Press(Ui.index.bottomMenu.bagBtn);
            // The item used is the one the config names as expItemID.
            int book = MyGirl.configMgr.yj.GetBase().expItemID;
            int before = Data.bag.GetItemCount(book);
            // Single fails if the bag shows that item in more or fewer than one live row.
            YJUiBagItem row = ShownIn<YJUiBagItem>(Ui.bag.list.equipScroll).Single(r => r.GetEquipID() == book);
            Assert.Equal("x" + before, row.countText.text);

            Click(row, "ItemClick");
            Assert.True(Ui.bag.equipUse.gameObject.activeSelf);
            Press(Ui.bag.equipUse.useBtn);
            SC_PlayerItemChange change = Handled<SC_PlayerItemChange>("RtEquipChange");
            Assert.Equal(0, Handled<SC_PlayerUseItem>("RtUseEquip").result);
            // The change reply's itemcount is the amount taken away. For example, 5 before and a
            // change of 1 leave 4.
            Assert.Equal(before - change.itemList.Single(i => i.itemid == book).itemcount, Data.bag.GetItemCount(book));
            // The row is looked up again because the list is rebuilt after the change, and its
            // text must show the new count.
            row = ShownIn<YJUiBagItem>(Ui.bag.list.equipScroll).Single(r => r.GetEquipID() == book);
            Assert.Equal("x" + Data.bag.GetItemCount(book), row.countText.text);

            Click(row, "ItemClick");
            // A count of 0 is still sent, and the non-zero result is shown in the tip after the
            // failure text.
            Ui.bag.equipUse.useInput.text = "0";
            Press(Ui.bag.equipUse.useBtn);
            SC_PlayerUseItem failed = Handled<SC_PlayerUseItem>("RtUseEquip");
            Assert.NotEqual(0, failed.result);
            Assert.Equal("道具使用失败：" + failed.result, Tip());
        }

        [Fact]
        public void TheWeChatVideoChatItemIsSpentWithTheIdTypedTwiceAndAnEmptyIdShowsTheTip()
        {
            Press(Ui.index.bottomMenu.bagBtn);
            YJUiEquipWeiXinUse page = Ui.bag.equipWeiXinUse;
            // Opens the use page through the bag row whose item has the WeiXin use type, by
            // calling the row's private ItemClick.
            Click(ShownIn<YJUiBagItem>(Ui.bag.list.equipScroll).Single(i => i.equipItem.GetUseType() == YJDataEquipDef.USE_TYPE_WEIXIN), "ItemClick");
            // OK with both inputs empty shows the tip and sends nothing.
            Press(page.okBtn);
            Assert.Equal("微信号不能为空", Tip());

            // Both inputs must carry the same id for the request to go out.
            page.weiXinInput.text = page.weiXinAgainInput.text = "wx_star";
            Press(page.okBtn);
            Assert.Equal(0, Handled<SC_WXVideoChat>("RtUseWeiXinEquip").result);
            Assert.Equal("颜佳接受了你的邀请", Tip());
            // A successful result closes the use page.
            Assert.False(page.gameObject.activeSelf);
        }

        [Fact]
        public void AMailIsReadItsAttachmentTakenAndItIsDeletedWhileDeletingNoneSendsNothing()
        {
            Press(Ui.index.bottomMenu.mailBtn);
            YJUiMailListItem[] rows = ShownIn<YJUiMailListItem>(Ui.mail.itemScroll);
            // Live rows follow the mail data's order, compared by title.
            Assert.Equal(Data.mail.GetMailList().Select(m => m.title), rows.Select(r => r.titleText.text));
            // The first row whose mail carries at least one attachment is the one read, emptied
            // and deleted.
            YJUiMailListItem row = rows.First(r => Data.mail.GetMailList().Single(m => m.ID == r.GetMailID()).equip.Count > 0);

            // The row's handler is called inside Press, so the read reply is looked up from this
            // click.
            Press(() => Click(row, "ItemBtnClick"));
            SC_ReadMail read = Handled<SC_ReadMail>("RtReadMail");
            Assert.Equal(read.content, Ui.mail.readPage.descText.text);

            Press(Ui.mail.readPage.getBtn);
            // The attachment reply lists the mails whose attachments were taken, here only the one
            // read.
            int taken = Handled<SC_GetMailAttachment>("RtGetMail").mailId.Single();
            Assert.Equal(row.GetMailID(), taken);
            // Taking the attachment leaves the mail in state 2.
            Assert.Equal(2, Data.mail.GetMailState(taken));
            Assert.True(row.readIcon.gameObject.activeSelf);

            // This first press on delete, with nothing selected, sends no request.
            Press(Ui.mail.delBtn);
            Click(row, "SelectBtnClick");
            // After the row's select handler marks it, the second press on delete sends the one
            // id.
            Press(Ui.mail.delBtn);
            SC_DeleteMail deleted = Handled<SC_DeleteMail>("RtDelMail");
            Assert.Equal(new[] { taken }, deleted.mailId);
            Assert.DoesNotContain(Data.mail.GetMailList(), m => m.ID == taken);
            // The list loses exactly one live row.
            Assert.Equal(rows.Length - 1, ShownIn<YJUiMailListItem>(Ui.mail.itemScroll).Length);
            // Only one delete request was sent over both presses.
            Assert.Equal(1, RequestsOf(ProtocolClient.ModuleEnum.CS_DeleteMail));
        }

        [Fact]
        public void AnEquipmentDrawShowsWhatCameOutAndACharacterDrawShortOfDiamondsShowsTheShortage()
        {
            Press(Ui.index.bottomMenu.luckDrawBtn);
            YJUiLuckDraw page = Ui.luckDraw;
            Press(page.equipOneBtn);
            SC_RollLotteryEquip drawn = Handled<SC_RollLotteryEquip>("RtLuckdrawEquip");
            Assert.True(page.equipOnePage.gameObject.activeSelf);
            // The single-draw page names the first item of the reply.
            Assert.Equal(MyGirl.configMgr.yj.GetEquip(drawn.itemList[0].itemid).name, page.equipOnePage.equipItem.nameText.text);

            // The info refresh after the draw must be handled before the diamond count is compared
            // with the character draw's price.
            Handled<SC_PlayerInfo>("RtGetMyInfo");
            // Guards the next step: the diamonds left must be fewer than luckdrawGirlOne.
            Assert.True(Data.role.diamond < MyGirl.configMgr.yj.GetBase().luckdrawGirlOne);
            Press(page.girlOneBtn);
            // Pressing the character draw anyway yields a non-zero result and the shortage tip.
            Assert.NotEqual(0, Handled<SC_RollLotteryCharacter>("RtLuckdrawGirl").result);
            Assert.Equal("抽奖失败：钻石不足", Tip());
        }

        [Fact]
        public void TheRankListsShowTheRepliesAndRosesGiveFavourUntilNoneAreLeft()
        {
            Press(Ui.index.leftMenu.rankBtn);
            YJUiRank rank = Ui.index.rank;
            SC_CharacterFavorRankList current = Handled<SC_CharacterFavorRankList>("RtGetCurrentRankList");
            YJUiRankItem[] rows = ShownIn<YJUiRankItem>(rank.currentList);
            // Live rows follow the current list ordered by idx, compared by top name.
            Assert.Equal(current.characterFavorList.OrderBy(f => f.idx).Select(f => f.topname), rows.Select(r => r.topNameText.text));
            Flow.Click(rank.lastBtn);
            YJUiRankItem[] last = ShownIn<YJUiRankItem>(rank.lastList);
            // The last list must not be empty, or the order check below would pass with nothing
            // compared.
            Assert.NotEmpty(last);
            Assert.Equal(Data.rank.GetLastList().OrderBy(f => f.rank).Select(f => f.topName), last.Select(r => r.topNameText.text));
            Flow.Click(rank.currentBtn);

            YJUiRankItem row = rows[0];
            // Available votes are the rank favour items in the bag plus the role's free favours.
            int votes = Data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().rankFavorItemID) + Data.role.rankFavorFree;
            Assert.True(votes > 0);
            // The loop presses add votes + 1 times. For example, with 3 votes it presses 4 times
            // and the text still reads 3, so the count stops at what is available.
            for (int i = 0; i <= votes; i++)
            {
                Click(row, "AddBtnClick");
            }
            Assert.Equal(votes.ToString(), row.equipText.text);
            // Giving favour goes through the row's private handler inside Press, so the reply
            // belongs to this press.
            Press(() => Click(row, "FavorBtnClick"));
            CharacterFavorInfo given = Handled<SC_CharacterFavor>("RtRankListFavor").characterFavorList;
            Assert.Equal(row.GetCharacterID(), given.characterid);
            // The row shows the reply's own and total points. The field names are used as the
            // reply spells them.
            Assert.Equal(given.myfaovrpoint.ToString(), row.myPointText.text);
            Assert.Equal(given.totalfaovrpoint.ToString(), row.totalPoineText.text);

            // With every vote spent, a second give shows the shortage tip without waiting for a
            // reply.
            Click(row, "FavorBtnClick");
            Assert.Equal("点赞失败：点赞次数不夠", Tip());
        }

        [Fact]
        public void ThePlayButtonStartsTheCurrentEventsStoryAndADoneEventShowsTheFailTip()
        {
            // The event the story line treats as current.
            int current = Data.stroyLine.GetCurrentEventID();
            lock (server.State)
            {
                // Marking it finished on the server makes the next run request fail.
                server.State.FinishedSchemes.Add(current);
            }
            SC_PlayerProcessScheme refused = PressPlay();
            YJUiStroyLineItem item = Ui.stroyLine.GetItem(current);
            // The refused event stays selected and unmasked on the story line.
            Assert.True(item.selectImg.gameObject.activeSelf && !item.maskImg.gameObject.activeSelf);
            Assert.Equal(-2, refused.result);
            Assert.Equal("事件进行失败：事件已进行", Tip());
            // After a refusal the story does not open.
            Assert.False(Ui.stroy.gameObject.activeSelf);

            lock (server.State)
            {
                // Removing the mark lets the same button run the event.
                server.State.FinishedSchemes.Remove(current);
            }
            // The story line is still open after the refusal, so only its button is pressed again.
            Press(Ui.stroyLine.loveBtn);
            SC_PlayerProcessScheme run = Handled<SC_PlayerProcessScheme>("RtStroyLineRun");
            Assert.Equal(current, run.schemeid);
            Assert.True(Boot.Until(() => Ui.stroy.plot.gameObject.activeSelf), "the plot did not open");
            Assert.False(Ui.stroyLine.gameObject.activeSelf);
            // The plot opens on the first line of the story named in the reply.
            Assert.Equal(MyGirl.configMgr.yj.GetStroyInfo(run.storyid.ToString())[0].text, Ui.stroy.plot.contentText.text);
        }

        [Fact]
        public void AChoiceRunsItsScriptOnThePlotCopyAndTheEndShowsTheSettlementAndUnlocksTheNextEvent()
        {
            PressPlay();
            // The role's stats taken before the plot starts.
            int[] role = StatsOf(Data.role);
            string script = null;
            PlayToTheEnd(choice =>
            {
                // The chosen button's private config entry holds the script run by the choice.
                script = Kept<ConfigDefYJ.YJStoryChoose>(choice, "chooseData").result;
                // Until a choice is made, the plot copy matches the role.
                Assert.Equal(role, StatsOf(Data.plotCopy));
                Press(() => Click(choice, "BtnClick"));
                // The click runs the script on the plot copy only, and the role keeps its values.
                Assert.NotEqual(role, StatsOf(Data.plotCopy));
                Assert.Equal(role, StatsOf(Data.role));
            });
            // Fails if no choice with a script was offered, since the checks above would then
            // never have run.
            Assert.False(string.IsNullOrEmpty(script), "the story offers no choice with a script");

            // The finish reply comes after the plot ends, and its result of 0 opens the
            // settlement.
            SC_PlayerFinishScheme finish = Handled<SC_PlayerFinishScheme>("RtStroyLineFinish");
            Assert.Equal(0, finish.result);
            Assert.True(Ui.stroySettlement.gameObject.activeSelf);
            Assert.Equal(MyGirl.configMgr.yj.GetEvent(finish.affairid).tile, Ui.stroySettlement.stroyNameText.text);
            // The first settlement value shows the favour reward.
            Assert.Equal(finish.reward.favor.ToString(), Ui.stroySettlement.valueList[0].valueText.text);

            // The added event becomes the current one and is unlocked.
            SC_PlayerSchemeAdd next = Handled<SC_PlayerSchemeAdd>("RtStroyLineAdd");
            Assert.Equal(next.mainid, Data.stroyLine.GetCurrentEventID());
            Assert.True(Data.stroyLine.IsUnlock(next.mainid));
            // Single matches the item for the new event, or a last item whose IsLastEvent covers
            // it.
            YJUiStroyLineItem item = Ui.stroyLine.GetItemList().Single(i => i.GetEventID() == next.mainid || i.IsLast() && i.IsLastEvent(next.mainid));
            Assert.False(item.maskImg.gameObject.activeSelf);
            Assert.True(item.selectImg.gameObject.activeSelf);
        }

        [Fact]
        public void TheHeroinesChatOpensWaitsEachStepSendsTheChosenReplyAndFinishes()
        {
            // The first story's end starts the heroine's chat.
            PressPlay();
            PlayToTheEnd();
            SC_PlayerWechatStart start = Handled<SC_PlayerWechatStart>("RtWeiXinStart");
            Assert.True(Ui.message.gameObject.activeSelf && Ui.message.btnBar.IsSelectWeiXin());
            // The chat record is picked by person, event and story from the start reply, and it
            // starts in state 0.
            YJDataMessageWeiXin chat = Data.message.GetWeiXinList(start.personid).Single(w => w.eventID == start.affairid && w.stroyID == start.storyid);
            Assert.Equal(0, chat.state);
            // The heroine's row in the message page shows its tip image while the chat is open.
            YJUiMessageGirlListItem girl = Kept<List<YJUiMessageGirlListItem>>(Ui.message.girlList, "itemList").Single(g => g.GetGirlID() == start.personid);
            Assert.True(girl.tipImg.gameObject.activeSelf);
            // The story lines give the text each chat step draws.
            ConfigDefYJ.YJStory[] lines = MyGirl.configMgr.yj.GetStroyInfo(start.storyid.ToString());

            // Each step waits (time start, then time end until none is left), then is recorded and drawn.
            Handled<SC_PlayerWechatStartTime>("RtWeiXinTimeStart");
            Handled<SC_PlayerWechatFinishTime>("RtWeiXinTimeEnd");
            SC_PlayerWechatAdd step = Handled<SC_PlayerWechatAdd>("RtAddWeiXinRecord");
            // The recorded step must belong to the chat's step list.
            Assert.Contains(step.stepid, chat.stepList);
            List<YJUiMessageChatItem> bubbles = Kept<List<YJUiMessageChatItem>>(Ui.message.chatPage, "itemList");
            // The newest bubble shows that step's text.
            Assert.Equal(lines.First(l => l.id == step.stepid).text, bubbles.Last().contentText.text);

            YJUiMessageChatPageMsgBar bar = Ui.message.chatPage.msgBar;
            List<YJUiStroyPlotSelectListBtn> replies = Kept<List<YJUiStroyPlotSelectListBtn>>(bar, "selectBtnList");
            // Waits up to 8000 for reply buttons, since they come only after the step's wait.
            Assert.True(Boot.Until(() => replies.Count > 0, 8000), "no reply offered");
            // Sending with no reply chosen keeps the message text empty and the first reply button
            // visible.
            Press(bar.sendBtn);
            Assert.Equal("", bar.messageText.text);
            Assert.True(replies[0].gameObject.activeSelf);

            Click(replies[0], "BtnClick");
            // Choosing a reply copies its text into the message bar, and sending it finishes the
            // chat.
            Assert.Equal(replies[0].contentText.text, bar.messageText.text);
            Press(bar.sendBtn);
            SC_PlayerWechatFinish finish = Handled<SC_PlayerWechatFinish>("RtWeiXinFinish");
            // The chat record takes the finish value from the reply, and the heroine's tip image
            // is hidden.
            Assert.Equal(finish.finish, chat.state);
            Assert.False(girl.tipImg.gameObject.activeSelf);
            // The last bubble shows the last step in the chat's list.
            Assert.Equal(lines.First(l => l.id == chat.stepList.Last()).text, bubbles.Last().contentText.text);
        }

        [Fact]
        public void TheFlowerGivesTheHeroineExpThatLevelsHerUpAndWithoutFlowersTheShopIsOffered()
        {
            ConfigDefYJ.YJBase basic = MyGirl.configMgr.yj.GetBase();
            Flow.Click(Ui.index.bottomMenu.companyBtn);
            Flow.Click(Ui.company.index.flowerBtn);
            // The add button raises the amount to use before pressing use.
            Flow.Click(Ui.company.equipUse.addBtn);
            Press(Ui.company.equipUse.useBtn);
            PlayerCharacterInfo fed = Handled<SC_PlayerCharacterAdd>("RtAddCharacter").characterInfolist.Single();
            // The flower feeds the heroine, so the single character in the reply is heroineID.
            Assert.Equal(basic.heroineID, fed.persionid);
            Assert.Equal(fed.exp, Data.character.GetHeroineCharacter().exp);
            // The exp text reads the exp, a slash and level 1's totalExp. For example, exp 30 and
            // a total of 100 give "30/100".
            Assert.Equal(fed.exp + "/" + MyGirl.configMgr.yj.GetMainLevel(1).totalExp, Ui.company.index.expText.text);

            // A level-up is pressed right after feeding, and the reply's level is shown as text.
            Press(Ui.company.index.levelUpBtn);
            SC_PlayerCharacterLevelUp up = Handled<SC_PlayerCharacterLevelUp>("RtcharacterLevelUp");
            Assert.Equal(0, up.result);
            Assert.Equal(up.level, Data.character.GetHeroineCharacter().level);
            Assert.Equal(up.level.ToString(), Ui.company.index.levelText.text);

            // The use spent every flower.
            Assert.Equal(0, Data.bag.GetItemCount(basic.flowerItemID));
            Flow.Click(Ui.company.index.flowerBtn);
            // With none left, the flower button offers the shop in a tip named after the flower
            // item, and the use page stays closed.
            Assert.Equal("你还没有" + MyGirl.configMgr.yj.GetEquip(basic.flowerItemID).name + ",要去商城购买吗？", Tip());
            Assert.False(Ui.company.equipUse.gameObject.activeSelf);
        }

        [Fact]
        public void ACharacterComposedFromHerPiecesChangesHerSkinAndVideoSkin()
        {
            Flow.Click(Ui.index.bottomMenu.companyBtn);
            Flow.Click(Ui.company.index.girlBtn);
            // The compose button is found by its private ID field.
            YJUiCompanyCharacterComposeBtn compose = Kept<List<YJUiCompanyCharacterComposeBtn>>(Ui.company.character, "composeBtnList").Single(b => Kept<int>(b, "ID") == 2);
            Press(compose.btn);
            // Compose asks for confirmation, so OK is pressed before the reply.
            TipOk();
            Assert.NotEqual(0, Handled<SC_SynthesisItem>("RtCompose").result);
            // Without pieces the server answers non-zero and the client shows the failure tip.
            Assert.Equal("合成失败", Tip());

            lock (server.State)
            {
                // The server is given as many of character 2's broke items as her number asks for.
                server.State.AddItem(MyGirl.configMgr.yj.GetCharacter(2).broke, MyGirl.configMgr.yj.GetCharacter(2).number);
            }
            Press(compose.btn);
            TipOk();
            // The add reply unlocks character 2, and her compose button is hidden.
            Assert.Equal(1, Handled<SC_PlayerCharacterAdd>("RtAddCharacter").characterInfolist.Single(c => c.persionid == 2).unlock);
            Assert.True(Data.character.IsUnlockCharacter(2));
            Assert.False(compose.gameObject.activeSelf);

            // Her card's private handler opens her info page, whose change button opens the
            // wardrobe.
            Click(Kept<List<YJUiCard>>(Ui.company.character, "cardList").Single(c => c.GetID() == 2), "CardBtnClick");
            Flow.Click(Ui.company.characterInfo.changeBtn);
            // First a plain skin, then a video skin. The reply's skin field carries the first and
            // its idle field the second.
            foreach ((string skin, bool video) in new[] { ("yj_c2_lv1", false), ("yj_c2_v1", true) })
            {
                // One frame is run before each lookup so the wardrobe list is in place.
                Boot.Frames(1, 1f);
                YJUiCompanyCharacterWardrobeItem cell = Kept<List<YJUiCompanyCharacterWardrobeItem>>(Ui.company.characterWardrobe, "itemList").Single(x => Kept<string>(x, "iconName") == skin);
                Press(cell.itemBtn);
                SC_PlayerChangeSkin changed = Handled<SC_PlayerChangeSkin>("RtChangeCharacterSkin");
                Assert.Equal(video, Kept<bool>(cell, "isVideoSkin"));
                // A video skin comes back as idle, a plain one as skin.
                Assert.Equal(skin, video ? changed.idle : changed.skin);
                // Both fields of the reply are copied into character 2's skin and videoSkin.
                Assert.Equal(changed.skin, Data.character.GetCharacter(2).skin);
                Assert.Equal(changed.idle, Data.character.GetCharacter(2).videoSkin);
                Assert.True(cell.usingIcon.gameObject.activeSelf);
            }
        }

        [Fact]
        public void AnOutfitIsBoughtTheOutfitOfTheHeroinesNewLevelIsGrantedAndItsUseButtonChangesTheIndexBackground()
        {
            lock (server.State)
            {
                // Raising the heroine's exp to level 1's total lets the level-up below succeed.
                server.State.FindCharacter(MyGirl.configMgr.yj.GetBase().heroineID).exp = MyGirl.configMgr.yj.GetMainLevel(1).totalExp;
            }
            Flow.Click(Ui.index.bottomMenu.companyBtn);
            Flow.Click(Ui.company.index.wardrobeBtn);
            List<YJUiCompanyWardrobeItem> items = Kept<List<YJUiCompanyWardrobeItem>>(Ui.company.wardrobe, "itemList");
            // The outfit worn now, used at the end to check that its use button returns.
            int worn = Data.role.indexBgID;

            // An outfit for sale: too few diamonds shows the shortage, enough buys it.
            YJUiCompanyWardrobeItem forSale = items.Single(i => i.buyBtn.gameObject.activeSelf);
            Press(forSale.buyBtn);
            Assert.NotEqual(0, Handled<SC_UnlockClothes>("RtUnlockWardrobe").result);
            Assert.Equal("衣橱解锁失败：钻石不足", Tip());
            lock (server.State)
            {
                // Giving exactly the outfit's price in crystal lets the second buy succeed.
                server.State.Player.crystal = MyGirl.configMgr.yj.GetWardrobeList().Single(w => w.id == forSale.GetVideoID()).price;
            }
            Press(forSale.buyBtn);
            // A bought outfit arrives through the add reply and then shows its use button.
            Assert.True(Data.wardrobe.IsHave(Handled<SC_AddClothes>("RtAddWardrobe").clothesList.Single()));
            Assert.True(forSale.useBtn.gameObject.activeSelf);
            // The level-up grants the outfit of the new level. Press moves the mark, so this add
            // reply is a new one.
            Press(Ui.company.index.levelUpBtn);
            int granted = Handled<SC_AddClothes>("RtAddWardrobe").clothesList.First();
            Assert.True(Data.wardrobe.IsHave(granted));
            YJUiCompanyWardrobeItem outfit = items.Single(i => i.GetVideoID() == granted);
            Assert.True(outfit.useBtn.gameObject.activeSelf);

            // Using the outfit changes the index background to its id, and an info refresh
            // follows.
            Press(outfit.useBtn);
            SC_PlayerChangeSceneId changed = Handled<SC_PlayerChangeSceneId>("RtChangeIndexBg");
            Assert.Equal(granted, changed.sceneid);
            Assert.Equal("主界面女主形象已更换，快去看看吧！", Tip());
            Handled<SC_PlayerInfo>("RtGetMyInfo");
            Assert.Equal(changed.sceneid, Data.role.indexBgID);
            Assert.True(outfit.usingIcon.gameObject.activeSelf);
            // The outfit worn before gets its use button back.
            Assert.True(items.Single(i => i.GetVideoID() == worn).useBtn.gameObject.activeSelf);
        }

        [Fact]
        public void TalentAndHealthDailiesRaiseTalentAndHealthAndStartingWithoutOneAsksForIt()
        {
            Flow.Click(Ui.index.bottomMenu.dailyBtn);
            // Starting with no daily chosen shows the tip and sends nothing.
            Flow.Click(Ui.daily.startBtn);
            Assert.Equal("请选择日常项目", Tip());

            foreach (YJDataRoleDef.RoleType stat in new[] { YJDataRoleDef.RoleType.TALENT, YJDataRoleDef.RoleType.HEALTH })
            {
                // The same steps run for talent and then health. Only the stat read and the daily
                // type differ.
                bool talent = stat == YJDataRoleDef.RoleType.TALENT;
                int before = talent ? Data.role.talent : Data.role.health;
                YJUiDailyBtn btn = Ui.daily.btnList.First(b => b.GetBtnType() == (talent ? YJDataDailyDef.DailyType.TALENT : YJDataDailyDef.DailyType.HEALTH));
                Flow.Click(btn.btn);
                Press(Ui.daily.startBtn);
                SC_ProcessDaily started = Handled<SC_ProcessDaily>("RtStartDaily");
                Assert.Equal(btn.GetDailyType(), started.type);
                // A started daily shows its progress background.
                Assert.True(btn.progressBg.activeSelf);

                // Both clocks are moved on inside Press, so the finish reply is looked up from
                // here.
                Press(() =>
                {
                    lock (server.State)
                    {
                        // The server's start time is moved back by the reply's duration, so the
                        // server sees the daily as done.
                        server.State.DailyStart = server.State.DailyStart.AddSeconds(-started.secend);
                    }
                    // One frame is run with secend + 1 as its second argument, so the client's
                    // timer also runs out.
                    Boot.Frames(1, started.secend + 1f);
                });
                SC_FinishDaily finished = Handled<SC_FinishDaily>("RtFinishDaily");
                Assert.True(finished.value > 0);
                // The change tip's private list must hold an entry for this stat with the finished
                // value.
                Assert.Contains(Kept<List<YJUiRoleInfoChangeTipData>>(Ui.tip.roleInfoChangeTip, "dataList"), d => d.roleType == stat && d.value == finished.value);
                Handled<SC_PlayerInfo>("RtGetMyInfo");
                // After the info refresh, the stat rose by exactly that value.
                Assert.Equal(before + finished.value, talent ? Data.role.talent : Data.role.health);
            }
        }

        [Fact]
        public void AChapterNodeSendsThreePerformersScoresTheNodeAndUnlocksTheNext()
        {
            // Three performers besides the heroine, composed from their pieces as a player does.
            lock (server.State)
            {
                // Money and ten of each listed piece are given so that the three compose calls
                // below succeed.
                server.State.Player.money = 3000;
                foreach (int piece in new[] { 2004, 2006, 2007 })
                {
                    server.State.AddItem(piece, 10);
                }
            }
            foreach (int compose in new[] { 2, 3, 4 })
            {
                // Compose is called on the YJ command manager directly, without opening the
                // compose page.
                Press(() => MyGirl.commandMgr.yj.Compose(compose));
                Handled<SC_PlayerCharacterAdd>("RtAddCharacter");
            }

            Flow.Click(Ui.index.bottomMenu.barrierBtn);
            // The first active normal node on the map is the one played.
            YJUiChapterNodeNormal node = Ui.chapter.index.map.normaNodelList.First(n => n.gameObject.activeSelf);
            Flow.Click(node.nodeBtn);
            Flow.Click(Ui.chapter.nodeInfo.enterBtn);
            Assert.True(Ui.chapter.selectPage.gameObject.activeSelf);
            Flow.Click(Ui.chapter.selectPage.okBtn);
            // OK with no performers chosen shows the tip and sends nothing.
            Assert.Equal("选择卡牌数量不足", Tip());

            // Quick select picks exactly three performers.
            Flow.Click(Ui.chapter.selectPage.quickBtn);
            Assert.Equal(3, Ui.chapter.selectPage.GetSelectCharacterIDList().Count);
            Press(Ui.chapter.selectPage.okBtn);
            SC_PlayerFinishInstance finish = Handled<SC_PlayerFinishInstance>("RtChapterFinish");
            // The finish reply and the reply adding the next node both follow the one OK press.
            SC_PlayerInstanceAdd next = Handled<SC_PlayerInstanceAdd>("RtChapterAdd");
            Assert.Equal(0, finish.result);
            Assert.False(Ui.chapter.selectPage.gameObject.activeSelf);
            Assert.True(Ui.chapter.animation.gameObject.activeSelf);
            // The node's kept star count matches the result.
            Assert.Equal(finish.playerInstanceResult.star, Data.chapter.GetChapterItem(finish.playerInstanceResult.id).star);
            // The added node is unlocked.
            Assert.Equal(1, Data.chapter.GetChapterItem(next.instancelist.Single().id).unlock);
        }

        [Fact]
        public void TheGalleryBuysACollectionVideoAndUnlocksABonusVideoWithItsItem()
        {
            // Too few diamonds for the collection video at first.
            lock (server.State)
            {
                // With 10 crystal the collection video cannot be bought, and the server answers
                // -3.
                server.State.Player.crystal = 10;
            }
            Flow.Click(Ui.index.bottomMenu.galleryBtn);
            GalleryTab(YJUiGalleryBtnBar.BtnType.ZC);
            // Single assumes the ZC tab holds exactly one card.
            YJUiGalleryVideoListItem card = GalleryCards().Single();
            Flow.Click(card.buyBtn);
            // Buying asks for confirmation, so OK is pressed before each reply.
            TipOk();
            Assert.Equal(-3, Handled<SC_MomoryUnLocked>("RtGalleryBuyMomery").result);
            Assert.Equal("解锁失败：钻石不足", Tip());

            lock (server.State)
            {
                // With 100 crystal the same purchase succeeds.
                server.State.Player.crystal = 100;
            }
            Flow.Click(card.buyBtn);
            TipOk();
            SC_AddMemory bought = Handled<SC_AddMemory>("RtAddGallery");
            Assert.True(Data.video.IsHave(bought.memorylist.Single()));
            Assert.True(card.selectBtn.gameObject.activeSelf);
            // A bought card shows its select button in place of the buy button.
            Assert.False(card.buyBtn.gameObject.activeSelf);

            GalleryTab(YJUiGalleryBtnBar.BtnType.FL);
            card = GalleryCards().Single();
            // The FL tab's card is unlocked with an item, so it shows the item button rather than
            // a buy button.
            Assert.True(card.equipBtn.gameObject.activeSelf);
            Flow.Click(card.equipBtn);
            TipOk();
            SC_AddMemory unlocked = Handled<SC_AddMemory>("RtAddGallery");
            Assert.True(Data.video.IsHave(unlocked.memorylist.Single()));
            Assert.True(card.selectBtn.gameObject.activeSelf);
            Assert.False(card.lockImg.gameObject.activeSelf);
            Assert.False(card.equipBtn.gameObject.activeSelf);
            // Unlocking hides the lock image, the item button and its text.
            Assert.False(card.equipText.gameObject.activeSelf);

            // A phone video unlocks with its item too; selecting it gives the locked call no
            // select button.
            GalleryTab(YJUiGalleryBtnBar.BtnType.DH);
            // The DH tab's card whose item button is shown is the one unlocked.
            card = GalleryCards().Single(c => c.equipBtn.gameObject.activeSelf);
            Flow.Click(card.equipBtn);
            TipOk();
            Assert.True(Data.video.IsHave(Handled<SC_AddMemory>("RtAddGallery").memorylist.Single()));
            Flow.Click(card.selectBtn);
            Assert.True(card.playBtn.gameObject.activeSelf);
            // Once this card is selected and shows its play button, the other card in the tab
            // still has no select button.
            Assert.False(GalleryCards().Single(c => c != card).selectBtn.gameObject.activeSelf);
        }

        [Fact]
        public void TheHeroinesCallRowOpensThePhoneTabWhoseCardPlaysTheCall()
        {
            // The first story's end starts the heroine's call.
            PressPlay();
            PlayToTheEnd();
            // The first story's end starts the heroine's call and adds its video to the gallery.
            SC_PlayerPhoneStart call = Handled<SC_PlayerPhoneStart>("RtPhoneStart");
            int video = Handled<SC_AddMemory>("RtAddGallery").memorylist.Single();
            YJDataMessagePhone record = Data.message.GetPhoneist(call.personid).Single(p => p.eventID == call.affairid && p.stroyID == call.storyid);
            // The phone record takes the call's finish value.
            Assert.Equal(call.finish, record.state);

            Flow.Click(Ui.index.bottomMenu.messageBtn);
            Flow.Click(Ui.message.btnBar.phoneBtn);
            // Single assumes the phone page lists exactly one call.
            YJUiMessagePhonePageItem row = Kept<List<YJUiMessagePhonePageItem>>(Ui.message.phonePage, "itemList").Single();
            Assert.Equal(call.storyid, row.GetStroyID());
            // The row's button switches to the gallery.
            Flow.Click(row.itemBtn);
            Assert.True(Ui.gallery.gameObject.activeSelf);
            // The card is matched by its private config entry's id against the added video.
            YJUiGalleryVideoListItem card = GalleryCards().Single(c => Kept<ConfigDefYJ.YJVideo>(c, "data").id == video);
            Flow.Click(card.selectBtn);
            Assert.True(card.playBtn.gameObject.activeSelf);
            Flow.Click(card.playBtn);
            // The gallery's player object is created some frames after play is pressed.
            Assert.True(Boot.Until(() => Kept<MyRawImgVideoPlayer>(Ui.gallery.videoPlay, "videoPlayer") != null));
            VideoPlayer played = Kept<VideoPlayer>(Kept<MyRawImgVideoPlayer>(Ui.gallery.videoPlay, "videoPlayer"), "videoPlayer");
            Assert.True(played.isPlaying);
            // The clip's URL comes from the loader for the config video's name.
            Assert.Equal(MyGirl.resourcesMgr.load.GetVideo(MyGirl.configMgr.yj.GetVideo(video).name), played.url);
        }

        [Fact]
        public void AnotherCharactersCallPlaysInTheMessagePageAndItsEndMarksItFinishedOnBothSides()
        {
            // Character 2, composed after the first story, gets her call.
            PressPlay();
            PlayToTheEnd();
            // The heroine's call from the first story is handled first, so the next RtPhoneStart
            // belongs to character 2.
            Handled<SC_PlayerPhoneStart>("RtPhoneStart");
            lock (server.State)
            {
                // Gives character 2's broke items in the number she needs, as the compose test
                // does.
                server.State.AddItem(MyGirl.configMgr.yj.GetCharacter(2).broke, MyGirl.configMgr.yj.GetCharacter(2).number);
            }
            // Compose runs inside Press, so her call's start reply is looked up from here.
            Press(() => MyGirl.commandMgr.yj.Compose(2));
            SC_PlayerPhoneStart call = Handled<SC_PlayerPhoneStart>("RtPhoneStart");
            Assert.Equal(2, call.personid);
            // Single assumes character 2 has exactly one phone record.
            YJDataMessagePhone record = Data.message.GetPhoneist(2).Single();

            Flow.Click(Ui.index.bottomMenu.messageBtn);
            Flow.Click(Ui.message.btnBar.phoneBtn);
            YJUiMessageGirlListItem girl = Kept<List<YJUiMessageGirlListItem>>(Ui.message.girlList, "itemList").Single(g => g.GetGirlID() == 2);
            // Her row in the message page shows its tip image until the call ends.
            Assert.True(girl.tipImg.gameObject.activeSelf);
            Flow.Click(girl.itemBtn);
            YJUiMessagePhonePageItem row = Kept<List<YJUiMessagePhonePageItem>>(Ui.message.phonePage, "itemList").Single();
            Assert.Equal(call.storyid, row.GetStroyID());

            // The unwatched call has no back button; the clip's end (which the player reports
            // through endFun, as the stand-in decodes no frames) reports it and closes the player.
            foreach (bool watched in new[] { false, true })
            {
                // The row's button opens the message page's video player and starts the story's
                // first clip.
                Press(row.itemBtn);
                Assert.True(Boot.Until(() => Kept<MyRawImgVideoPlayer>(Ui.message.video, "videoPlayer") != null), "the call did not play");
                // The back button exists only on the watched pass.
                Assert.Equal(watched, Kept<Button>(Ui.message.video, "backBtn") != null);
                MyRawImgVideoPlayer player = Kept<MyRawImgVideoPlayer>(Ui.message.video, "videoPlayer");
                VideoPlayer played = Kept<VideoPlayer>(player, "videoPlayer");
                Assert.True(played.isPlaying);
                Assert.Equal(MyGirl.resourcesMgr.load.GetVideo(MyGirl.configMgr.yj.GetStroyInfo(call.storyid.ToString())[0].video), played.url);
                // Calling endFun directly ends the clip, which closes the player.
                player.endFun(0);
                Assert.False(Ui.message.video.gameObject.activeSelf);
                // Only the first end reports the call. Its finish value is then kept in the
                // record, the row's state, and both hidden tip images.
                if (!watched)
                {
                    SC_PlayerPhoneFinish finish = Handled<SC_PlayerPhoneFinish>("RtPhoneFinish");
                    Assert.Equal(1, finish.finish);
                    Assert.Equal(finish.finish, record.state);
                    Assert.Equal(finish.finish, row.GetState());
                    Assert.False(row.tipImg.gameObject.activeSelf || girl.tipImg.gameObject.activeSelf);
                }
            }
            // Both passes together sent a single finish request.
            Assert.Equal(1, RequestsOf(ProtocolClient.ModuleEnum.CS_PlayerPhoneFinish));
            lock (server.State)
            {
                // The server's record for person 2 holds finish 1.
                Assert.Equal(1, server.State.Phones.Single(p => p.personid == 2).finish);
            }
        }

        [Fact]
        public void TheInvitationUnlocksAClothInvitesAndVotesALabelInOneVisit()
        {
            // Diamonds for the first cloth and one invitation unit, not for the second cloth.
            lock (server.State)
            {
                // 200 crystal pays for the first cloth and one invitation unit, and is not enough
                // for the second cloth.
                server.State.Player.crystal = 200;
            }
            Press(Ui.index.topMenu.invitationBtn);
            // Opening the invitation page fetches its info first.
            Handled<SC_PlayerInvitationInfo>("RtGetInvitationInfo");
            Assert.True(Ui.index.invitation.gameObject.activeSelf);

            YJUiInvitationChotheItem cloth = Ui.index.invitation.chotheList[0];
            // Unlocking asks for confirmation, so OK is pressed before the reply.
            Flow.Click(cloth.unlockBtn);
            TipOk();
            Assert.Equal(0, Handled<SC_InvitationClothUnlock>("RtInvitationUnlockChother").result);
            SC_PlayerInvitationInfo info = Handled<SC_PlayerInvitationInfo>("RtGetInvitationInfo");
            // The info fetched after the unlock lists one cloth, which the data then holds. The
            // unlock button is hidden.
            Assert.True(Data.invitation.IsHaveChothe(info.clothlist.Single()));
            Assert.False(cloth.unlockBtn.gameObject.activeSelf);

            // The second cloth costs more diamonds than are left.
            Flow.Click(Ui.index.invitation.chotheList[1].unlockBtn);
            TipOk();
            // The second cloth's reply is awaited only so the shortage tip can be checked.
            Handled<SC_InvitationClothUnlock>("RtInvitationUnlockChother");
            Assert.Equal("解锁衣服失败：钻石不足", Tip());

            // The unlocked cloth is chosen and one time unit added before the line is typed.
            Flow.Click(cloth.itemBtn);
            Flow.Click(Ui.index.invitation.timeAddBtn);
            Ui.index.invitation.lineInput.text = "今晚有空吗";
            Press(Ui.index.invitation.invitationBtn);
            Assert.Equal(0, Handled<SC_Invitation>("RtInvitation").result);
            Assert.Equal("邀请成功", Tip());
            // A successful invitation clears the line input and is followed by an info refresh.
            Assert.Equal("", Ui.index.invitation.lineInput.text);
            Handled<SC_PlayerInvitationInfo>("RtGetInvitationInfo");

            // Votes the second label, which sends a label request and then another info fetch.
            Press(Ui.index.invitation.labelList[1].labelBtn);
            SC_InvitationLable vote = Handled<SC_InvitationLable>("RtInvitationLabel");
            info = Handled<SC_PlayerInvitationInfo>("RtGetInvitationInfo");
            int count = info.labellist.Single(l => l.id == vote.lableid).count;
            Assert.Equal(count, Data.invitation.GetLabelCount(vote.lableid));
            // The label shows "+" and its count from that info. For example, a count of 1 reads
            // "+1".
            Assert.Equal("+" + count, Ui.index.invitation.labelList[1].countText.text);
        }
    }
}
