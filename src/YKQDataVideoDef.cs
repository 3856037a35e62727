/// <summary>
/// Four integer video type constants, numbered one to four.
/// </summary>
public class YKQDataVideoDef
{
    public const int TYPE_HY = 1;
    public const int TYPE_FL = 2;
    public const int TYPE_ZJM = 3;
    public const int TYPE_ZC = 4;
}
