/*
 * Holds the player's invitation state copied from one SC_PlayerInvitationInfo message: a label
 * count, the player's own value, an unlock flag, the chotheList ids, per-label counts and a rank
 * table. SaveInfo clears everything before it copies the message, so each call is a full
 * replacement and never a merge. The getters use linear search and return 0, false or null when
 * nothing matches.
 */
using System.Collections.Generic;
using RenveVik;

public class YJDataInvitation
{
    /// <summary>
    /// Filled from the message's mylablenum and returned by GetCanClickLabelCount.
    /// </summary>
    private int labelCount;
    /// <summary> 当前值 </summary>
    private int myValue;
    /// <summary> 是否解锁 0:未解锁 1:解锁 </summary>
    private int unlock;

    /// <summary> 已解锁衣柜信息 </summary>
    private List<int> chotheList = new List<int>();
  
    /// <summary> 触发次数同期值 </summary>
    private List<YJDataInvitationLabel> labelList = new List<YJDataInvitationLabel>();
    /// <summary> 排行榜 </summary>
    private List<YJDataInvitationRank> rankList = new List<YJDataInvitationRank>();

    public void Init()
    {
        // Init only delegates to Clear, so calling it again resets every field.
        Clear();
    }

    public void Clear()
    {
        labelCount = 0;
        myValue = 0;
        unlock = 0;
        chotheList.Clear();  
        labelList.Clear();
        rankList.Clear();
    }

    public void SaveInfo(SC_PlayerInvitationInfo _data)
    {
        // Because clearing comes first, a null message leaves every value in its reset state: zero
        // counts, locked, and empty lists.
        Clear();
        if (_data != null)
        {
            labelCount = _data.mylablenum;
            myValue = _data.mytimecount;
            unlock = _data.unlocked;

            if (_data.clothlist != null)
            {
                for (int i = 0; i < _data.clothlist.Length; i++)
                {
                    chotheList.Add(_data.clothlist[i]);
                }
            }

            if (_data.labellist != null)
            {
                for (int i = 0; i < _data.labellist.Length; i++)
                {
                    YJDataInvitationLabel lable = new YJDataInvitationLabel();
                    lable.ID = _data.labellist[i].id;
                    lable.count = _data.labellist[i].count;
                    labelList.Add(lable);
                }
            }

            if (_data.invitationranklist != null)
            {
                for (int i = 0; i < _data.invitationranklist.Length; i++)
                {
                    YJDataInvitationRank rank = new YJDataInvitationRank();
                    // The message's idx is stored as given. GetRank matches on this value and not
                    // on list position, so callers must use the same numbering the message uses.
                    rank.rank = _data.invitationranklist[i].idx;                   
                    rank.name = _data.invitationranklist[i].name;
                    rank.value = _data.invitationranklist[i].timecount;
                    rankList.Add(rank);
                }
            }
        }
    }

    public bool IsUnlock()
    {
        // Only the value 1 counts as unlocked. Every other value is treated as locked.
        if (unlock == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public int GetMyValue()
    {
        return myValue;
    }

    public int GetCanClickLabelCount()
    {
        return labelCount;
    }

    /// <summary>
    /// Returns 0 both for a label whose count is 0 and for an unknown label id.
    /// </summary>
    public int GetLabelCount(int _ID)
    {
        for(int i=0;i< labelList.Count; i++)
        {
            if (labelList[i].ID == _ID)
            {
                return labelList[i].count;
            }
        }
        return 0;
    }

    /// <summary>
    /// Duplicate ids in the message are kept, which does not change this true or false answer.
    /// </summary>
    public bool IsHaveChothe(int _ID)
    {
        for(int i=0;i< chotheList.Count; i++)
        {
            if (chotheList[i] == _ID)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first entry whose rank equals _rank, or null when none does.
    /// </summary>
    public YJDataInvitationRank GetRank(int _rank)
    {
        for(int i=0;i< rankList.Count; i++)
        {
            if (rankList[i].rank == _rank)
            {
                return rankList[i];
            }
        }
        return null;
    }
}

/// <summary>
/// One label id paired with its count.
/// </summary>
public class YJDataInvitationLabel
{
    public int ID;
    public int count;
}

/// <summary>
/// One row of the rank table: the rank value, a name and the player's value.
/// </summary>
public class YJDataInvitationRank
{
    public int rank;
    public string name;
    public int value;
}
