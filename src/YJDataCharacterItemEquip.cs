/// <summary>
/// Only a level above 0 adds this equipment's labels to its character.
/// </summary>
public class YJDataCharacterItemEquip
{
    /// <summary> 装备ID </summary>
    public int ID;
    /// <summary> 装备等级 </summary>
    public int level;
    /// <summary> 装备当前经验 </summary>
    public int exp;
}
