/// <summary>
/// star only rises through FinishChapter but is overwritten by AddChapter.
/// </summary>
public class YJDataChapterItem
{
    public int nodeID;
    public int unlock;
    public int star;
}
