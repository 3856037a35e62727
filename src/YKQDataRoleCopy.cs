/*
 * Snapshots the player's role stats, equipment, videos and role events from the live game data,
 * and reports how stats and equipment changed between two moments as prize tips. CopyData
 * overwrites the snapshot fields from MyGirl.sceneMgr.ykq.data. StartData stores the current
 * snapshot values as a baseline in the d_ fields. EndData runs only when a StartData is pending:
 * it turns each d_ field into current minus baseline, shows every nonzero delta, then reloads
 * equipment from live data and reports per-ID count changes. The stat deltas read the my and girl
 * fields as they stand, so they show a change only if CopyData or another writer updated them
 * after StartData.
 */
using System.Collections.Generic;

public class YKQDataRoleCopy
{
    public int myTalent;
    public int myDiamond;
    public int myMoney;
    public int myPower;
    public int myPowerMax;
    public int myHealth;
    public int myHeart;
    public long myRecoverTime;
    public List<int> myTagList = new List<int>();

    public int girlFavor;
    public int girlHeart;
    public int girlCharm;
    public int girlHot;

    public List<YKQDataEquipItem> equipList = new List<YKQDataEquipItem>();

    public List<int> videoList = new List<int>();

    public List<YKQDataRoleEvent> eventList = new List<YKQDataRoleEvent>();

    /// <summary>
    /// Set by StartData and consumed by EndData, which does nothing while it is false and resets
    /// it, so one StartData yields at most one report.
    /// </summary>
    private bool isStartData;
    /// <summary>
    /// Each d_ scalar holds the StartData baseline until EndData replaces it with the signed change
    /// since then.
    /// </summary>
    public int d_myTalent;
    public int d_myMoney;
    public int d_myPower;
    public int d_myHealth;
    public int d_myHeart;
    public int d_girlFavor;
    public int d_girlHeart;
    public int d_girlCharm;
    public int d_girlHot;
    /// <summary>
    /// Baseline equipment taken by StartData as new item objects, so rebuilding equipList later
    /// leaves it unchanged.
    /// </summary>
    public List<YKQDataEquipItem> d_equipList = new List<YKQDataEquipItem>();

    public void Init()
    {

    }

    /// <summary>
    /// Resets stats, tags, equipment and the pending-start flag. videoList, eventList and the d_
    /// scalars keep their values until CopyData or StartData overwrite them.
    /// </summary>
    public void Clear()
    {
        myTalent = 0;
        myDiamond = 0;
        myMoney = 0;
        myPower = 0;
        myPowerMax = 0;
        myHealth = 0;
        myHeart = 0;
        myRecoverTime = 0;
        myTagList.Clear();

        girlFavor = 0;
        girlHeart = 0;
        girlCharm = 0;
        girlHot = 0;

        isStartData = false;
        equipList.Clear();
        d_equipList.Clear();
    }

    public void CopyData()
    {
        myTalent = MyGirl.sceneMgr.ykq.data.role.myTalent;
        myDiamond = MyGirl.sceneMgr.ykq.data.role.myDiamond;
        myMoney = MyGirl.sceneMgr.ykq.data.role.myMoney;
        myPower = MyGirl.sceneMgr.ykq.data.role.myPower;
        myPowerMax = MyGirl.sceneMgr.ykq.data.role.myPowerMax;
        myHealth = MyGirl.sceneMgr.ykq.data.role.myHealth;
        myHeart = MyGirl.sceneMgr.ykq.data.role.myHeart;
        myRecoverTime = MyGirl.sceneMgr.ykq.data.role.myRecoverTime;
        girlFavor = MyGirl.sceneMgr.ykq.data.role.girlFavor;
        girlHeart = MyGirl.sceneMgr.ykq.data.role.girlHeart;
        girlCharm = MyGirl.sceneMgr.ykq.data.role.girlCharm;
        girlHot = MyGirl.sceneMgr.ykq.data.role.girlHot;

        // Rebuilds the equipment snapshot from new item objects that copy count, ID and type, so
        // it shares no item instances with the live list; a null live list leaves it empty.
        equipList.Clear();
        List<YKQDataEquipItem> _equipList = MyGirl.sceneMgr.ykq.data.equip.GetEquipList();
        if (_equipList != null)
        {
            for (int i = 0; i < _equipList.Count; i++)
            {
                YKQDataEquipItem item = new YKQDataEquipItem();
                item.count = _equipList[i].count;
                item.ID = _equipList[i].ID;
                item.type = _equipList[i].type;
                equipList.Add(item);
            }
        }

        // Video IDs are plain ints, so copying the elements is enough to keep this list separate
        // from the live one.
        videoList.Clear();
        List<int> _videoList = MyGirl.sceneMgr.ykq.data.viedo.GetList();
        if (_videoList != null)
        {
            for (int i = 0; i < _videoList.Count; i++)
            {
                videoList.Add(_videoList[i]);
            }
        }

        // Each role event becomes a new object that holds only skipID and stroyID.
        eventList.Clear();
        for (int i = 0; i < MyGirl.sceneMgr.ykq.data.role.eventList.Count; i++)
        {
            YKQDataRoleEvent item = new YKQDataRoleEvent();
            item.skipID = MyGirl.sceneMgr.ykq.data.role.eventList[i].skipID;
            item.stroyID = MyGirl.sceneMgr.ykq.data.role.eventList[i].stroyID;
            eventList.Add(item);
        }
    }

