/*
 * Defines an empty Init; the class holds no state.
 */
using UnityEngine;
using UnityEngine.Networking;

public class RechargeMgr
{
	public void Init()
	{
	}
}
