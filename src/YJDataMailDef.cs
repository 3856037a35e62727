/// <summary>
/// GetMailState also returns 0, STATE_NEW, for mail IDs not cached.
/// </summary>
public class YJDataMailDef
{
    /// <summary> 邮件状态 未读 </summary>
    public const sbyte STATE_NEW = 0;
    /// <summary> 邮件状态 已读 </summary>
    public const sbyte STATE_READ = 1;
    /// <summary> 邮件状态 已领取 </summary>
    public const sbyte STATE_GET = 2;

}
