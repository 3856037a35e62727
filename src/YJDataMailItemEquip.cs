/// <summary>
/// One attachment entry copied from a mail header's itemList.
/// </summary>
public class YJDataMailItemEquip
{
    /// <summary> 装备ID </summary>
    public int equipID;
    /// <summary> 装备数量 </summary>
    public int equipCount;
}
