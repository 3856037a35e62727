/*
 * One tab in the activity list: it shows the activity title, swaps between two sprites for the
 * selected state, and on click hands itself to the activity panel's SelectItem, which reads the
 * stored data back through GetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiActivityTitleItem : MonoBehaviour {

	public Sprite normalSprite;
	public Sprite selectSprite;
	public Image itemImg;

	public Button itemBtn;
	public Text nameText;

	private YJDataActivityItem activityData;

	//---------- base function ----------

	public void Init(){

		itemBtn.onClick.AddListener (ItemBtnClick);

		Clear ();
	}

	//---------- event function ----------

	private void ItemBtnClick(){

		MyGirl.sceneMgr.yj.ui.index.activity.SelectItem (this);

	}

	//---------- ui function ----------

	//清除UI
	public void Clear(){

		nameText.text = "";
	}

	//刷新UI
	public void UpdateUi(){

		// Only the stored data is refreshed from the data store by id; nameText is not rewritten,
		// and nothing happens before SetData has run.
		if (activityData != null) {
			activityData = MyGirl.sceneMgr.yj.data.activity.GetItem (activityData.ID);
		}
		
	}

	//设置数据
	public void SetData(YJDataActivityItem _data){

		// Null data keeps whatever activity and title were set before.
		if (_data != null) {

			activityData = _data;

			nameText.text = _data.title;
		}

	}

	//显示被点击状态
	public void Select(){

		itemImg.sprite = selectSprite;
	}

	//显示未被点击状态
	public void Unselect(){

		itemImg.sprite = normalSprite;
	}

	//获得Item高度
	public float GetHeight(){
		return itemImg.rectTransform.rect.height;
	}

	//获得数据
	public YJDataActivityItem GetData(){
		return this.activityData;
	}

}
