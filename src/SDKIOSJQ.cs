/// <summary>
/// An empty class with no members, fields or base type declared.
/// </summary>
public class SDKIOSJQ
{
}
