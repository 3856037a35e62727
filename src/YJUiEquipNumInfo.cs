/*
 * Queues bag item entries and shows them one at a time as floating count popups, spaced at least
 * SHOW_TIME apart. SetData appends entries to the queue and starts the spacing timer if the panel
 * was idle. Run is driven with the current time: it advances every live popup, destroys the ones
 * that report IsDel, and spawns the next queued entry once enough time has passed since the last
 * spawn. startShowTime doubles as the idle marker, where 0 means nothing is pending. Clear
 * destroys all popups and empties the queue.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// 道具数量信息
/// </summary>
public class YJUiEquipNumInfo : MonoBehaviour
{
	//=============================================================
	public YJUiEquipNumInfoItem itemPrefab;
	//=============================================================
	private List<YJUiEquipNumInfoItem> itemList = new List<YJUiEquipNumInfoItem> ();
	/// <summary>
	/// Pending entries waiting to be shown, consumed from the front in arrival order.
	/// </summary>
	private List<YJDataBagItem> equipDataList = new List<YJDataBagItem> ();
	//=============================================================
	private const float SHOW_TIME = 0.5f;//间隔时间0.5秒
	/// <summary>
	/// Time of the last spawn, or of the first SetData while idle; 0 means idle.
	/// </summary>
	private float startShowTime = 0.0f;
	//===========================================================
	//=============================================================
	public void Init ()
	{
		this.Clear ();
	}
	//=============================================================
	public void Run (float _time)
	{
		// Walks backwards so RemoveAt does not shift an unvisited popup into the current index and
		// skip it.
		for (int i = this.itemList.Count - 1; i >= 0; i--) {
			this.itemList [i].Run (_time);
			if (this.itemList [i].IsDel ()) {
				GameObject.DestroyImmediate (this.itemList [i].gameObject);
				this.itemList.RemoveAt (i);
			}
		}
		if (this.equipDataList.Count > 0) {
			// Example: SetData at t=10.0 sets startShowTime to 10.0, so the first popup appears at
			// the first Run with t≥10.5 and the next at t≥11.0.
			if (_time - this.startShowTime >= SHOW_TIME) {
				this.CreateItem (this.equipDataList [0].equipID, this.equipDataList [0].count);
				this.equipDataList.RemoveAt (0);
				this.startShowTime = Time.time;
			}
		} else {
			// With the queue empty the timer resets to idle, so the next SetData restarts the
			// half-second delay from its own call time.
			this.startShowTime = 0.0f;
		}
	}
	//=============================================================
	public void Clear ()
	{
		for (int i = 0; i < this.itemList.Count; i++) {
			GameObject.DestroyImmediate (this.itemList [i].gameObject);
		}
		this.itemList.Clear ();
		this.equipDataList.Clear ();
		this.startShowTime = 0.0f;
	}
	//=============================================================
	public void UpdateUi ()
	{
	}
	//=============================================================
	public void SetData (List<YJDataBagItem> _data)
	{
		if (_data != null) {
			this.equipDataList.AddRange (_data);
			// Only an idle panel restarts the timer; adding more entries while a queue drains
			// keeps the existing spacing.
			if (this.startShowTime == 0.0f) {
				this.startShowTime = Time.time;
			}
		}
	}
	//=============================================================
	private void CreateItem (int _equipID, int _num)
	{
		if (this.itemPrefab != null) {
			// Each popup is parented under this panel, and its scale and position are reset so
			// every one starts from the panel origin.
			GameObject temp = GameObject.Instantiate (this.itemPrefab.gameObject, this.transform);
			temp.transform.localScale = Vector3.one;
			temp.transform.localPosition = Vector3.zero;
			YJUiEquipNumInfoItem item = temp.GetComponent<YJUiEquipNumInfoItem> ();
			item.Init ();
			item.SetData (_equipID, _num);
			this.itemList.Add (item);
		}
	}
}
