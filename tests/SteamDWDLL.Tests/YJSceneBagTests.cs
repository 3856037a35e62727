using System.Linq;
using RenveVik;
using TalsaTo;
using UnityEngine.UI;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// Activities, exchange code, bag and item use, the WeChat video-chat item, mail, luck draw,
    /// rank and favour, each through its own screen of the open YJ scene.
    /// </summary>
    public partial class YJSceneTests
    {
        /// <summary>The live rows a page's list built into its scroll content.</summary>
        private static T[] ShownIn<T>(ScrollRect list)
        {
            return list.content.gameObject.GetComponentsInChildren<T>();
        }

        /// <summary>How many requests of a kind the game server got.</summary>
        private int RequestsOf(ProtocolClient.ModuleEnum kind)
        {
            return server.GetRequests("game").Count(r => r.id == (short)kind);
        }

        [Fact]
        public void ClaimingAFinishedActivityMarksItTakenAndAnUnfinishedOneOffersOnlyTheWayThere()
        {
            Press(Ui.index.leftMenu.activityBtn);
            YJUiActivity page = Ui.index.activity;
            YJUiActivityTitleItem[] titles = ShownIn<YJUiActivityTitleItem>(page.titleList);
            Assert.Equal(Data.activity.GetList().Select(a => a.title), titles.Select(t => t.nameText.text));
            int done = Data.activity.GetList().FindIndex(a => a.state == (int)YJDataActivity.ItemState.CAN_GET);
            int running = Data.activity.GetList().FindIndex(a => a.state == (int)YJDataActivity.ItemState.CANNOT_GET);

            Click(titles[running], "ItemBtnClick");
            Assert.False(page.infoPage.prizeBtn.gameObject.activeSelf);
            Assert.True(page.infoPage.goPageBtn.gameObject.activeSelf);

            Click(titles[done], "ItemBtnClick");
            Assert.True(page.infoPage.prizeBtn.gameObject.activeSelf);
            int id = Data.activity.GetList()[done].ID;
            Press(page.infoPage.prizeBtn);
            PlayerBillActivity claimed = Handled<SC_BillActivityAddList>("RtActivityAdd").playeractivitylist.Single(a => a.id == id);
            Assert.Equal(claimed.state, Data.activity.GetItem(id).state);
            Assert.Equal((int)YJDataActivity.ItemState.GETED, Data.activity.GetItem(id).state);
            Assert.False(page.infoPage.goPageBtn.gameObject.activeSelf);
        }

        [Fact]
        public void AGiftCodeShowsItsRewardsAWrongOneTheInvalidTipAndAnEmptyOneSendsNothing()
        {
            Press(Ui.index.gameSet.exchangeBtn);
            YJUiExchange page = Ui.index.exchange;
            Press(page.ok);
            Assert.True(page.inputView.activeSelf);

            page.inputkey.text = "NOT-A-CODE";
            Press(page.ok);
            Assert.NotEqual(0, Handled<SC_PlayerApplyKey>("RtExchange").result);
            Assert.Equal("无效的礼包码", Tip());

            page.inputkey.text = "YJ2024";
            Press(page.ok);
            SC_PlayerApplyKey key = Handled<SC_PlayerApplyKey>("RtExchange");
            Assert.True(page.OkView.activeSelf);
            Assert.Equal(key.applykeyList.Select(i => MyGirl.configMgr.yj.GetEquip(i.itemid).name + "X" + i.itemcount),
                page.itemNameList.Take(key.applykeyList.Length).Select(t => t.text));
            Assert.Equal(2, RequestsOf(ProtocolClient.ModuleEnum.CS_PlayerApplyKey));
        }

        [Fact]
        public void UsingAnItemFromTheBagTakesItOutOfTheListAndACountOfZeroShowsTheFailure()
        {
            Press(Ui.index.bottomMenu.bagBtn);
            int book = MyGirl.configMgr.yj.GetBase().expItemID;
            int before = Data.bag.GetItemCount(book);
            YJUiBagItem row = ShownIn<YJUiBagItem>(Ui.bag.list.equipScroll).Single(r => r.GetEquipID() == book);
            Assert.Equal("x" + before, row.countText.text);

            Click(row, "ItemClick");
            Assert.True(Ui.bag.equipUse.gameObject.activeSelf);
            Press(Ui.bag.equipUse.useBtn);
            SC_PlayerItemChange change = Handled<SC_PlayerItemChange>("RtEquipChange");
            Assert.Equal(0, Handled<SC_PlayerUseItem>("RtUseEquip").result);
            Assert.Equal(before - change.itemList.Single(i => i.itemid == book).itemcount, Data.bag.GetItemCount(book));
            row = ShownIn<YJUiBagItem>(Ui.bag.list.equipScroll).Single(r => r.GetEquipID() == book);
            Assert.Equal("x" + Data.bag.GetItemCount(book), row.countText.text);

            Click(row, "ItemClick");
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
            Click(ShownIn<YJUiBagItem>(Ui.bag.list.equipScroll).Single(i => i.equipItem.GetUseType() == YJDataEquipDef.USE_TYPE_WEIXIN), "ItemClick");
            Press(page.okBtn);
            Assert.Equal("微信号不能为空", Tip());

            page.weiXinInput.text = page.weiXinAgainInput.text = "wx_star";
            Press(page.okBtn);
            Assert.Equal(0, Handled<SC_WXVideoChat>("RtUseWeiXinEquip").result);
            Assert.Equal("颜佳接受了你的邀请", Tip());
            Assert.False(page.gameObject.activeSelf);
        }

        [Fact]
        public void AMailIsReadItsAttachmentTakenAndItIsDeletedWhileDeletingNoneSendsNothing()
        {
            Press(Ui.index.bottomMenu.mailBtn);
            YJUiMailListItem[] rows = ShownIn<YJUiMailListItem>(Ui.mail.itemScroll);
            Assert.Equal(Data.mail.GetMailList().Select(m => m.title), rows.Select(r => r.titleText.text));
            YJUiMailListItem row = rows.First(r => Data.mail.GetMailList().Single(m => m.ID == r.GetMailID()).equip.Count > 0);

            Press(() => Click(row, "ItemBtnClick"));
            SC_ReadMail read = Handled<SC_ReadMail>("RtReadMail");
            Assert.Equal(read.content, Ui.mail.readPage.descText.text);

            Press(Ui.mail.readPage.getBtn);
            int taken = Handled<SC_GetMailAttachment>("RtGetMail").mailId.Single();
            Assert.Equal(row.GetMailID(), taken);
            Assert.Equal(2, Data.mail.GetMailState(taken));
            Assert.True(row.readIcon.gameObject.activeSelf);

            Press(Ui.mail.delBtn);
            Click(row, "SelectBtnClick");
            Press(Ui.mail.delBtn);
            SC_DeleteMail deleted = Handled<SC_DeleteMail>("RtDelMail");
            Assert.Equal(new[] { taken }, deleted.mailId);
            Assert.DoesNotContain(Data.mail.GetMailList(), m => m.ID == taken);
            Assert.Equal(rows.Length - 1, ShownIn<YJUiMailListItem>(Ui.mail.itemScroll).Length);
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
            Assert.Equal(MyGirl.configMgr.yj.GetEquip(drawn.itemList[0].itemid).name, page.equipOnePage.equipItem.nameText.text);

            Handled<SC_PlayerInfo>("RtGetMyInfo");
            Assert.True(Data.role.diamond < MyGirl.configMgr.yj.GetBase().luckdrawGirlOne);
            Press(page.girlOneBtn);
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
            Assert.Equal(current.characterFavorList.OrderBy(f => f.idx).Select(f => f.topname), rows.Select(r => r.topNameText.text));
            Flow.Click(rank.lastBtn);
            YJUiRankItem[] last = ShownIn<YJUiRankItem>(rank.lastList);
            Assert.NotEmpty(last);
            Assert.Equal(Data.rank.GetLastList().OrderBy(f => f.rank).Select(f => f.topName), last.Select(r => r.topNameText.text));
            Flow.Click(rank.currentBtn);

            YJUiRankItem row = rows[0];
            int votes = Data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().rankFavorItemID) + Data.role.rankFavorFree;
            Assert.True(votes > 0);
            for (int i = 0; i <= votes; i++)
            {
                Click(row, "AddBtnClick");
            }
            Assert.Equal(votes.ToString(), row.equipText.text);
            Press(() => Click(row, "FavorBtnClick"));
            CharacterFavorInfo given = Handled<SC_CharacterFavor>("RtRankListFavor").characterFavorList;
            Assert.Equal(row.GetCharacterID(), given.characterid);
            Assert.Equal(given.myfaovrpoint.ToString(), row.myPointText.text);
            Assert.Equal(given.totalfaovrpoint.ToString(), row.totalPoineText.text);

            Click(row, "FavorBtnClick");
            Assert.Equal("点赞失败：点赞次数不夠", Tip());
        }
    }
}
