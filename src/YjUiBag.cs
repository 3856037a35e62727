/*
 * Bag screen holding a scrolling item list and two use panels, one for ordinary items and one for
 * WeiXin items. Clicks from bag cells arrive in BagItemSelect or BagWeiXinItemSelect, which move
 * the single selection highlight and open the matching panel with the cell's equip id. Open and
 * Close both run Clear, which empties the list, closes both panels and drops the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiBag : MonoBehaviour {

	public Button backBtn;
	public YJUiMyInfo myInfo;
	public YJUiBagList list;

	public YJUiEquipUse equipUse;
	public YJUiEquipWeiXinUse equipWeiXinUse;

	private YJUiBagItem selectItem;

	//---------- base function ----------

	public void Init(){

		backBtn.onClick.AddListener (BackBtnClick);

		myInfo.Init ();
		myInfo.SetData (YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);

		list.Init ();

		equipUse.Init ();
		equipWeiXinUse.Init ();

		Close ();

		//客户端取消不透明图片
		if( MyGirl.dataMgr.net.isapp ){
			myInfo.gameObject.SetActive( false );
		}

	}

	//---------- event function ----------

	private void BackBtnClick(){

		MyGirl.sound.PlayBtnSound ();

		MyGirl.sceneMgr.yj.ui.OpenUi (YJUi.UI_PAGE.INDEX);
		MyGirl.sceneMgr.yj.ui.CloseUi (YJUi.UI_PAGE.BAG);

	}

	//---------- ui ----------

	//run
	public void Run(float _time){

	}

	//清除UI
	public void Clear(){

		list.Clear ();

		equipUse.Clear ();
		equipUse.Close ();

		equipWeiXinUse.Clear ();
		equipWeiXinUse.Close ();

		if (selectItem != null) {
			selectItem.Unselect ();
			selectItem = null;
		}

	}

	//刷新UI
	public void UpdateUi(){

		//更新信息
		UpdateRoleInfo ();

		list.UpdateUi ();
	}

	//刷新属性
	public void UpdateRoleInfo(){

		myInfo.UpdateUi ();
	}

	//打开UI
	public void Open(){

		Clear ();

		// list.UpdateUi clears again itself before rebuilding the cells from the current bag data.
		list.Clear ();
		list.UpdateUi ();

		this.gameObject.SetActive (true);
	}

	//关闭UI
	public void Close(){

		Clear ();

		this.gameObject.SetActive (false);
	}

	//道具图标被点击
	public void BagItemSelect(YJUiBagItem _item){

		if (_item != null) {

			//取消前一个
			if (selectItem != null) {
				selectItem.Unselect ();
			}

			selectItem = _item;
			selectItem.Select ();

			equipUse.Open ();
			equipUse.SetData (_item.GetEquipID());
		}

	}

	//道具图标被点击
	public void BagWeiXinItemSelect(YJUiBagItem _item){

		if (_item != null) {

			//取消前一个
			if (selectItem != null) {
				selectItem.Unselect ();
			}

			selectItem = _item;
			selectItem.Select ();

			equipWeiXinUse.Open ();
			equipWeiXinUse.SetData (_item.GetEquipID ());
		}

	}
		
}
