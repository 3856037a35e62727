/*
 * Checks the YJ data holders (role, shop, mail, bag, message, activity) one rule at a time. Each
 * test feeds a holder the reply structures its handlers receive and reads back what it derives.
 * Each test boots first, because the holders reach MyGirl's process-wide managers such as
 * dataMgr's net and account settings, and Boot gives every test fresh managers and its own data
 * folder. A test then takes one holder from a freshly initialised YJData, calls its save methods
 * in the order replies would arrive, and asserts the stored state.
 */
using System.Collections.Generic;
using TalsaTo;
using UnityEngine;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The rules of the YJ data holders, called as CommandYJ's Rt* handlers call them with the
    /// reply's fields.
    /// </summary>
    public class DataRuleTests
    {
        // As YJ.Init makes it (YJData is a plain part of the YJ scene).
        private static YJData NewData()
        {
            // Init runs before any holder is read; every test takes role, shop, mail, bag, message
            // or activity from the object only after this call.
            YJData data = new YJData();
            data.Init();
            return data;
        }

        /// <summary>
        /// Builds the item-and-count pair that mail attachments and equip replies carry.
        /// </summary>
        private static ItemInfo Item(int id, int count)
        {
            return new ItemInfo { itemid = id, itemcount = count };
        }

        // RtGetMyInfo: the background video changes only when mainsceneid differs from the last.
        [Fact]
        public void RoleInfoFlagsBackgroundChangeOnlyOnNewScene()
        {
            // Disposing the Boot closes any network manager and resets the engine loop, so state
            // left by one test does not carry into the next.
            using (new Boot())
            {
                YJDataRole role = NewData().role;

                role.SaveRoleInfo(new PlayerInfo { mainsceneid = 3, name = "a" });
                bool first = role.IsChangeBgVideo();
                // Same mainsceneid with a different name: the flag follows the scene ID alone, so
                // this second save reads false; the move from 3 to 4 raises it again and becomes
                // indexBgID.
                role.SaveRoleInfo(new PlayerInfo { mainsceneid = 3, name = "b" });
                bool same = role.IsChangeBgVideo();
                role.SaveRoleInfo(new PlayerInfo { mainsceneid = 4 });

                Assert.True(first);
                Assert.False(same);
                Assert.True(role.IsChangeBgVideo());
                Assert.Equal(4, role.indexBgID);
            }
        }

        // RtStroyLineFinish: the reward is added as signed changes; a missing reward changes nothing.
        [Fact]
        public void StorySettlementAddsRewardDeltas()
        {
            using (new Boot())
            {
                YJDataRole role = NewData().role;
                role.SaveRoleInfo(new PlayerInfo { money = 100, crystal = 5, favor = 10, heart = 3 });

                // Signed deltas on the saved values: money 100+20=120, crystal 5-5=0 (read back as
                // diamond), favor 10+2=12, heart 3-1=2.
                role.StroySettlement(new Reward { money = 20, crystal = -5, favor = 2, heart = -1 });
                // A null reward is accepted and leaves every value as the first settlement left
                // it.
                role.StroySettlement(null);

                Assert.Equal(120, role.money);
                Assert.Equal(0, role.diamond);
                Assert.Equal(12, role.favor);
                Assert.Equal(2, role.heart);
            }
        }

        // RtGetShopList: each list replaces the last; personal and all-server counts stay apart.
        [Fact]
        public void ShopBuyCountsAreReplacedByEachReply()
        {
            using (new Boot())
            {
                YJDataShop shop = NewData().shop;
                shop.SaveBuyCount(new[] { new BuyItemInfo { itemid = 7, itemcount = 1 }, new BuyItemInfo { itemid = 8, itemcount = 4 } });
                shop.SaveAllBuyCount(new[] { new BuyItemInfo { itemid = 7, itemcount = 50 } });

                // The personal list is replaced, not merged: item 7 goes from 1 to 2, and item 8,
                // absent from this reply, reads 0 afterwards.
                shop.SaveBuyCount(new[] { new BuyItemInfo { itemid = 7, itemcount = 2 } });
                // A null all-server list leaves the earlier all-server counts in place, so item 7
                // still reads 50, apart from its personal count of 2.
                shop.SaveAllBuyCount(null);

                Assert.Equal(2, shop.GetBuyCount(7));
                Assert.Equal(0, shop.GetBuyCount(8));
                Assert.Equal(50, shop.GetAllBuyCount(7));
            }
        }

        // The price shown and charged rises by priceAdd per earlier buy, capped at priceAddMax steps.
        [Fact]
        public void ShopPriceRisesPerBuyUpToTheCap()
        {
            using (new Boot())
            {
                YJDataShop shop = NewData().shop;
                YJDataShopBuyItem item = new YJDataShopBuyItem { price = 10, priceAdd = 5, priceAddMax = 3, buyedCount = 1 };

                // GetPrice adds priceAdd once per earlier buy: 10 + 5×1 = 15.
                Assert.Equal(15, shop.GetPrice(item));
                // Buying 4 after one earlier buy charges steps 1, 2, 3 and then 3 again, because
                // priceAddMax caps the step count: 15 + 20 + 25 + 25 = 85.
                Assert.Equal(15 + 20 + 25 + 25, shop.GetBuyPrice(item, 4));
                item.buyedCount = 5;
                // Five earlier buys still count as 3 steps: 10 + 5×3 = 25.
                Assert.Equal(25, shop.GetPrice(item));
            }
        }

        // RtGetShopList: bought IDs end "first buy"; with topIadShow, IDs 401/19402 are marked per account.
        [Fact]
        public void BoughtIdsEndFirstBuyAndMarkTheAccount()
        {
            using (new Boot())
            {
                YJDataShop shop = NewData().shop;
                // Turns on topIadShow and saves an account, so SaveBuyID has a name to build its
                // mark key from.
                MyGirl.dataMgr.net.topIadShow = true;
                MyGirl.dataMgr.account.SaveAccount("abc", "pw");

                // Both IDs end their first-buy state. 401 gets the key "abc401" = 1, while "abc12"
                // is never written. 13, which is not in the reply, stays first.
                shop.SaveBuyID(new[] { 401, 12 });

                Assert.False(shop.IsFirst(401));
                Assert.False(shop.IsFirst(12));
                Assert.True(shop.IsFirst(13));
                Assert.Equal(1, PlayerPrefs.GetInt("abc401"));
                Assert.False(PlayerPrefs.HasKey("abc12"));
            }
        }

        // RtGetMailList, RtGetMail, RtDelMail.
        [Fact]
        public void MailListThenTakeAttachmentThenDelete()
        {
            using (new Boot())
            {
                YJDataMail mail = NewData().mail;
                mail.SaveMail(new[]
                {
                    new MailHead { mailId = 1, status = YJDataMailDef.STATE_NEW, title = "gift", itemList = new[] { Item(30, 2) } },
                    new MailHead { mailId = 2, status = YJDataMailDef.STATE_READ, title = "note" },
                }, 1);
                // Mail 1 arrives with STATE_NEW, so there is new mail before any is taken.
                bool newBefore = mail.IsHaveNewMail();

                // Taking mail 1's attachment moves it to STATE_GET, which leaves no mail counted
                // as new.
                mail.GetMail(new[] { 1 });
                bool newAfter = mail.IsHaveNewMail();
                // Deletes mail 2; ID 99 matches no mail and is passed over without error.
                mail.DelMail(new[] { 2, 99 });

                Assert.True(newBefore);
                Assert.False(newAfter);
                Assert.Equal(YJDataMailDef.STATE_GET, mail.GetMailState(1));
                YJDataMailItem left = Assert.Single(mail.GetMailList());
                Assert.Equal(1, left.ID);
                // The kept mail still carries its attachment as equip entries: item 30 at index 0.
                Assert.Equal(30, left.equip[0].equipID);
            }
        }

        // RtGetEquipList then RtEquipChange type 0 (add) and 1 (delete).
        [Fact]
        public void EquipAddSumsAndDeleteDropsEmptyEntries()
        {
            using (new Boot())
            {
                YJDataBag bag = NewData().bag;
                bag.SaveEquipList(new[] { Item(5, 5) });

                // Adds to an existing entry and creates a new one: item 5 becomes 5+3=8, and item
                // 6 starts at 1.
                bag.AddEquip(new[] { Item(5, 3), Item(6, 1) });
                int afterAdd = bag.GetItemCount(5);
                // Subtracts per item: item 5 drops from 8 to 0 and its entry is removed, item 6
                // minus 0 keeps its entry at 1, and item 9, never held, is ignored.
                bag.DelEquip(new[] { Item(5, 8), Item(6, 0), Item(9, 1) });

                Assert.Equal(8, afterAdd);
                Assert.Equal(0, bag.GetItemCount(5));
                YJDataBagItem left = Assert.Single(bag.GetItemList());
                Assert.Equal(6, left.equipID);
            }
        }

        // RtGetWeiXinRecordList, RtAddWeiXinRecord (steps), RtWeiXinFinish (state).
        [Fact]
        public void WeiXinStepsAndFinishState()
        {
            using (new Boot())
            {
                YJDataMessage msg = NewData().message;
                msg.SaveWeiXin(new[]
                {
                    new StoryList { personid = 1, affairList = new[] { new StoryInfo { affairid = 10, storyid = 100, finish = 0, selectlist = new int[0] } } },
                });

                // With one recorded step (3), the chat counts as a first chat.
                msg.AddWeiXin(1, 10, 100, 3);
                bool firstChat = msg.IsFirstWeiXinChat(1, 10, 100);
                // Step 0 is not recorded, so the step list ends as {3, 4}; with a second real step
                // the chat is no longer first.
                msg.AddWeiXin(1, 10, 100, 0);
                msg.AddWeiXin(1, 10, 100, 4);
                bool secondStep = msg.IsFirstWeiXinChat(1, 10, 100);
                // The affair was saved with finish 0 and no finish state set yet, so a chat is
                // running here; SaveWeiXinState with WEIXIN_STATE_FINISH ends it.
                bool running = msg.IsRuningWeiXin();
                msg.SaveWeiXinState(1, 10, 100, YJDataMessageDef.WEIXIN_STATE_FINISH);

                Assert.True(firstChat);
                Assert.False(secondStep);
                Assert.Equal(new List<int> { 3, 4 }, msg.GetWeiXinList(1)[0].stepList);
                Assert.True(running);
                Assert.False(msg.IsRuningWeiXin());
            }
        }

        // RtGetActivityList / RtActivityAdd: an add reply notifies only for new IDs; ad tasks are apart.
        [Fact]
        public void ActivityAddNotifiesOnlyNewTasks()
        {
            using (new Boot())
            {
                YJDataActivity act = NewData().activity;
                act.SaveList(new[] { new PlayerBillActivity { id = 1, type = YJDataActivityDef.TYPE_LOGIN, state = YJDataActivityDef.STATE_RUNING } });

                // ID 1 is already held: the reply updates its state to STATE_FINISH, but
                // SaveAddList returns false, so there is no new-task notice.
                bool update = act.SaveAddList(new[] { new PlayerBillActivity { id = 1, type = YJDataActivityDef.TYPE_LOGIN, state = YJDataActivityDef.STATE_FINISH } });
                // A new ID returns true; its ad-video type puts it in the ad list, while the main
                // list keeps only task 1.
                bool added = act.SaveAddList(new[] { new PlayerBillActivity { id = 2, type = YJDataActivityDef.TYPE_PLAY_IAD_VIDEO } });

                Assert.False(update);
                Assert.True(added);
                Assert.Equal(YJDataActivityDef.STATE_FINISH, act.GetItem(1).state);
                Assert.Equal(1, Assert.Single(act.GetList()).ID);
                Assert.Equal(2, Assert.Single(act.GetIadList()).ID);
            }
        }
    }
}
