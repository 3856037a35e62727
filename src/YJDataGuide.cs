/// <summary>
/// Exposes Init and Clear, both with empty bodies, and holds no state.
/// </summary>
public class YJDataGuide
{
    public void Init()
    {
    }

    public void Clear()
    {
    }

}
