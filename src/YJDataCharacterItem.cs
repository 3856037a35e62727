using System.Collections.Generic;

/// <summary>
/// labelList holds at most one label per type after CheckLabelList; equipList holds three entries
/// or none.
/// </summary>
public class YJDataCharacterItem
{
    /// <summary> 角色ID </summary>
    public int ID;
    /// <summary> 角色等级 </summary>
    public int level;
    /// <summary> 角色经验 </summary>
    public int exp;
    /// <summary> 是否解锁 0:未解锁 1:已解锁</summary>
    public int isUnlock;
    /// <summary> 角色当前皮肤 </summary>
    public string skin;
    /// <summary> 角色当前衣柜视频皮肤 </summary>
    public string videoSkin;
    /// <summary> 角色标签列表 </summary>
    public List<int> labelList;
    /// <summary> 角色当前装备 </summary>
    public List<YJDataCharacterItemEquip> equipList;
}
