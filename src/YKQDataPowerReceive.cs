/// <summary>
/// Holds a single receive state. Init sets it to -1, SaveReceiveState overwrites it, and
/// IsCanReceive is true only while it equals 0. Clear leaves the state unchanged.
/// </summary>
public class YKQDataPowerReceive
{
    int receiveState;

    //---------------------------------data------------------------------------
    public void Init()
    {
        receiveState = -1;
    }

    public void Clear()
    {

    }

    public void SaveReceiveState(int _receiveState)
    {
        receiveState = _receiveState;
    }

    public bool IsCanReceive()
    {
        if ( receiveState == 0 )
        {
            return true;
        }
        return false;
    }
}
