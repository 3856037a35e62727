using System.Linq;
using System.Reflection;
using RenveVik;
using TalsaTo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The YJ scene's index, shop, charge, moon card, WeChat link, guide and settings jobs, each
    /// through its screen's own button, checked on what the client keeps or shows after the reply.
    /// </summary>
    public partial class YJSceneTests
    {
        /// <summary>The YJ tip page open now.</summary>
        private static YJUiTipPage TipPage()
        {
            return (YJUiTipPage)typeof(YJUiTip).GetField("tipPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ui.tip);
        }

        [Fact]
        public void TheIndexHeaderShowsThePlayerInfoThatComesAfterBuyingPower()
        {
            YJUiMyInfo header = Ui.index.myInfo;
            Flow.Click(header.itemList[0].addBtn);
            Assert.StartsWith("您是否花费", Tip());
            Press(TipPage().okBtn);
            PlayerInfo me = Handled<SC_PlayerInfo>("RtGetMyInfo").playerinfo;
            Assert.Equal(me.crystal, Data.role.diamond);
            Assert.Equal(new[] { me.power, me.money, me.crystal }.Select(v => v.ToString()), header.itemList.Select(i => i.valText.text));
        }

        [Fact]
        public void SigningInKeepsTheDayAndASecondPressSendsNothing()
        {
            Flow.Click(Ui.index.leftMenu.signBtn);
            Assert.True(Ui.index.leftMenu.signBtnTipImg.gameObject.activeSelf);
            Press(Ui.index.sign.itemList[0].itemBtn);
            Handled<SC_PlayerSign>("RtSign");
            SC_PlayerSignInfo info = Handled<SC_PlayerSignInfo>("RtGetSignInfo");
            Assert.Equal((info.day, info.type), (Data.sign.GetDay(), Data.sign.GetType()));
            Assert.False(Ui.index.leftMenu.signBtnTipImg.gameObject.activeSelf);

            int sent = server.GetRequests("game").Count();
            Flow.Click(Ui.index.sign.itemList[0].itemBtn);
            Boot.Frames(5);
            Assert.Equal(sent, server.GetRequests("game").Count());
        }

        [Fact]
        public void ABuyInTheShopClosesTheBuyPageAndTooFewDiamondsShowTheTip()
        {
            Flow.Click(Ui.index.bottomMenu.shopBtn);
            Flow.Click(Ui.shop.btnBar.btnList[2].btn);
            YJUiShopEquipListItem book = Ui.shop.equipList.equipScroll.content.gameObject.GetComponentsInChildren<YJUiShopEquipListItem>().First();
            Flow.Click(book.itemBtn);
            Flow.Click(Ui.shop.equipBuy.addBtn);
            Press(Ui.shop.equipBuy.buyBtn);
            SC_MarketItem bought = Handled<SC_MarketItem>("RtShopBuy");
            Assert.Equal(0, bought.result);
            Assert.False(Ui.shop.equipBuy.gameObject.activeSelf);
            SC_MarketChargeList list = Handled<SC_MarketChargeList>("RtGetShopList");
            Assert.Equal(list.buyitemList.Single(b => b.itemid == bought.id).itemcount, Data.shop.GetBuyCount(bought.id));

            lock (server.State)
            {
                server.State.Player.crystal = 0;
            }
            Flow.Click(book.itemBtn);
            Press(Ui.shop.equipBuy.buyBtn);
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
            Assert.True(Boot.Until(() => server.GetHttpHits().Any(h => h.path.EndsWith("/createorder.php"))), "no charge order");
            lock (server.State)
            {
                Assert.Equal(MyGirl.configMgr.yj.GetShopList(1)[0].id.ToString(), server.State.Orders.Single().buyId);
            }
            Boot.Until(() => false, 300);
            Assert.Equal(diamonds, Data.role.diamond);
            Assert.Equal(diamonds.ToString(), Ui.shop.myInfo.itemList[1].valText.text);
            Assert.DoesNotContain(recorder.Seen.Skip(mark), e => (string)e[1] == "RtPaymentDone" || (string)e[1] == "RtGetMyInfo");
        }

        [Fact]
        public void TheMoonCardGivesItsRewardOnceBoughtAndSaysSoWithoutOne()
        {
            Flow.Click(Ui.index.topMenu.moonCardBtn);
            Press(Ui.index.moonCard.getBtn);
            Assert.Equal(-2, Handled<SC_PlayerVipReward>("RtMoonCardReward").result);
            Assert.Equal("领取奖励失败：月卡已过期或未购买", Tip());

            lock (server.State)
            {
                server.State.MoonCardDays = 30;
            }
            Press(Ui.index.moonCard.getBtn);
            Assert.Equal(0, Handled<SC_PlayerVipReward>("RtMoonCardReward").result);
            Assert.Equal("领取成功", Tip());
            SC_PlayerVipInfo info = Handled<SC_PlayerVipInfo>("RtGetMoonCardInfo");
            Assert.Equal(info.remainday.ToString(), Ui.index.moonCard.dayText.text);
            Assert.False(Ui.index.moonCard.getBtn.gameObject.activeSelf);
        }

        [Fact]
        public void LinkingWeChatIsKeptAndASecondLinkIsRefused()
        {
            Flow.Click(Ui.index.leftMenu.bindBtn);
            YJUiBindInfo bind = Ui.index.bindAcc;
            bind.userNameText.text = "lin";
            bind.passwordText.text = "wx-1001";
            Press(bind.bindBtn);
            Assert.Equal(0, Handled<SC_LinkWeChat>("RtLinkWechat").result);
            Assert.Equal("綁定成功", Tip());
            Assert.Equal("lin", PlayerPrefs.GetString("BindAccount"));

            Flow.Click(bind.bindBtn);
            Assert.Equal("不可重複綁定", Tip());
            PlayerPrefs.DeleteKey("BindAccState");
        }

        [Fact]
        public void TheGuideSavesItsFinishedStepAndEnds()
        {
            Assert.True(Ui.guide.IsGuideNow());
            Flow.Click(Ui.index.bottomMenu.loveBtn);
            Assert.True(Boot.Until(() => Ui.guide.page.gameObject.activeSelf), "no guide step shown");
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
            Transform mask = MyGirl.sceneMgr.yj.resources.GetYJRoot().Find("WaitMask(Clone)");
            Assert.Equal("退出中", mask.Find("TipText").GetComponent<Text>().text);
        }
    }
}
