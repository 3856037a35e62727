using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RenveVik;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>The YJ scene's chapters, gallery and invitation, from their screens' buttons.</summary>
    public partial class YJSceneTests
    {
        /// <summary>A private field of a screen (the lists its items are made into).</summary>
        private static T Kept<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>The OK button of the YJ tip page open now.</summary>
        private static Button TipOkBtn()
        {
            return Kept<YJUiTipPage>(Ui.tip, "tipPage").okBtn;
        }

        private static List<YJUiGalleryVideoListItem> GalleryCards()
        {
            return Kept<List<YJUiGalleryVideoListItem>>(Ui.gallery.videoList, "itemList");
        }

        private static void GalleryTab(YJUiGalleryBtnBar.BtnType type)
        {
            Flow.Click(Ui.gallery.btnBar.btnList.First(b => b.GetBtnType() == type).btn);
        }

        [Fact]
        public void AChapterNodeSendsThreePerformersScoresTheNodeAndUnlocksTheNext()
        {
            // Three performers besides the heroine, composed from their pieces as a player does.
            lock (server.State)
            {
                server.State.Player.money = 3000;
                foreach (int piece in new[] { 2004, 2006, 2007 })
                {
                    server.State.AddItem(piece, 10);
                }
            }
            foreach (int compose in new[] { 2, 3, 4 })
            {
                Press(() => MyGirl.commandMgr.yj.Compose(compose));
                Handled<SC_PlayerCharacterAdd>("RtAddCharacter");
            }

            Flow.Click(Ui.index.bottomMenu.barrierBtn);
            YJUiChapterNodeNormal node = Ui.chapter.index.map.normaNodelList.First(n => n.gameObject.activeSelf);
            Flow.Click(node.nodeBtn);
            Flow.Click(Ui.chapter.nodeInfo.enterBtn);
            Assert.True(Ui.chapter.selectPage.gameObject.activeSelf);
            Flow.Click(Ui.chapter.selectPage.okBtn);
            Assert.Equal("选择卡牌数量不足", Tip());

            Flow.Click(Ui.chapter.selectPage.quickBtn);
            Assert.Equal(3, Ui.chapter.selectPage.GetSelectCharacterIDList().Count);
            Press(Ui.chapter.selectPage.okBtn);
            SC_PlayerFinishInstance finish = Handled<SC_PlayerFinishInstance>("RtChapterFinish");
            SC_PlayerInstanceAdd next = Handled<SC_PlayerInstanceAdd>("RtChapterAdd");
            Assert.Equal(0, finish.result);
            Assert.False(Ui.chapter.selectPage.gameObject.activeSelf);
            Assert.True(Ui.chapter.animation.gameObject.activeSelf);
            Assert.Equal(finish.playerInstanceResult.star, Data.chapter.GetChapterItem(finish.playerInstanceResult.id).star);
            Assert.Equal(1, Data.chapter.GetChapterItem(next.instancelist.Single().id).unlock);
        }

        [Fact]
        public void TheGalleryBuysACollectionVideoAndUnlocksABonusVideoWithItsItem()
        {
            // Too few diamonds for the collection video at first.
            lock (server.State)
            {
                server.State.Player.crystal = 10;
            }
            Flow.Click(Ui.index.bottomMenu.galleryBtn);
            GalleryTab(YJUiGalleryBtnBar.BtnType.ZC);
            YJUiGalleryVideoListItem card = GalleryCards().Single();
            Flow.Click(card.buyBtn);
            Press(TipOkBtn());
            Assert.Equal(-3, Handled<SC_MomoryUnLocked>("RtGalleryBuyMomery").result);
            Assert.Equal("解锁失败：钻石不足", Tip());

            lock (server.State)
            {
                server.State.Player.crystal = 100;
            }
            Flow.Click(card.buyBtn);
            Press(TipOkBtn());
            SC_AddMemory bought = Handled<SC_AddMemory>("RtAddGallery");
            Assert.True(Data.video.IsHave(bought.memorylist.Single()));
            Assert.True(card.selectBtn.gameObject.activeSelf);
            Assert.False(card.buyBtn.gameObject.activeSelf);

            GalleryTab(YJUiGalleryBtnBar.BtnType.FL);
            card = GalleryCards().Single();
            Assert.True(card.equipBtn.gameObject.activeSelf);
            Flow.Click(card.equipBtn);
            Press(TipOkBtn());
            SC_AddMemory unlocked = Handled<SC_AddMemory>("RtAddGallery");
            Assert.True(Data.video.IsHave(unlocked.memorylist.Single()));
            Assert.True(card.selectBtn.gameObject.activeSelf);
            Assert.False(card.lockImg.gameObject.activeSelf);
        }

        [Fact]
        public void TheHeroinesCallRowOpensThePhoneTabWhoseCardPlaysTheCall()
        {
            // The first story's end starts the heroine's call (what the story page sends).
            Press(() => MyGirl.commandMgr.yj.StroyLineRun(101));
            Handled<SC_PlayerProcessScheme>("RtStroyLineRun");
            Press(() => MyGirl.commandMgr.yj.StroyLineFinish(1001, new List<int>(), 0, 0));
            SC_PlayerPhoneStart call = Handled<SC_PlayerPhoneStart>("RtPhoneStart");
            int video = Handled<SC_AddMemory>("RtAddGallery").memorylist.Single();

            Flow.Click(Ui.index.bottomMenu.messageBtn);
            Flow.Click(Ui.message.btnBar.phoneBtn);
            YJUiMessagePhonePageItem row = Kept<List<YJUiMessagePhonePageItem>>(Ui.message.phonePage, "itemList").Single();
            Assert.Equal(call.storyid, row.GetStroyID());
            Flow.Click(row.itemBtn);
            Assert.True(Ui.gallery.gameObject.activeSelf);
            YJUiGalleryVideoListItem card = GalleryCards().Single();
            Flow.Click(card.selectBtn);
            Assert.True(card.playBtn.gameObject.activeSelf);
            Flow.Click(card.playBtn);
            Assert.True(Boot.Until(() => Kept<MyRawImgVideoPlayer>(Ui.gallery.videoPlay, "videoPlayer") != null));
            VideoPlayer played = Kept<VideoPlayer>(Kept<MyRawImgVideoPlayer>(Ui.gallery.videoPlay, "videoPlayer"), "videoPlayer");
            Assert.True(played.isPlaying);
            Assert.Equal(MyGirl.resourcesMgr.load.GetVideo(MyGirl.configMgr.yj.GetVideo(video).name), played.url);
        }

        [Fact]
        public void TheInvitationUnlocksAClothInvitesAndVotesALabelInOneVisit()
        {
            // Diamonds for the first cloth and one invitation unit, not for the second cloth.
            lock (server.State)
            {
                server.State.Player.crystal = 200;
            }
            Press(Ui.index.topMenu.invitationBtn);
            Handled<SC_PlayerInvitationInfo>("RtGetInvitationInfo");
            Assert.True(Ui.index.invitation.gameObject.activeSelf);

            YJUiInvitationChotheItem cloth = Ui.index.invitation.chotheList[0];
            Flow.Click(cloth.unlockBtn);
            Press(TipOkBtn());
            Assert.Equal(0, Handled<SC_InvitationClothUnlock>("RtInvitationUnlockChother").result);
            SC_PlayerInvitationInfo info = Handled<SC_PlayerInvitationInfo>("RtGetInvitationInfo");
            Assert.True(Data.invitation.IsHaveChothe(info.clothlist.Single()));
            Assert.False(cloth.unlockBtn.gameObject.activeSelf);

            // The second cloth costs more diamonds than are left.
            Flow.Click(Ui.index.invitation.chotheList[1].unlockBtn);
            Press(TipOkBtn());
            Handled<SC_InvitationClothUnlock>("RtInvitationUnlockChother");
            Assert.Equal("解锁衣服失败：钻石不足", Tip());

            Flow.Click(cloth.itemBtn);
            Flow.Click(Ui.index.invitation.timeAddBtn);
            Ui.index.invitation.lineInput.text = "今晚有空吗";
            Press(Ui.index.invitation.invitationBtn);
            Assert.Equal(0, Handled<SC_Invitation>("RtInvitation").result);
            Assert.Equal("邀请成功", Tip());
            Assert.Equal("", Ui.index.invitation.lineInput.text);
            Handled<SC_PlayerInvitationInfo>("RtGetInvitationInfo");

            Press(Ui.index.invitation.labelList[1].labelBtn);
            SC_InvitationLable vote = Handled<SC_InvitationLable>("RtInvitationLabel");
            info = Handled<SC_PlayerInvitationInfo>("RtGetInvitationInfo");
            int count = info.labellist.Single(l => l.id == vote.lableid).count;
            Assert.Equal(count, Data.invitation.GetLabelCount(vote.lableid));
            Assert.Equal("+" + count, Ui.index.invitation.labelList[1].countText.text);
        }
    }
}
