/*
 * Shows the detail panel for one activity. UpdateUi first resets the panel through Clear, then
 * fills the prize icons, the goal text and the go or claim buttons from a YJDataActivityItem, and
 * starts loading the banner image. Image loading checks a texture cache first; on a miss it
 * registers callbacks on the shared URL loader. The completion callback stores the texture and
 * re-runs CheckImgUrl only if the page is still active and still showing that URL. Prize icons are
 * paired by index with YJUiActivityItem components, whose clicks come back through OpenEquipTip to
 * toggle a single tooltip instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class YJUiActivityInfoPage : MonoBehaviour {

	public YJUiEquipTip equipTipPrefab;

	public Text prizeTitleText;
	public Text infoText;
	public RawImage girlImg;
	public Button goPageBtn;
	public Button prizeBtn;

	public List<YJUiEquipItem> equipItemList;
	public List<Text> equipTextList;

	private List<YJUiActivityItem> itemList = new List<YJUiActivityItem>();
	private YJUiEquipTip equipTip;

	private int activityID;
	private int activityTargetPage;
	private int activityState;

	private int urlLoadingFailCount;

	private string currentImgUrl;


	//---------- base function ----------

	public void Init(){

		// Listeners are added here and never removed, so Init must run once per page; a second
		// call would make each button fire its handler twice.
		prizeTitleText.text = "即可获得：";
		prizeTitleText.gameObject.SetActive (false);

		infoText.text = "";
		girlImg.gameObject.SetActive (false);

		goPageBtn.onClick.AddListener (GoPageBtnClick);
		goPageBtn.gameObject.SetActive (false);

		prizeBtn.onClick.AddListener (PrizeBtnClick);
		prizeBtn.gameObject.SetActive (false);

		// Each equip icon must carry a YJUiActivityItem on the same GameObject, and itemList keeps
		// the same index order as equipItemList.
		if (equipItemList != null) {
			for (int i = 0; i < equipItemList.Count; i++) {
				equipItemList [i].Init ();
				equipItemList [i].gameObject.SetActive (false);

				YJUiActivityItem item = equipItemList [i].GetComponent<YJUiActivityItem> ();
				item.Init ();
				itemList.Add (item);
			}
		}

		// Close runs Clear and hides the page, so the page starts hidden with no activity loaded.
		Close ();
	}

	//---------- event function ----------

	private void GoPageBtnClick(){

		MyGirl.sound.PlayBtnSound ();

		// The target page picks which screen opens; the index screen is closed after the target
		// opens. PAGE_INDEX only closes the activity panel, and an unlisted value does nothing.
		if ( this.activityTargetPage == YJDataActivityDef.PAGE_BAG ){		//背包

			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.BAG);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);

		} else if ( this.activityTargetPage == YJDataActivityDef.PAGE_GALLERY ){ 	//回忆

			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.GALLERY);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);

		} else if ( this.activityTargetPage == YJDataActivityDef.PAGE_SHOP_EQUIP ){		//商店道具

			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);

		} else if ( this.activityTargetPage == YJDataActivityDef.PAGE_SHOP_RECHARGE ){		//会员充值

			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_RMB);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);

		} else if ( this.activityTargetPage == YJDataActivityDef.PAGE_STROY_LINE ){		//主线

			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);

		} else if ( this.activityTargetPage == YJDataActivityDef.PAGE_INDEX ){		//不跳转

			MyGirl.sceneMgr.yj.ui.index.activity.Close ();

		} else if ( this.activityTargetPage == YJDataActivityDef.PAGE_CHAPTER ){		//珍藏关卡
			MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.CHAPTER);
			MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
		}

	}

	private void PrizeBtnClick(){

		MyGirl.sound.PlayBtnSound ();

		// The prize command is sent only while the stored state is 1. Hiding the button keeps it
		// from being pressed again until UpdateUi shows it.
		if ( this.activityState == 1 ){		//可领取

			MyGirl.commandMgr.yj.ActivityPrize(activityID);
			prizeBtn.gameObject.SetActive (false);

		}

	}

	public void Clear(){

		activityID = 0;
		activityTargetPage = 0;
		activityState = 0;
		// Resetting the fail count gives the next activity a fresh retry budget, and a null
		// currentImgUrl makes a download still in flight skip the redisplay in UrlLoadingComplete.
		urlLoadingFailCount = 0;
		currentImgUrl = null;

		prizeTitleText.gameObject.SetActive (false);

		infoText.text = "";
		girlImg.gameObject.SetActive (false);

		goPageBtn.gameObject.SetActive (false);
		prizeBtn.gameObject.SetActive (false);


		if (equipItemList != null) {
			for (int i = 0; i < equipItemList.Count; i++) {
				equipItemList [i].gameObject.SetActive (false);
			}
		}

		if (equipTextList != null) {
			for (int i = 0; i < equipTextList.Count; i++) {
				equipTextList [i].text = "";
			}
		}

		// Clear is the only place, besides OpenEquipTip, that removes the tooltip, so switching or
		// closing the page never leaves one behind.
		if (equipTip != null) {
			Object.DestroyImmediate (equipTip.gameObject);
			equipTip = null;
		}
	}

	public void Open(){

		Clear ();

		gameObject.SetActive (true);
	}

	public void Close(){

		Clear();

		gameObject.SetActive (false);
	}

	//设置信息
	public void UpdateUi(YJDataActivityItem _data){

		// Clear runs first because several branches below append to infoText with += and rely on
		// it starting empty, and icons from the previous activity must be hidden.
		Clear ();

		if (_data != null) {

			this.activityID = _data.ID;
			this.activityTargetPage = _data.targetPage;
			this.activityState = _data.state;

			//图片
			this.currentImgUrl = _data.imgUrl;
			CheckImgUrl(_data.imgUrl);

			//获得物品
			if (string.IsNullOrEmpty (_data.prize) == false && equipItemList != null && equipTextList != null) {
				
				prizeTitleText.gameObject.SetActive (true);

				// The prize is cut on ';' into entries and each entry on ',' into equip id then
				// count. For example "101,2;205,1" shows equip 101 with " x2" in slot 0 and equip
				// 205 with " x1" in slot 1. An entry with an unknown id leaves its slot hidden,
				// and entries past the slot count are skipped.
				List<string> strList = MyGirl.utilString.CutString (_data.prize, ';');
				if (strList != null && strList.Count > 0) {
					for (int i = 0; i < strList.Count; i++) {

						List<int> numList = MyGirl.utilString.CutStringToInt (strList[i], ',');
						if (numList != null && numList.Count >= 2) {

							ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip (numList [0]);
							if (equipData != null) {

								if (i < equipItemList.Count) {
									equipItemList [i].SetData (equipData);
									equipItemList [i].gameObject.SetActive (true);

									// Storing the id on the icon's YJUiActivityItem lets a click
									// on it open the tooltip with that equipment's description.
									equipItemList [i].GetComponent<YJUiActivityItem> ().SetData (equipData.id);
								}

								if (i < equipTextList.Count) {
									equipTextList [i].text = equipData.name + " x" + numList [1].ToString ();
								}

							}

						}

					}
				}

			} else {
				prizeTitleText.gameObject.SetActive (false);
			}

			//按钮
			if (_data.state == (int)YJDataActivity.ItemState.CANNOT_GET) {			//未达成

				goPageBtn.gameObject.SetActive (true);
				prizeBtn.gameObject.SetActive (false);

			} else if (_data.state == (int)YJDataActivity.ItemState.CAN_GET) {	//可领取

				goPageBtn.gameObject.SetActive (false);
				prizeBtn.gameObject.SetActive (true);

			} else if (_data.state == (int)YJDataActivity.ItemState.GETED) {	//已领取

				goPageBtn.gameObject.SetActive (false);
				prizeBtn.gameObject.SetActive (false);

			}





			//条件说明
			if ( _data.type == YJDataActivityDef.TYPE_DIAMOND ){		//充值指定数额
				infoText.text = "充值" + _data.targetVal + "钻石 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;
				
			} else if ( _data.type == YJDataActivityDef.TYPE_BUY_EQUIP_COUNT ){		//购买指定道具

				// The target and current strings are parallel lists matched by index. For target
				// "101,3" with current "101,1" the line reads 购买3个 plus the equip name and "
				// (1/3)". A missing current entry shows 0.
				List<string> targetStrList = MyGirl.utilString.CutString (_data.targetVal, ';');
				List<string> currentStrList = MyGirl.utilString.CutString (_data.currentVal, ';');

				if (targetStrList != null) {
					for (int i = 0; i < targetStrList.Count; i++) {

						List<int> targetNumList = MyGirl.utilString.CutStringToInt (targetStrList[i], ',');
						List<int> currentNumList = (currentStrList != null && i < currentStrList.Count) ? MyGirl.utilString.CutStringToInt (currentStrList [i], ',') : null;

						if (targetNumList != null && targetNumList.Count >= 2) {

							ConfigDefYJ.YJEquip equipData = MyGirl.configMgr.yj.GetEquip (targetNumList [0]);
							if (equipData != null) {

								infoText.text += "购买" + targetNumList [1] + "个" + equipData.name + " (" + ((currentNumList != null && currentNumList.Count >= 2) ? currentNumList [1] : 0) + "/" + targetNumList [1] + ")";
								// The newline is added only between entries, so the last line has
								// none.
								if (i < targetStrList.Count - 1) {
									infoText.text += "\n";
								}

							}

						}


					}
				} else {
					infoText.text = "";
				}

				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_BUY_EQUIP ){		//购买道具
				
				infoText.text = "购买任意道具" + _data.targetVal + "个 (" + _data.currentVal + "/" + _data.targetVal + ")" ;
				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_USE_DIAMOND ){		//消耗钻石
				
				infoText.text = "消耗" + _data.targetVal + "钻石 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_USE_MONEY ){		//消耗金币
				
				infoText.text = "消耗" + _data.targetVal + "金币 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_USE_POWER ){		//消耗体力
				
				infoText.text = "消耗" + _data.targetVal + "体力 (" + _data.currentVal + "/" + _data.targetVal + ")" ;
				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_BUY_POWER ){		//购买体力
				
				infoText.text = "购买" + _data.targetVal + "次体力 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_LOGIN ){		//累计登录
				
				infoText.text = "累计登录" + _data.targetVal + "天 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_ROLE_INFO ){		//生活简报
				
				// targetVal holds two numbers, money then affection; a part of zero or below is
				// left out, and each shown line ends with "\n".
				List<int> targetNumList = MyGirl.utilString.CutStringToInt (_data.targetVal, ',');
				List<int> currentNumList = MyGirl.utilString.CutStringToInt (_data.currentVal, ',');

				if (targetNumList != null && currentNumList != null && targetNumList.Count >= 2 && currentNumList.Count >= 2) {

					if (targetNumList [0] > 0) {		//金币

						infoText.text = infoText.text + "金币到达" + targetNumList [0] + " (" + currentNumList [0] + "/" + targetNumList [0] + ")\n";

					}

					if (targetNumList [1] > 0) {		//好感度

						infoText.text = infoText.text + "好感度到达" + targetNumList [1] + " (" + currentNumList [1] + "/" + targetNumList [1] + ")\n";

					}

				} else {
					infoText.text = "";
				}

				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_ADD_ROLE_INFO ){		//资产简报
				
				List<int> targetNumList = MyGirl.utilString.CutStringToInt (_data.targetVal, ',');
				List<int> currentNumList = MyGirl.utilString.CutStringToInt (_data.currentVal, ',');

				if (targetNumList != null && currentNumList != null && targetNumList.Count >= 2 && currentNumList.Count >= 2) {

					if (targetNumList [0] > 0) {		//金币增加

						infoText.text = infoText.text + "金币增加" + targetNumList [0] + " (" + currentNumList [0] + "/" + targetNumList [0] + ")\n";

					}

					if (targetNumList [1] > 0) {		//好感度增加

						infoText.text = infoText.text + "好感度增加" + targetNumList [1] + " (" + currentNumList [1] + "/" + targetNumList [1] + ")\n";

					}

				} else {
					infoText.text = "";
				}

				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_CLICK_LINK ){		//点击直播链接

				infoText.text = "点击直播链接" + _data.targetVal + "次 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_LOGIN_TIME ){		//陪伴时长
				
				// targetVal is start hour then length, so "20,2" reads 20点到22点在线; currentVal is
				// not used here.
				List<int> targetNumList = MyGirl.utilString.CutStringToInt (_data.targetVal, ',');

				if (targetNumList != null && targetNumList.Count >= 2) {

					infoText.text = targetNumList[0] + "点到" + (targetNumList[0] + targetNumList[1]) + "点在线";

				} else {
					infoText.text = "";
				}

				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_UNLOCK_VIDEO ){		//解锁影片
				
				infoText.text = "累计解锁" + _data.targetVal + "个视频 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;
				
			} else if ( _data.type == YJDataActivityDef.TYPE_UNLOCK_VIDEO_ZX ){		//解锁主线影片
				
				infoText.text = "解锁" + _data.targetVal + "个主线视频 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;
				
			} else if ( _data.type == YJDataActivityDef.TYPE_UNLOCK_VIDEO_ZJM ){		//解锁主界面影片
				
				infoText.text = "解锁" + _data.targetVal + "个主界面视频 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;
				
			} else if ( _data.type == YJDataActivityDef.TYPE_UNLOCK_VIDEO_ZC ){		//解锁珍藏影片
				
				infoText.text = "解锁" + _data.targetVal + "个珍藏视频 (" + _data.currentVal + "/" + _data.targetVal + ")";
				return;

			} else if ( _data.type == YJDataActivityDef.TYPE_CHAPTER_NODE ){		//通过关卡
				string chapterNum = "";
				if (!string.IsNullOrEmpty (_data.targetVal)) {

					// int.Parse throws on a non-numeric targetVal. An unknown chapter id leaves
					// the number blank in the sentence.
					ConfigDefYJ.YJChapter chapterData = MyGirl.configMgr.yj.GetChapter(int.Parse(_data.targetVal));
					if (chapterData != null) {
						chapterNum = chapterData.chapter.ToString () + "-" + chapterData.order.ToString ();
					}
						
				}
					
				infoText.text = "通过第 " + chapterNum + " 关卡";
					
			}

		}

	}

	//显示道具详细
	public void OpenEquipTip(YJUiActivityItem _item, int _equipID, string _tip){

		// Tapping the icon whose tooltip is already open closes it; tapping a different icon
		// replaces the tooltip, so at most one exists.
		if (equipTip != null) {

			if (equipTip.GetEquipID () == _equipID) {
				Object.DestroyImmediate (equipTip.gameObject);
				equipTip = null;
			} else {
				Object.DestroyImmediate (equipTip.gameObject);
				equipTip = null;

				CreateEquipTip(_item, _equipID, _tip);
			}

		} else {

			CreateEquipTip(_item, _equipID, _tip);

		}

	}

	//创建道具详细
	private void CreateEquipTip(YJUiActivityItem _item, int _equipID, string _tip){

		// No tooltip is made without a prefab, an item or a non-empty description, so equipment
		// with an empty description shows nothing.
		if (equipTipPrefab != null && _item != null && string.IsNullOrEmpty (_tip) == false) {

			// The tooltip is parented to the icon's parent so the icon's localPosition can be
			// reused directly as its anchor.
			GameObject obj = Object.Instantiate (equipTipPrefab.gameObject, _item.transform.parent);
			obj.transform.localScale = Vector3.one;

			equipTip = obj.GetComponent<YJUiEquipTip> ();
			equipTip.Init ();
			equipTip.Open ();

			equipTip.SetData (_equipID, _tip);

			Vector3 pos = _item.transform.localPosition;
			// The tooltip is raised by its own height, half the scaled icon height and a 5-unit
			// gap. With tip height 120, icon height 100 and scale 0.8 it sits 120 + 40 + 5 = 165
			// above the icon.
			pos.y += equipTip.GetHeight () + _item.equipItem.GetHeight () / 2f * _item.equipItem.GetScale ().y + 5f;
			equipTip.transform.localPosition = pos;

		}

	}


	//---------- image url ----------

	//检查图片
	private void CheckImgUrl(string _imgUrl){

		if (string.IsNullOrEmpty (_imgUrl) == false) {

			Debug.Log ("CheckImgUrl :: " + _imgUrl);

			// A cached texture is shown at once with no download.
			Texture texture = MyGirl.sceneMgr.yj.data.activity.GetImgTexture (_imgUrl);

			if (texture != null) {

				Debug.Log ("CheckImgUrl bingo :: " + _imgUrl);
				girlImg.texture = texture;
				girlImg.gameObject.SetActive (true);

			} else {

				Debug.Log ("CheckImgUrl download :: " + _imgUrl);
				// Assigning with = replaces any callbacks another user of the shared loader had
				// set.
				MyGirl.loadingMgr.loadingUrl.loadingComplete = new LoadingUrl.LoadingFunction (UrlLoadingComplete);
				MyGirl.loadingMgr.loadingUrl.loadingFail = new LoadingUrl.LoadingFunction (UrlLoadingFail);

				MyGirl.loadingMgr.loadingUrl.StartLoadingTexture (_imgUrl);

			}

		} else {
			girlImg.gameObject.SetActive (false);
		}

	}

	//图片下载成功
	private void UrlLoadingComplete(Texture _texture, string _url){

		// A null texture or URL is ignored and leaves the callbacks registered.
		if (_texture != null && string.IsNullOrEmpty(_url) == false) {

			// Unhooking first keeps later loads started elsewhere from calling back into this
			// page.
			MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
			MyGirl.loadingMgr.loadingUrl.loadingFail = null;

			//保存Texture2D
			MyGirl.sceneMgr.yj.data.activity.SaveImgTexture(_url, _texture);

			if (gameObject.activeSelf && _url == currentImgUrl) {
				// Re-entering now finds the cached texture. This is skipped when the page was
				// closed or switched to another activity in the meantime.
				CheckImgUrl (_url);
			}

		}

	}

	//图片下载失败
	private void UrlLoadingFail(Texture _texture, string _url){

		// Starting from 0 after Clear, the first two failures retry and the third stops, so at
		// most three attempts are made. The retry uses the failed URL, not currentImgUrl.
		this.urlLoadingFailCount++;

		MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
		MyGirl.loadingMgr.loadingUrl.loadingFail = null;

		if (gameObject.activeSelf && urlLoadingFailCount < 3) {
			CheckImgUrl (_url);
		}

	}

}
