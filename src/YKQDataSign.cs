/// <summary>
/// Holds a day and a sign type; Init and Clear do nothing.
/// </summary>
public class YKQDataSign
{
    public int day;
    public int signType;

    public void Init()
    {

    }

    public void Clear()
    {
    }
}
