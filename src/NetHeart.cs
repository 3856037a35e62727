/*
 * Between StartHeart and EndHeart, calls MyGirl.commandMgr.ykq.Heart every five seconds, but only
 * while MyGirl.dataMgr.stroy.IsYKQ() holds.
 */
using UnityEngine;

public class NetHeart
{
	private bool isHeart;

	private float startTime;

	public void Init()
	{
		this.isHeart = false;
		this.startTime = 0f;
	}

	public void Run(float _time)
	{
		if (this.isHeart && _time - this.startTime >= 5f)
		{
			this.startTime = _time;
			if (MyGirl.dataMgr.stroy.IsYKQ())
			{
				MyGirl.commandMgr.ykq.Heart();
			}
		}
	}

	public void StartHeart()
	{
		this.startTime = Time.time;
		this.isHeart = true;
	}

	public void EndHeart()
	{
		this.isHeart = false;
	}
}
