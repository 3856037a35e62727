/// <summary>
/// Two integer codes that separate the main story line type from other types.
/// </summary>
public class YKQDataStroyLineDef
{
    public const int STROY_LINE_TYPE_MAIN = 1;
    public const int STROY_LINE_TYPE_OTHER = 2;
}
