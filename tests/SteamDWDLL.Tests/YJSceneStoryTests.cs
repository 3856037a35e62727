using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RenveVik;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// Story lines and plots, WeChat chats and phone calls in the open YJ scene: the story line
    /// page's play button, the plot's own buttons (its choices run their YJCode scripts), and the
    /// chats and calls that finishing the first event starts.
    /// </summary>
    public partial class YJSceneTests
    {
        private static readonly string[] Stats = { "favor", "heart", "talent", "health", "gHeart", "gHot", "gCharm" };

        /// <summary>A private field of a screen part (a list of the items it created).</summary>
        private static T Own<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private static int[] StatsOf(object holder)
        {
            return Stats.Select(s => (int)holder.GetType().GetField(s).GetValue(holder)).ToArray();
        }

        /// <summary>Opens the story line from the index and presses its play button.</summary>
        private SC_PlayerProcessScheme PressPlay()
        {
            Press(Ui.index.bottomMenu.loveBtn);
            Press(Ui.stroyLine.loveBtn);
            return Handled<SC_PlayerProcessScheme>("RtStroyLineRun");
        }

        /// <summary>Plays the open plot to its end: the background on plain lines, a choice where offered.</summary>
        private void PlayToTheEnd(Action<YJUiStroyPlotSelectListBtn> choose = null)
        {
            Assert.True(Boot.Until(() => Ui.stroy.plot.gameObject.activeSelf), "the plot did not open");
            for (int i = 0; i < 50 && Ui.stroy.plot.gameObject.activeSelf; i++)
            {
                List<YJUiStroyPlotSelectListBtn> choices = Own<List<YJUiStroyPlotSelectListBtn>>(Ui.stroy.plot.selectList, "btnList");
                if (choices.Count == 0)
                {
                    Press(Ui.stroy.plot.bgBtn);
                }
                else
                {
                    (choose ?? (c => Press(() => Click(c, "BtnClick"))))(choices[0]);
                }
            }
            Assert.False(Ui.stroy.plot.gameObject.activeSelf);
        }

        [Fact]
        public void ThePlayButtonStartsTheCurrentEventsStoryAndADoneEventShowsTheFailTip()
        {
            int current = Data.stroyLine.GetCurrentEventID();
            lock (server.State)
            {
                server.State.FinishedSchemes.Add(current);
            }
            SC_PlayerProcessScheme refused = PressPlay();
            YJUiStroyLineItem item = Ui.stroyLine.GetItem(current);
            Assert.True(item.selectImg.gameObject.activeSelf && !item.maskImg.gameObject.activeSelf);
            Assert.Equal(-2, refused.result);
            Assert.Equal("事件进行失败：事件已进行", Tip());
            Assert.False(Ui.stroy.gameObject.activeSelf);

            lock (server.State)
            {
                server.State.FinishedSchemes.Remove(current);
            }
            Press(Ui.stroyLine.loveBtn);
            SC_PlayerProcessScheme run = Handled<SC_PlayerProcessScheme>("RtStroyLineRun");
            Assert.Equal(current, run.schemeid);
            Assert.True(Boot.Until(() => Ui.stroy.plot.gameObject.activeSelf), "the plot did not open");
            Assert.False(Ui.stroyLine.gameObject.activeSelf);
            Assert.Equal(MyGirl.configMgr.yj.GetStroyInfo(run.storyid.ToString())[0].text, Ui.stroy.plot.contentText.text);
        }

        [Fact]
        public void AChoiceRunsItsScriptOnThePlotCopyAndTheEndShowsTheSettlementAndUnlocksTheNextEvent()
        {
            PressPlay();
            int[] role = StatsOf(Data.role);
            string script = null;
            PlayToTheEnd(choice =>
            {
                script = Own<ConfigDefYJ.YJStoryChoose>(choice, "chooseData").result;
                Assert.Equal(role, StatsOf(Data.plotCopy));
                Press(() => Click(choice, "BtnClick"));
                Assert.NotEqual(role, StatsOf(Data.plotCopy));
                Assert.Equal(role, StatsOf(Data.role));
            });
            Assert.False(string.IsNullOrEmpty(script), "the story offers no choice with a script");

            SC_PlayerFinishScheme finish = Handled<SC_PlayerFinishScheme>("RtStroyLineFinish");
            Assert.Equal(0, finish.result);
            Assert.True(Ui.stroySettlement.gameObject.activeSelf);
            Assert.Equal(MyGirl.configMgr.yj.GetEvent(finish.affairid).tile, Ui.stroySettlement.stroyNameText.text);
            Assert.Equal(finish.reward.favor.ToString(), Ui.stroySettlement.valueList[0].valueText.text);

            SC_PlayerSchemeAdd next = Handled<SC_PlayerSchemeAdd>("RtStroyLineAdd");
            Assert.Equal(next.mainid, Data.stroyLine.GetCurrentEventID());
            Assert.True(Data.stroyLine.IsUnlock(next.mainid));
            YJUiStroyLineItem item = Ui.stroyLine.GetItemList().Single(i => i.GetEventID() == next.mainid || i.IsLast() && i.IsLastEvent(next.mainid));
            Assert.False(item.maskImg.gameObject.activeSelf);
            Assert.True(item.selectImg.gameObject.activeSelf);
        }

        [Fact]
        public void TheHeroinesChatOpensWaitsEachStepSendsTheChosenReplyAndFinishes()
        {
            PressPlay();
            PlayToTheEnd();
            SC_PlayerWechatStart start = Handled<SC_PlayerWechatStart>("RtWeiXinStart");
            Assert.True(Ui.message.gameObject.activeSelf && Ui.message.btnBar.IsSelectWeiXin());
            YJDataMessageWeiXin chat = Data.message.GetWeiXinList(start.personid).Single(w => w.eventID == start.affairid && w.stroyID == start.storyid);
            Assert.Equal(0, chat.state);
            YJUiMessageGirlListItem girl = Own<List<YJUiMessageGirlListItem>>(Ui.message.girlList, "itemList").Single(g => g.GetGirlID() == start.personid);
            Assert.True(girl.tipImg.gameObject.activeSelf);
            ConfigDefYJ.YJStory[] lines = MyGirl.configMgr.yj.GetStroyInfo(start.storyid.ToString());

            // Each step waits (time start, then time end until none is left), then is recorded and drawn.
            Handled<SC_PlayerWechatStartTime>("RtWeiXinTimeStart");
            Handled<SC_PlayerWechatFinishTime>("RtWeiXinTimeEnd");
            SC_PlayerWechatAdd step = Handled<SC_PlayerWechatAdd>("RtAddWeiXinRecord");
            Assert.Contains(step.stepid, chat.stepList);
            List<YJUiMessageChatItem> bubbles = Own<List<YJUiMessageChatItem>>(Ui.message.chatPage, "itemList");
            Assert.Equal(lines.First(l => l.id == step.stepid).text, bubbles.Last().contentText.text);

            YJUiMessageChatPageMsgBar bar = Ui.message.chatPage.msgBar;
            List<YJUiStroyPlotSelectListBtn> replies = Own<List<YJUiStroyPlotSelectListBtn>>(bar, "selectBtnList");
            Assert.True(Boot.Until(() => replies.Count > 0, 8000), "no reply offered");
            Press(bar.sendBtn);
            Assert.Equal("", bar.messageText.text);
            Assert.True(replies[0].gameObject.activeSelf);

            Click(replies[0], "BtnClick");
            Assert.Equal(replies[0].contentText.text, bar.messageText.text);
            Press(bar.sendBtn);
            SC_PlayerWechatFinish finish = Handled<SC_PlayerWechatFinish>("RtWeiXinFinish");
            Assert.Equal(finish.finish, chat.state);
            Assert.False(girl.tipImg.gameObject.activeSelf);
            Assert.Equal(lines.First(l => l.id == chat.stepList.Last()).text, bubbles.Last().contentText.text);
        }

        [Fact]
        public void TheHeroinesCallIsRecordedAndListedOnThePhoneTab()
        {
            PressPlay();
            PlayToTheEnd();
            SC_PlayerPhoneStart call = Handled<SC_PlayerPhoneStart>("RtPhoneStart");
            YJDataMessagePhone record = Data.message.GetPhoneist(call.personid).Single(p => p.eventID == call.affairid && p.stroyID == call.storyid);
            Assert.Equal(call.finish, record.state);

            Press(Ui.message.btnBar.phoneBtn);
            YJUiMessagePhonePageItem row = Own<List<YJUiMessagePhonePageItem>>(Ui.message.phonePage, "itemList").Single();
            Assert.Equal(MyGirl.configMgr.yj.GetEvent(call.affairid).tile, row.titleText.text);
            Assert.Equal(call.finish == 0, row.tipImg.gameObject.activeSelf);
        }
    }
}
