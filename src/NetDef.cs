/// <summary>
/// Names the three connection phases NetMgr steps through: NULL, LOGIN and GAME.
/// </summary>
public class NetDef
{
	public enum NetPhase
	{
		NULL,
		LOGIN,
		GAME
	}
}
