using System.Collections.Generic;

/// <summary>
/// state holds a YJDataMailDef value; equip is never null once saved.
/// </summary>
public class YJDataMailItem
{
    /// <summary> 邮件id </summary>
    public int ID;
    /// <summary> 邮件标题 </summary>
    public string title;
    /// <summary> 装备列表 </summary>
    public List<YJDataMailItemEquip> equip;
    /// <summary> 邮件状态 </summary>
    public sbyte state;

}
