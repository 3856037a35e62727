/// <summary>
/// Declares no members at all.
/// </summary>
public class YJDataEquipItem
{
}
