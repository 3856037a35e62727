/// <summary>
/// Integer quality grade codes S, A, B and C, numbered 1 to 4.
/// </summary>
public class YJDataCharacterDef
{

    public const int QUALITY_S = 1;
    public const int QUALITY_A = 2;
    public const int QUALITY_B = 3;
    public const int QUALITY_C = 4;

}
