/*
 * Dialog for choosing how many of one held item to use, then sending the use command. SetData
 * (normal use) or SetExpData (use on a character) reads the held count from the bag and the name,
 * description and icon from config, and sets useType. The add, reduce and input-field handlers
 * keep useCount within the held count and mirror it into the field. The use button sends the
 * command that matches useType and closes. UseComplete and UseFail are called later with the
 * result; both close, and a failure is routed to the error tip.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 道具使用界面
/// </summary>
public class YJUiEquipUse : MonoBehaviour
{
	//=============================================================
	public YJUiEquipItem equip;
	public Button closeBtn;
	public Button addBtn;
	public Button reduceBtn;
	public Button useBtn;
	public Text nameText;
	public Text countText;
	public Text descText;
	public InputField useInput;
	//=============================================================
	private int equipID = 0;
	private int characterID = 0;
	private int totalCount = 0;
	private int useCount = 0;
	/// <summary>
	/// Selects which command OnUseBtnClick sends; NULL, after Clear or a failed load, sends
	/// nothing.
	/// </summary>
	private UseType useType = UseType.NULL;
	private enum UseType
	{
		NULL,
		NORMAL,
		EXP,
	}
	//=============================================================
	//==========================================================================
	//=============================================================
	public void Init ()
	{
		// Listeners are added on every call, so Init must run only once or each click fires
		// several times.
		this.closeBtn.onClick.AddListener (OnCloseBtnClick);
		this.useBtn.onClick.AddListener (OnUseBtnClick);
		this.addBtn.onClick.AddListener (OnAddBtnClick);
		this.reduceBtn.onClick.AddListener (OnReduceBtnClick);
		this.useInput.onValueChanged.AddListener (OnUseInputChange);
		this.Close ();
	}
	//==========================================================
	private void OnAddBtnClick ()
	{
		MyGirl.sound.PlayBtnSound ();
		// equipID 0 means nothing is loaded, so the button only plays its sound.
		if (this.equipID != 0 && this.totalCount > 0) {
			// Caps at the held count. Example: with 3 held and useCount 3, the count stays at 3.
			if (this.useCount + 1 <= this.totalCount) {
				this.useCount = this.useCount + 1;
			} else {
				this.useCount = this.totalCount;
			}
			// Writing the field triggers OnUseInputChange, which parses the value and writes the
			// same number back.
			this.useInput.text = this.useCount.ToString ();
		}
	}
	//==========================================================
	private void OnReduceBtnClick ()
	{
		MyGirl.sound.PlayBtnSound ();
		if (this.equipID != 0 && this.totalCount > 0) {
			// Floors at 1. Example: useCount 1 stays at 1.
			if (this.useCount - 1 >= 1) {
				this.useCount = this.useCount - 1;
			} else {
				this.useCount = 1;
			}
			this.useInput.text = this.useCount.ToString ();
		}
	}
	//==========================================================
	private void OnUseBtnClick ()
	{
		MyGirl.sound.PlayBtnSound ();
		// EXP use also passes the character chosen in SetExpData.
		if (this.useType == UseType.EXP) {
			MyGirl.commandMgr.yj.CharacterUseExpEquip (this.characterID, this.equipID, this.useCount);
		} else if (this.useType == UseType.NORMAL) {
			MyGirl.commandMgr.yj.UseEquip (this.equipID, this.useCount);
		}
		// The dialog closes and clears right after sending, so a later UseComplete or UseFail only
		// closes it again.
		this.Close ();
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
		// Clamps typed input. Example with 5 held: "9"→5, "-2"→1, "abc"→1, empty→1, "3"→3. A typed
		// "0" falls to the last branch and keeps useCount at 0.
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
		this.characterID = 0;
		this.totalCount = 0;
		this.useCount = 0;
		this.nameText.text = "";
		this.countText.text = "0";
		this.descText.text = "";
		this.useInput.text = "1";
		this.useType = UseType.NULL;
	}
	//==========================================================
	public void Open ()
	{
		this.gameObject.SetActive (true);
	}
	//==========================================================
	public void Close ()
	{
		// Clear runs before hiding, so reopening without SetData shows an empty dialog.
		this.Clear ();
		this.gameObject.SetActive (false);
	}
	//==========================================================
	public void SetData (int _equipID)
	{
		// Clears first, so a failed load (none held or no config entry) leaves the dialog empty
		// with useType NULL. SetData does not show the panel; the caller must also call Open.
		this.Clear ();
		int count = MyGirl.sceneMgr.yj.data.bag.GetItemCount (_equipID);
		if (count > 0) {
			ConfigDefYJ.YJEquip equipInfo = MyGirl.configMgr.yj.GetEquip (_equipID);
			if (equipInfo != null) {
				this.useType = UseType.NORMAL;
				this.equipID = _equipID;
				this.totalCount = count;
				this.useCount = 1;
				this.nameText.text = equipInfo.name;
				// Label is the held count wrapped in fixed text, e.g. 4 held gives 剩余：4件.
				this.countText.text = "剩余：" + this.totalCount.ToString () + "件";
				this.descText.text = equipInfo.des;
				this.useInput.text = this.useCount.ToString ();
				this.equip.SetData (equipInfo);
			}
		}
	}
	//==========================================================
	public void SetExpData (int _equipID, int _characterID)
	{
		// Same load as SetData, but it also records the target character and selects the EXP
		// command.
		this.Clear ();
		int count = MyGirl.sceneMgr.yj.data.bag.GetItemCount (_equipID);
		if (count > 0) {
			ConfigDefYJ.YJEquip equipInfo = MyGirl.configMgr.yj.GetEquip (_equipID);
			if (equipInfo != null) {
				this.useType = UseType.EXP;
				this.characterID = _characterID;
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
		this.Close ();
	}
	//===================================================
	public void UseFail (int _failRes)
	{
		// Closes first, then passes the code to the error tip for its message.
		this.Close ();
		MyGirl.sceneMgr.yj.ui.errorTip.EquipUseFail (_failRes);
	}
}
