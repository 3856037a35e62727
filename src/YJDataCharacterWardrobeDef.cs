/// <summary>
/// Integer codes for the two wardrobe types, normal and video.
/// </summary>
public class YJDataCharacterWardrobeDef
{
    public const int TYPE_NORMAL = 1;
    public const int TYPE_VIDEO = 2;
}
