using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RenveVik;
using TalsaTo;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>The company page (heroine, characters, wardrobe) and the daily tasks, from their buttons.</summary>
    public partial class YJSceneTests
    {
        /// <summary>A private field of a screen (its list of item prefabs).</summary>
        private static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Presses OK on the open YJ tip.</summary>
        private void TipOk()
        {
            Press(Get<YJUiTipPage>(Ui.tip, "tipPage").okBtn);
        }

        [Fact]
        public void TheFlowerGivesTheHeroineExpThatLevelsHerUpAndWithoutFlowersTheShopIsOffered()
        {
            ConfigDefYJ.YJBase basic = MyGirl.configMgr.yj.GetBase();
            Flow.Click(Ui.index.bottomMenu.companyBtn);
            Flow.Click(Ui.company.index.flowerBtn);
            Flow.Click(Ui.company.equipUse.addBtn);
            Press(Ui.company.equipUse.useBtn);
            PlayerCharacterInfo fed = Handled<SC_PlayerCharacterAdd>("RtAddCharacter").characterInfolist.Single();
            Assert.Equal(basic.heroineID, fed.persionid);
            Assert.Equal(fed.exp, Data.character.GetHeroineCharacter().exp);
            Assert.Equal(fed.exp + "/" + MyGirl.configMgr.yj.GetMainLevel(1).totalExp, Ui.company.index.expText.text);

            Press(Ui.company.index.levelUpBtn);
            SC_PlayerCharacterLevelUp up = Handled<SC_PlayerCharacterLevelUp>("RtcharacterLevelUp");
            Assert.Equal(0, up.result);
            Assert.Equal(up.level, Data.character.GetHeroineCharacter().level);
            Assert.Equal(up.level.ToString(), Ui.company.index.levelText.text);

            Assert.Equal(0, Data.bag.GetItemCount(basic.flowerItemID));
            Flow.Click(Ui.company.index.flowerBtn);
            Assert.Equal("你还没有" + MyGirl.configMgr.yj.GetEquip(basic.flowerItemID).name + ",要去商城购买吗？", Tip());
            Assert.False(Ui.company.equipUse.gameObject.activeSelf);
        }

        [Fact]
        public void ACharacterComposedFromHerPiecesChangesHerSkinAndVideoSkin()
        {
            Flow.Click(Ui.index.bottomMenu.companyBtn);
            Flow.Click(Ui.company.index.girlBtn);
            YJUiCompanyCharacterComposeBtn compose = Get<List<YJUiCompanyCharacterComposeBtn>>(Ui.company.character, "composeBtnList").Single(b => Get<int>(b, "ID") == 2);
            Press(compose.btn);
            TipOk();
            Assert.NotEqual(0, Handled<SC_SynthesisItem>("RtCompose").result);
            Assert.Equal("合成失败", Tip());

            lock (server.State)
            {
                server.State.AddItem(MyGirl.configMgr.yj.GetCharacter(2).broke, MyGirl.configMgr.yj.GetCharacter(2).number);
            }
            Press(compose.btn);
            TipOk();
            Assert.Equal(1, Handled<SC_PlayerCharacterAdd>("RtAddCharacter").characterInfolist.Single(c => c.persionid == 2).unlock);
            Assert.True(Data.character.IsUnlockCharacter(2));
            Assert.False(compose.gameObject.activeSelf);

            Click(Get<List<YJUiCard>>(Ui.company.character, "cardList").Single(c => c.GetID() == 2), "CardBtnClick");
            Flow.Click(Ui.company.characterInfo.changeBtn);
            foreach ((string skin, bool video) in new[] { ("yj_c2_lv1", false), ("yj_c2_v1", true) })
            {
                Boot.Frames(1, 1f);
                YJUiCompanyCharacterWardrobeItem cell = Get<List<YJUiCompanyCharacterWardrobeItem>>(Ui.company.characterWardrobe, "itemList").Single(x => Get<string>(x, "iconName") == skin);
                Press(cell.itemBtn);
                SC_PlayerChangeSkin changed = Handled<SC_PlayerChangeSkin>("RtChangeCharacterSkin");
                Assert.Equal(video, Get<bool>(cell, "isVideoSkin"));
                Assert.Equal(skin, video ? changed.idle : changed.skin);
                Assert.Equal(changed.skin, Data.character.GetCharacter(2).skin);
                Assert.Equal(changed.idle, Data.character.GetCharacter(2).videoSkin);
                Assert.True(cell.usingIcon.gameObject.activeSelf);
            }
        }

        [Fact]
        public void TheOutfitOfTheHeroinesNewLevelIsGrantedAndItsUseButtonChangesTheIndexBackground()
        {
            lock (server.State)
            {
                server.State.FindCharacter(MyGirl.configMgr.yj.GetBase().heroineID).exp = MyGirl.configMgr.yj.GetMainLevel(1).totalExp;
            }
            Flow.Click(Ui.index.bottomMenu.companyBtn);
            Flow.Click(Ui.company.index.wardrobeBtn);
            List<YJUiCompanyWardrobeItem> items = Get<List<YJUiCompanyWardrobeItem>>(Ui.company.wardrobe, "itemList");
            int worn = Data.role.indexBgID;
            Press(Ui.company.index.levelUpBtn);
            int granted = Handled<SC_AddClothes>("RtAddWardrobe").clothesList.First();
            Assert.True(Data.wardrobe.IsHave(granted));
            YJUiCompanyWardrobeItem outfit = items.Single(i => i.GetVideoID() == granted);
            Assert.True(outfit.useBtn.gameObject.activeSelf);

            Press(outfit.useBtn);
            SC_PlayerChangeSceneId changed = Handled<SC_PlayerChangeSceneId>("RtChangeIndexBg");
            Assert.Equal(granted, changed.sceneid);
            Assert.Equal("主界面女主形象已更换，快去看看吧！", Tip());
            Handled<SC_PlayerInfo>("RtGetMyInfo");
            Assert.Equal(changed.sceneid, Data.role.indexBgID);
            Assert.True(outfit.usingIcon.gameObject.activeSelf);
            Assert.True(items.Single(i => i.GetVideoID() == worn).useBtn.gameObject.activeSelf);
        }

        [Fact]
        public void TalentAndHealthDailiesRaiseTalentAndHealthAndStartingWithoutOneAsksForIt()
        {
            Flow.Click(Ui.index.bottomMenu.dailyBtn);
            Flow.Click(Ui.daily.startBtn);
            Assert.Equal("请选择日常项目", Tip());

            foreach (YJDataRoleDef.RoleType stat in new[] { YJDataRoleDef.RoleType.TALENT, YJDataRoleDef.RoleType.HEALTH })
            {
                bool talent = stat == YJDataRoleDef.RoleType.TALENT;
                int before = talent ? Data.role.talent : Data.role.health;
                YJUiDailyBtn btn = Ui.daily.btnList.First(b => b.GetBtnType() == (talent ? YJDataDailyDef.DailyType.TALENT : YJDataDailyDef.DailyType.HEALTH));
                Flow.Click(btn.btn);
                Press(Ui.daily.startBtn);
                SC_ProcessDaily started = Handled<SC_ProcessDaily>("RtStartDaily");
                Assert.Equal(btn.GetDailyType(), started.type);
                Assert.True(btn.progressBg.activeSelf);

                Press(() =>
                {
                    lock (server.State)
                    {
                        server.State.DailyStart = server.State.DailyStart.AddSeconds(-started.secend);
                    }
                    Boot.Frames(1, started.secend + 1f);
                });
                SC_FinishDaily finished = Handled<SC_FinishDaily>("RtFinishDaily");
                Assert.True(finished.value > 0);
                Assert.Contains(Get<List<YJUiRoleInfoChangeTipData>>(Ui.tip.roleInfoChangeTip, "dataList"), d => d.roleType == stat && d.value == finished.value);
                Handled<SC_PlayerInfo>("RtGetMyInfo");
                Assert.Equal(before + finished.value, talent ? Data.role.talent : Data.role.health);
            }
        }
    }
}
