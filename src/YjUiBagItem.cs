/*
 * One cell in the bag grid: SetData fills the name, count and icon from the equipment config, and
 * a click routes by the icon's use type to the bag's normal selection, its WeiXin selection or the
 * rename page.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiBagItem : MonoBehaviour {

	public YJUiEquipItem equipItem;
	public Image selectImg;

	public Text nameText;
	public Text countText;

	public Button itemBtn;

	//---------- base function ----------

	public void Init(){

		equipItem.Init ();

		selectImg.gameObject.SetActive (false);
		nameText.text = "";
		countText.text = "";

		itemBtn.onClick.AddListener (ItemClick);
	}

	//---------- event function ----------

	private void ItemClick(){

		// Only an icon with a non-zero id and mode 2 reacts; an empty cell, another mode or a use
		// type other than 0, 1 or 2 does nothing.
		if ( equipItem.GetID() != 0 && equipItem.GetMode () == 2 ) {

			//背包图标
			if( equipItem.GetUseType() == 0 ){
				MyGirl.sceneMgr.yj.ui.bag.BagItemSelect (this);
			}else if( equipItem.GetUseType() == 1 ){		//微信图标

				MyGirl.sceneMgr.yj.ui.bag.BagWeiXinItemSelect (this);
				
			}else if( equipItem.GetUseType() == 2 ){		//改名道具
				
				MyGirl.sceneMgr.yj.ui.rename.Open();
				
			}

		}

	}


	//清除数据
	public void Clear(){
		


	}

	//刷新
	public void UpdateUi(){



	}

	//设置数据
	public void SetData(YJDataBagItem _data){

		if (_data != null) {

			// An unknown equipment id leaves the cell with the empty texts set in Init.
			ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip (_data.equipID);
			if (equipData != null) {

				nameText.text = equipData.name;
				countText.text = "x" + _data.count.ToString ();

				equipItem.SetData (equipData);

			}

		}

	}

	//显示被选中的状态
	public void Select(){
		selectImg.gameObject.SetActive (true);
	}

	//显示未被选中的状态
	public void Unselect(){
		selectImg.gameObject.SetActive (false);
	}


	//获得宽度
	public float GetWidth(){
		// Size comes from the equip icon; YJUiBagList calls these on the prefab to space the grid.
		return equipItem.GetWidth ();
	}

	//获得高度
	public float GetHeight(){
		return equipItem.GetHeight ();
	}

	public int GetEquipID(){
		return this.equipItem.GetID ();
	}

	public int GetEquipMode(){
		return this.equipItem.GetMode ();
	}

	public int GetEquipUseType(){
		return this.equipItem.GetUseType ();
	}

}
