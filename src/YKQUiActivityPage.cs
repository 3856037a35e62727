/*
 * Shows one activity entry: its reward items, a progress description and a button that either
 * jumps to another screen or claims the reward. Init wires the buttons and blanks the page once.
 * SetData stores the activity ID and calls UpdateUi, which clears the page and then rebuilds it
 * from the activity record looked up by that ID. The activity record stays cached in activityData
 * so that the two click handlers can read its page and ID. Each redraw starts from the blank state
 * Clear sets, so elements a record does not fill stay hidden or empty.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiActivityPage : MonoBehaviour
{
    public Button goBtn;
    public Button prizeBtn;
    public Text descText;
    /// <summary>
    /// Reward slots, paired by index with equipTextList; the number of rewards that can be shown is
    /// the smaller of the two counts.
    /// </summary>
    public List<YKQUiEquipItem> equipList;
    public List<Text> equipTextList;
    /// <summary>
    /// Set by UpdateUi and reset to null by Clear; both click handlers do nothing activity-specific
    /// while it is null.
    /// </summary>
    private YKQDataActivityItem activityData;
    /// <summary>
    /// Written only by SetData; UpdateUi reads it, so calling UpdateUi again refreshes the same
    /// activity.
    /// </summary>
    private int activityID;

    /// <summary>
    /// Listeners are added, not replaced, so each extra Init call makes every click run its handler
    /// one more time; Init also leaves the page blank through Clear.
    /// </summary>
    public void Init()
    {
        goBtn.onClick.AddListener(GoBtnClick);
        prizeBtn.onClick.AddListener(PrizeBtnClick);
        Clear();
    }

    /// <summary>
    /// Picks the screen to open from the activity's page value: 1 and 2 open the shop with
    /// different flags, 3 calendar, 4 bag, 5 gallery, 7 stroyLine, 8 daily, and 6 only closes the
    /// activity panel; any other value, or no loaded activity, leaves everything open.
    /// </summary>
    private void GoBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (activityData != null)
        {
            if (activityData.page == 4)
            {
                // Every branch hides the activity panel before showing the target, so only the
                // destination stays visible.
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.bag.Show();
            }
            else if (activityData.page == 3)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.calendar.Open();
            }
            else if (activityData.page == 5)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.gallery.Show();
            }
            else if (activityData.page == 2)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.shop.Show(false, false, true);
            }
            else if (activityData.page == 1)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
            }
            else if (activityData.page == 7)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.stroyLine.Show();
            }
            else if (activityData.page == 8)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
                MyGirl.sceneMgr.ykq.ui.daily.Show();
            }
            else if (activityData.page == 6)
            {
                MyGirl.sceneMgr.ykq.ui.activity.Hide();
            }
        }
    }

    /// <summary>
    /// The two roleCopy calls run before the null check, so they happen even when no activity is
    /// loaded; the prize command is sent only with a loaded activity.
    /// </summary>
    private void PrizeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.data.roleCopy.CopyData();
        MyGirl.sceneMgr.ykq.data.roleCopy.StartData();
        if (activityData != null)
        {
            MyGirl.commandMgr.ykq.ActivityPrize(activityData.ID);
        }
    }

    /// <summary>
    /// Clear runs first, which nulls activityData and hides every slot and button; if GetActivity
    /// finds nothing for activityID, the page stays in that blank state.
    /// </summary>
    public void UpdateUi()
    {
        Clear();
        activityData = MyGirl.sceneMgr.ykq.data.activity.GetActivity(activityID);
        if (activityData != null)
        {
            //奖励
            if (!String.IsNullOrEmpty(activityData.prize))
            {
                // The prize string is entries separated by ';', each "id,count". For example
                // "1001,5;1002,2" fills slot 0 with item 1001, count 5, and slot 1 with item 1002,
                // count 2.
                List<string> l1 = MyGirl.utilString.CutString(activityData.prize, ';');
                if (l1 != null && l1.Count > 0)
                {
                    for (int i = 0; i < l1.Count; i++)
                    {
                        // Entries past the last slot in either list are skipped instead of
                        // overflowing the lists.
                        if (i < equipList.Count && i < equipTextList.Count)
                        {
                            List<int> l2 = MyGirl.utilString.CutStringToInt(l1[i], ',');

                            // An entry with fewer than two numbers, or whose item ID has no equip
                            // config, leaves its slot hidden and its text empty, as Clear left
                            // them; later entries keep their own index, so a gap can appear.
                            if (l2 != null && l2.Count >= 2)
                            {
                                ConfigDefYKQ.YKQEquip tEquip = MyGirl.configMgr.ykq.GetEquip(l2[0]);
                                if (tEquip != null)
                                {
                                    YKQDataEquipItem equip = new YKQDataEquipItem();
                                    equip.ID = l2[0];
                                    equip.count = l2[1];
                                    equipList[i].gameObject.SetActive(true);
                                    equipList[i].SetData(equip);
                                    // Clicking a reward item opens the activity panel's equip tip.
                                    equipList[i].itemClickFun = MyGirl.sceneMgr.ykq.ui.activity.OpenEquipTip;
                                    // The label reads as the config name, then "x", then the
                                    // count, e.g. "<name>x5".
                                    equipTextList[i].text = tEquip.name + "x" + l2[1];
                                }
                            }
                        }
                    }
                }
            }

            // Running shows only the go button, finished shows only the prize button, already
            // prized shows neither; any other state keeps both hidden from Clear.
            if (activityData.state == YKQDataActivityDef.STATE_RUNING)
            {
                goBtn.gameObject.SetActive(true);
                prizeBtn.gameObject.SetActive(false);
            }
            else if (activityData.state == YKQDataActivityDef.STATE_FINISH)
            {
                goBtn.gameObject.SetActive(false);
                prizeBtn.gameObject.SetActive(true);
            }
            else if (activityData.state == YKQDataActivityDef.STATE_PRIZE)
            {
                goBtn.gameObject.SetActive(false);
                prizeBtn.gameObject.SetActive(false);
            }

            // Most single-value types below share one pattern: the target is the only template
            // argument, and " (current/target)" is appended, e.g. current "3" and target "10" give
            // "... (3/10)". Only the template number differs between them.
            if (activityData.type == YKQDataActivityDef.TYPE_DIAMOND)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(44, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_BUY_EQUIP_COUNT)
            {
                // Type 2 lists several item goals as "id,amount;id,amount". Each target entry is
                // read with the currentValue entry at the same index, so currentValue should list
                // the same items in the same order. A missing or short entry shows progress 0.
                List<string> l1 = MyGirl.utilString.CutString(activityData.targetValue, ';');
                // Progress entries are matched to targets by position only; the item ID inside a
                // progress entry is not compared.
                List<string> l2 = MyGirl.utilString.CutString(activityData.currentValue, ';');

                // The lines are added with +=, which depends on Clear having set the text to ""
                // first.
                if (l1 != null)
                {
                    for (int i = 0; i < l1.Count; i++)
                    {
                        List<int> l3 = MyGirl.utilString.CutStringToInt(l1[i], ',');
                        List<int> l4 = (l2 != null && i < l2.Count) ? MyGirl.utilString.CutStringToInt(l2[i], ',') : null;

                        if (l3 != null && l3.Count >= 2)
                        {
                            ConfigDefYKQ.YKQEquip tEquip = MyGirl.configMgr.ykq.GetEquip(l3[0]);
                            if (tEquip != null)
                            {
                                List<string> l5 = new List<string>();
                                l5.Add(l3[1] + "");
                                l5.Add(tEquip.name);
                                // Template 15 gets the amount and then the item name; progress
                                // comes from the second number of the matching progress entry.
                                descText.text += MyGirl.language.ykq.Activity(15, l5) + " (" + ((l4 != null && l4.Count >= 2) ? l4[1] : 0) + "/" + l3[1] + ")";
                                // A newline goes after each shown entry whose index is not the
                                // last, so a skipped final entry can leave a trailing newline.
                                if (i < l1.Count - 1)
                                {
                                    descText.text += "\n";
                                }
                            }
                        }
                    }
                }
                else
                {
                    descText.text = "";
                }
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_BUY_EQUIP)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(2, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_USE_DIAMOND)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(3, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_USE_MONEY)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(4, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_USE_POWER)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(5, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_BUY_POWER)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(6, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_LOGIN)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(7, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_ROLE_INFO)
            {
                // Target and progress are eight comma-separated numbers, one per attribute, read
                // by position.
                List<int> targets = MyGirl.utilString.CutStringToInt(activityData.targetValue, ',');
                List<int> currents = MyGirl.utilString.CutStringToInt(activityData.currentValue, ',');
                    
                // Fewer than eight values in either list shows an empty description instead of a
                // partial one.
                if (targets != null && currents != null && targets.Count >= 8 && currents.Count >= 8)
                {
                    // Only attributes with a positive target get a line; each uses template 16
                    // plus its index, followed by the target and "(current/target)". For example
                    // target "0,5,0,0,0,0,0,0" and progress "0,2,0,0,0,0,0,0" produce one line
                    // from template 17 ending in "5 (2/5)".
                    if (targets[0] > 0)
                    {
                        // Each line ends in a newline, including the last one shown.
                        descText.text += MyGirl.language.ykq.Activity(16, null) + targets[0] + " (" + currents[0] + "/" + targets[0] + ")\n";
                    }

                    if (targets[1] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(17, null) + targets[1] + " (" + currents[1] + "/" + targets[1] + ")\n";
                    }

                    if (targets[2] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(18, null) + targets[2] + " (" + currents[2] + "/" + targets[2] + ")\n";
                    }

                    if (targets[3] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(19, null) + targets[3] + " (" + currents[3] + "/" + targets[3] + ")\n";
                    }

                    if (targets[4] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(20, null) + targets[4] + " (" + currents[4] + "/" + targets[4] + ")\n";
                    }

                    if (targets[5] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(21, null) + targets[5] + " (" + currents[5] + "/" + targets[5] + ")\n";
                    }

                    if (targets[6] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(22, null) + targets[6] + " (" + currents[6] + "/" + targets[6] + ")\n";
                    }

                    if (targets[7] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(23, null) + targets[7] + " (" + currents[7] + "/" + targets[7] + ")\n";
                    }
                }
                else
                {
                    descText.text = "";
                }
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_ADD_ROLE_INFO)
            {
                // Same eight-position layout as the role-info type above, but the lines use
                // templates 35 through 42.
                List<int> targets = MyGirl.utilString.CutStringToInt(activityData.targetValue, ',');
                List<int> currents = MyGirl.utilString.CutStringToInt(activityData.currentValue, ',');
                    
                if (targets != null && currents != null && targets.Count >= 8 && currents.Count >= 8)
                {
                    // Zero or negative targets are skipped, so an all-zero target leaves the
                    // description empty even though the lists are valid.
                    if (targets[0] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(35, null) + targets[0] + " (" + currents[0] + "/" + targets[0] + ")\n";
                    }

                    if (targets[1] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(36, null) + targets[1] + " (" + currents[1] + "/" + targets[1] + ")\n";
                    }

                    if (targets[2] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(37, null) + targets[2] + " (" + currents[2] + "/" + targets[2] + ")\n";
                    }

                    if (targets[3] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(38, null) + targets[3] + " (" + currents[3] + "/" + targets[3] + ")\n";
                    }

                    if (targets[4] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(39, null) + targets[4] + " (" + currents[4] + "/" + targets[4] + ")\n";
                    }

                    if (targets[5] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(40, null) + targets[5] + " (" + currents[5] + "/" + targets[5] + ")\n";
                    }

                    if (targets[6] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(41, null) + targets[6] + " (" + currents[6] + "/" + targets[6] + ")\n";
                    }

                    if (targets[7] > 0)
                    {
                        descText.text += MyGirl.language.ykq.Activity(42, null) + targets[7] + " (" + currents[7] + "/" + targets[7] + ")\n";
                    }
                }
                else
                {
                    descText.text = "";
                }
                    
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_CLICK_LINK)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(9, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_LOGIN_TIME)
            {
                // The target holds two numbers; the template gets the first and the sum of both,
                // e.g. "8,4" gives the arguments "8" and "12".
                List<int> targets = MyGirl.utilString.CutStringToInt(activityData.targetValue, ',');
                if (targets != null && targets.Count >= 2)
                {
                    List<string> l1 = new List<string>();
                    l1.Add(targets[0] + "");
                    l1.Add((targets[0] + targets[1]) + "");
                    // Unlike the other types, no progress suffix is appended here.
                    descText.text = MyGirl.language.ykq.Activity(10, l1);
                }
                else
                {
                    // A target with fewer than two numbers leaves the description empty.
                    descText.text = "";
                }
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_UNLOCK_VIDEO)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(11, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_UNLOCK_VIDEO_ZX)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(12, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_UNLOCK_VIDEO_ZJM)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(13, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
            else if (activityData.type == YKQDataActivityDef.TYPE_UNLOCK_VIDEO_ZC)
            {
                List<string> l1 = new List<string>();
                l1.Add(activityData.targetValue);
                descText.text = MyGirl.language.ykq.Activity(14, l1) + " (" + activityData.currentValue + "/" + activityData.targetValue + ")";
            }
        }
    }

    /// <summary>
    /// Resets the view to its empty state: text blank, both buttons hidden, every reward slot
    /// reinitialised with its count hidden and deactivated, and every label empty.
    /// </summary>
    public void Clear()
    {
        descText.text = "";
        goBtn.gameObject.SetActive(false);
        prizeBtn.gameObject.SetActive(false);

        // Null checks let Clear run even when the slot lists are unassigned; descText, goBtn and
        // prizeBtn are used without such checks.
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].Init();
                equipList[i].SetIsShowCount(false);
                equipList[i].gameObject.SetActive(false);
            }
        }

        if (equipTextList != null)
        {
            for (int i = 0; i < equipTextList.Count; i++)
            {
                equipTextList[i].text = "";
            }
        }

        // Dropping the cached record makes both click handlers skip their activity work until
        // UpdateUi loads a record again.
        activityData = null;
    }

    /// <summary>
    /// The ID must be stored before UpdateUi runs, since UpdateUi looks up the activity by this
    /// field.
    /// </summary>
    public void SetData(int _ID)
    {
        activityID = _ID;
        UpdateUi();
    }
}
