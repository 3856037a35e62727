/// <summary>
/// Exposes Init and Clear, both with empty bodies, and holds no state.
/// </summary>
public class YJDataGirl
{
    public void Init()
    {
    }

    public void Clear()
    {
    }




}
