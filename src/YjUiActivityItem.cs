/*
 * Holds the equipment id and description for one prize icon on the activity page; a click passes
 * them, with this item, to the info page's OpenEquipTip, which uses this item's transform and
 * equipItem to place the tooltip.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiActivityItem : MonoBehaviour {

	public YJUiEquipItem equipItem;
	public Button itemBtn;

	private int equipID;
	private string equipTip;

	//---------- base function ----------

	public void Init(){

		itemBtn.onClick.AddListener (ItemBtnClick);

		// The tip stays empty until SetData, so a click before then creates no tooltip.
		equipTip = "";
		equipID = 0;

		gameObject.SetActive (false);
	}

	//---------- event function ----------

	private void ItemBtnClick(){

		MyGirl.sound.PlayBtnSound ();

		MyGirl.sceneMgr.yj.ui.index.activity.infoPage.OpenEquipTip (this, equipID, equipTip);
	}

	//设置数据
	public void SetData(int _equipID){

		// An unknown id keeps the previous id and description.
		ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip (_equipID);
		if (equipData != null) {
			equipID = equipData.id;
			equipTip = equipData.des;
		}

	}
}