    public void StartData()
    {
        isStartData = true;
        d_myTalent = myTalent;
        d_myMoney = myMoney;
        d_myPower = myPower;
        d_myHealth = myHealth;
        d_myHeart = myHeart;
        d_girlFavor = girlFavor;
        d_girlHeart = girlHeart;
        d_girlCharm = girlCharm;
        d_girlHot = girlHot;
        d_equipList.Clear();
        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                YKQDataEquipItem item = new YKQDataEquipItem();
                item.count = equipList[i].count;
                item.ID = equipList[i].ID;
                item.type = equipList[i].type;
                d_equipList.Add(item);
            }
        }
    }

    public void EndData()
    {
        if (isStartData)
        {
            isStartData = false;
            // Example: myMoney 500 at StartData and 650 now gives d_myMoney 150 and a Money(150)
            // tip; a drop to 420 gives -80, and an unchanged stat shows no tip.
            d_myTalent = myTalent - d_myTalent;
            d_myMoney = myMoney - d_myMoney;
            d_myPower = myPower - d_myPower;
            d_myHealth = myHealth - d_myHealth;
            d_myHeart = myHeart - d_myHeart;
            d_girlFavor = girlFavor - d_girlFavor;
            d_girlHeart = girlHeart - d_girlHeart;
            d_girlCharm = girlCharm - d_girlCharm;
            d_girlHot = girlHot - d_girlHot;

            if (d_myTalent != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Talent(d_myTalent);
            }
            if (d_myMoney != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Money(d_myMoney);
            }
            if (d_myPower != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Power(d_myPower);
            }
            if (d_myHealth != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Health(d_myHealth);
            }
            if (d_myHeart != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Heart(d_myHeart);
            }
            if (d_girlFavor != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Favor(d_girlFavor);
            }
            if (d_girlHeart != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.GirlHeart(d_girlHeart);
            }
            if (d_girlCharm != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Charm(d_girlCharm);
            }
            if (d_girlHot != 0)
            {
                MyGirl.sceneMgr.ykq.ui.prizeTip.Hot(d_girlHot);
            }

            // Equipment is re-read from live data here instead of taken from the snapshot, so
            // equipment changes are reported even when CopyData was not called before EndData.
            equipList.Clear();
            List<YKQDataEquipItem> _equipList = MyGirl.sceneMgr.ykq.data.equip.GetEquipList();
            if (_equipList != null)
            {
                for (int i = 0; i < _equipList.Count; i++)
                {
                    YKQDataEquipItem item = new YKQDataEquipItem();
                    item.count = _equipList[i].count;
                    item.ID = _equipList[i].ID;
                    item.type = _equipList[i].type;
                    equipList.Add(item);
                }
            }
            if (equipList != null && d_equipList != null)
            {
                // When everything is gone, each baseline item is reported as a loss (ID 7 with
                // count 3 gives Equip(7, -3)), and the return skips the per-ID matching below.
                if (equipList.Count == 0 && d_equipList.Count > 0)
                {
                    for (int i = 0; i < d_equipList.Count; i++)
                    {
                        MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(d_equipList[i].ID, d_equipList[i].count * -1);
                    }
                    return;
                }
                else if (equipList.Count > 0 && d_equipList.Count == 0)
                {
                    // When nothing was held at the baseline, each current item is reported as a
                    // gain of its full count.
                    for (int i = 0; i < equipList.Count; i++)
                    {
                        MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(equipList[i].ID, equipList[i].count);
                    }
                    return;
                }
                // First pass, for each baseline item: the first current item with the same ID
                // reports the count difference (2 before and 5 now gives +3; equal counts report
                // nothing). A match breaks before the last-index check, so only reaching the last
                // current item without a match reports the baseline count as lost.
                for (int i = 0; i < d_equipList.Count; i++)
                {
                    for (int j = 0; j < equipList.Count; j++)
                    {
                        if (equipList[j].ID == d_equipList[i].ID)
                        {
                            int _d_count = equipList[j].count - d_equipList[i].count;
                            if (_d_count == 0)
                            {
                                break;
                            }
                            MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(equipList[j].ID, _d_count);
                            break;
                        }
                        if (j == equipList.Count - 1)
                        {
                            MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(d_equipList[i].ID, d_equipList[i].count * -1);
                        }
                    }
                }
                // Second pass reports current items whose ID is absent from the baseline as gains
                // of their full count; a match breaks before the last-index check, so matched IDs
                // are not reported again.
                for (int i = 0; i < equipList.Count; i++)
                {
                    for (int j = 0; j < d_equipList.Count; j++)
                    {
                        if (equipList[i].ID == d_equipList[j].ID)
                        {
                            break;
                        }
                        if (j == d_equipList.Count - 1)
                        {
                            MyGirl.sceneMgr.ykq.ui.prizeTip.Equip(equipList[i].ID, equipList[i].count);
                        }
                    }
                }
            }
        }
    }
}
