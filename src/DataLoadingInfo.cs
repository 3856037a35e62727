/// <summary>
/// One entry appended by DataLoading.SaveLoadingInfo with the given type, address and version.
/// </summary>
public class DataLoadingInfo
{
    public int type;
    public string address;
    public int version;
}
