/// <summary>
/// One bag entry: an item id and the count held.
/// </summary>
public class YJDataBagItem
{
    public int equipID;
    public int count;
}
