/*
 * Shows one floating popup line with a sign, an "x" count and the item icon. It rises MOVE_SPEED
 * local units on each Run call and flags itself for deletion STAY_TIME after SetData. SetData
 * stamps the start time, so Run must come after SetData. The owning list reads IsDel and destroys
 * the object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 道具数量信息单个
/// </summary>
public class YJUiEquipNumInfoItem : MonoBehaviour
{
	//=============================================================
	public Text flagText;
	public Text numText;
	public RawImage icon;
	//=============================================================
	private const float STAY_TIME = 1.0f;//停留时间
	/// <summary>
	/// Applied per Run call, not scaled by elapsed time, so the rise speed depends on how often Run
	/// is called.
	/// </summary>
	private const float MOVE_SPEED = 3.0f;//移动速度
	//=============================================================
	private float startStayTime = 0.0f;
	/// <summary>
	/// Once set it is never cleared except by Init; the owner destroys the object on the same Run
	/// pass.
	/// </summary>
	private bool isDel = false;
	//=============================================================
	//=============================================================
	public void Init ()
	{
		this.flagText.text = "";
		this.numText.text = "";
		this.icon.texture = null;
		this.startStayTime = 0.0f;
		this.isDel = false;
	}
	//=============================================================
	public void Run (float _time)
	{
		if (!this.isDel) {
			// Example: SetData at t=5.0 and Run at t=6.0 gives a difference of 1.0, which reaches
			// STAY_TIME, so the popup is flagged.
			if (_time - this.startStayTime >= STAY_TIME) {
				this.isDel = true;
			} else {
				Vector3 tempPos = this.transform.localPosition;
				tempPos.y = tempPos.y + MOVE_SPEED;
				this.transform.localPosition = tempPos;
			}
		} else {
			// After the flag is set the popup keeps rising on any further Run call.
			Vector3 tempPos = this.transform.localPosition;
			tempPos.y = tempPos.y + MOVE_SPEED;
			this.transform.localPosition = tempPos;
		}
	}
	//=============================================================
	public void SetData (int _equipID, int _num)
	{
		// A zero count leaves flagText as Init set it, so only the "x0" text shows.
		if (_num > 0) {
			this.flagText.text = "+";
		} else if (_num < 0) {
			this.flagText.text = "-";
		}
		this.numText.text = "x" + _num.ToString ();
		ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip (_equipID);
		// If the item ID has no config entry, the icon stays null as Init left it.
		if (equipData != null) {
			this.icon.texture = MyGirl.resourcesMgr.load.GetIconResources (equipData.icon);
		}
		this.startStayTime = Time.time;
	}
	//=============================================================
	public bool IsDel ()
	{
		return this.isDel;
	}
}
