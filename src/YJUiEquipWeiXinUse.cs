/*
 * Use dialog for an item that is redeemed with a WeiXin ID the user types twice. Count selection
 * works as in YJUiEquipUse: the add and reduce buttons and the input field keep useCount within
 * the held count. OK checks that both ID fields are filled and identical, then sends
 * UseWeiXinEquip with the first field's text. OK does not close the dialog; it stays open until
 * UseComplete, which shows a success tip, or UseFail, which routes the code to the error tip. Init
 * fills the fixed labels and wires the listeners, then hides the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 道具使用界面
/// </summary>
public class YJUiEquipWeiXinUse : MonoBehaviour
{
	//=============================================================
	public YJUiEquipItem equip;
	public Button closeBtn;
	public Button addBtn;
	public Button reduceBtn;
	public Button okBtn;
	public Text weixinTitleText;
	public Text weixinAgainTitleText;
	public Text nameText;
	public Text countText;
	public Text descText;
	public Text tipText;
	public InputField useInput;
	public InputField weiXinInput;
	public InputField weiXinAgainInput;
	//=============================================================
	private int equipID = 0;
	private int totalCount = 0;
	/// <summary>
	/// Kept within the held count by the handlers; 1 after a successful SetData, 0 when cleared.
	/// </summary>
	private int useCount = 0;
	//=============================================================
	//==========================================================================
	//=============================================================
	public void Init ()
	{
		// Listeners are added on every call, so Init must run only once.
		this.closeBtn.onClick.AddListener (OnCloseBtnClick);
		this.okBtn.onClick.AddListener (OnOkBtnClick);
		this.addBtn.onClick.AddListener (OnAddBtnClick);
		this.reduceBtn.onClick.AddListener (OnReduceBtnClick);
		this.useInput.onValueChanged.AddListener (OnUseInputChange);
		this.weixinTitleText.text = "输入您的微信号：";
		this.weixinAgainTitleText.text = "再次输入您的微信号：";
		this.tipText.text = "每使用1个就可以和女主视频聊天5分钟";
		// Needs a child named exactly "Placeholder" with a Text on each ID field; otherwise Find
		// or GetComponent returns null and the assignment throws.
		this.weiXinInput.transform.Find ("Placeholder").GetComponent<Text> ().text = "输入您的微信号";
		this.weiXinAgainInput.transform.Find ("Placeholder").GetComponent<Text> ().text = "再次输入您的微信号";
		this.Close ();
	}
	//==========================================================
	private void OnAddBtnClick ()
	{
		MyGirl.sound.PlayBtnSound ();
		// equipID 0 means nothing is loaded. Example: with 2 held and useCount 2, the count stays
		// at 2.
		if (this.equipID != 0 && this.totalCount > 0) {
			if (this.useCount + 1 <= this.totalCount) {
				this.useCount = this.useCount + 1;
			} else {
				this.useCount = this.totalCount;
			}
			this.useInput.text = this.useCount.ToString ();
		}
	}
	//==========================================================
	private void OnReduceBtnClick ()
	{
		MyGirl.sound.PlayBtnSound ();
		if (this.equipID != 0 && this.totalCount > 0) {
			// Floors at 1, so the count never drops below one with this button.
			if (this.useCount - 1 >= 1) {
				this.useCount = this.useCount - 1;
			} else {
				this.useCount = 1;
			}
			this.useInput.text = this.useCount.ToString ();
		}
	}
	//==========================================================
	private void OnOkBtnClick ()
	{
		MyGirl.sound.PlayBtnSound ();
		// Nothing is sent when no item is loaded or the count is 0. The checks run in order, and
		// the first failure shows its tip and stops.
		if (this.equipID != 0 && this.totalCount > 0 && this.useCount > 0) {
			if (string.IsNullOrEmpty (this.weiXinInput.text)) {
				MyGirl.sceneMgr.yj.ui.tip.Open1 ("微信号不能为空", true, true);
				return;
			}
			if (string.IsNullOrEmpty (this.weiXinAgainInput.text)) {
				MyGirl.sceneMgr.yj.ui.tip.Open1 ("再次输入微信号不能为空", true, true);
				return;
			}
			// Exact string comparison, with no trimming or case folding.
			if (this.weiXinInput.text != this.weiXinAgainInput.text) {
				MyGirl.sceneMgr.yj.ui.tip.Open1 ("微信号与再次输入的微信号不相同", true, true);
				return;
			}
			// The dialog stays open here; it closes in UseComplete or UseFail when the result
			// arrives.
			MyGirl.commandMgr.yj.UseWeiXinEquip (this.equipID, this.useCount, this.weiXinInput.text);
		}
	}
	//==========================================================
	private void OnCloseBtnClick ()
	{
		MyGirl.sound.PlayBtnSound ();
		this.Close ();
	}
	//==========================================================
	private void OnUseInputChange (string _input)
	{
		// Clamps typed input. Example with 4 held: "10"→4, "-1"→1, "x"→1, empty→1. A typed "0"
		// keeps useCount at 0, which OK then refuses to send.
		if (!string.IsNullOrEmpty (_input)) {
			int input = 0;
			bool result = int.TryParse (_input, out input);
			if (result) {
				if (input > this.totalCount) {
					this.useCount = this.totalCount;
				} else if (input < 0) {
					this.useCount = 1;
				} else {
					this.useCount = input;
				}
				this.useInput.text = this.useCount.ToString ();
			} else {
				this.useCount = 1;
				this.useInput.text = this.useCount.ToString ();
			}
		} else {
			this.useCount = 1;
			this.useInput.text = this.useCount.ToString ();
		}
	}
	//==========================================================
	public void Clear ()
	{
		this.equipID = 0;
		this.totalCount = 0;
		this.useCount = 0;
		this.nameText.text = "";
		this.countText.text = "0";
		this.descText.text = "";
		this.useInput.text = "1";
		// Both ID fields are emptied, so a reopened dialog never shows a previously typed ID.
		this.weiXinInput.text = "";
		this.weiXinAgainInput.text = "";
	}
	//==========================================================
	public void Open ()
	{
		this.gameObject.SetActive (true);
	}
	//==========================================================
	public void Close ()
	{
		this.Clear ();
		this.gameObject.SetActive (false);
	}
	//==========================================================
	public void SetData (int _equipID)
	{
		// Clears first, so a missing bag count or config entry leaves the dialog empty. The caller
		// shows it with Open.
		this.Clear ();
		int count = MyGirl.sceneMgr.yj.data.bag.GetItemCount (_equipID);
		if (count > 0) {
			ConfigDefYJ.YJEquip equipInfo = MyGirl.configMgr.yj.GetEquip (_equipID);
			if (equipInfo != null) {
				this.equipID = _equipID;
				this.totalCount = count;
				this.useCount = 1;
				this.nameText.text = equipInfo.name;
				this.countText.text = "剩余：" + this.totalCount.ToString () + "件";
				this.descText.text = equipInfo.des;
				this.useInput.text = this.useCount.ToString ();
				this.equip.SetData (equipInfo);
			}
		}
	}
	//===================================================
	public void UseComplete (int _equipID, int _count)
	{
		// Arguments are ignored; the dialog closes and a fixed success message is shown.
		this.Close ();
		MyGirl.sceneMgr.yj.ui.tip.Open1 ("颜佳接受了你的邀请", true, true);
	}
	//===================================================
	public void UseFail (int _failRes)
	{
		this.Close ();
		MyGirl.sceneMgr.yj.ui.errorTip.EquipUseFail (_failRes);
	}
}
