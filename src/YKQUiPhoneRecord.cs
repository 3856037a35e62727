/*
 * Shows the list of saved phone records. Show turns off two button effects on the index screen,
 * rebuilds one button per record, and activates the panel. Back reverses this: it plays the
 * background video, hides the panel, rechecks live data and the guide, and turns the effects back
 * on. Init must run first, since it saves the content layout that Clear restores and starts the
 * panel hidden.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;



public class YKQUiPhoneRecord : MonoBehaviour {

	public Button				backBtn;

	public ScrollRect			recordList;



	private float				listContentWidth;

	private float				listContentHeight;

	private Vector3				listPos;



	private List<YKQUiRecordBtn>	recordBtnList								= new List<YKQUiRecordBtn>();



	public void Init() {

		listContentWidth							= recordList.content.rect.width;

		listContentHeight							= recordList.content.rect.height;

		listPos										= recordList.content.transform.localPosition;



		backBtn.onClick.AddListener( BackBtnClick);



		Hide();

	}



	/// <summary>
	/// Empty per-frame hook.
	/// </summary>
	public void Run( float _time) {



	}



	public void Show() {

		MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();

		MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();



		// Clear runs before CreateList so reopening the panel does not duplicate buttons.
		Clear();

		CreateList();

		gameObject.SetActive( true);

	}



	public void Hide() {

		gameObject.SetActive( false);

	}



	public void Clear() {

		for ( int i=0; i<recordBtnList.Count; ++i) {

			DestroyImmediate( recordBtnList[i].gameObject);

		}

		recordBtnList.Clear();



		recordList.content.transform.localPosition	= listPos;

		recordList.content.sizeDelta				= new Vector2( listContentWidth, listContentHeight);

	}



	private void BackBtnClick() {

		MyGirl.sound.PlayBtnSound();



		MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();

		Hide();



		MyGirl.sceneMgr.ykq.ui.live.CheckData();

		MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();



		MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect( true);

		MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect( true);

	}



	private void CreateList() {

		List<YKQDataPhoneRecord> recordData			= MyGirl.sceneMgr.ykq.data.phone.GetRecordList();

		if ( recordData != null && MyGirl.sceneMgr.ykq.resources.recordBtn != null && recordData.Count > 0) {

			// Each button's x is this center minus half its width: content 600 wide and a button
			// 400 wide give x 100.
			float centerBtn							= recordList.content.rect.width / 2;

			float startY							= 0;

			float contentHeight						= 0;

			for ( int i=0; i<recordData.Count; ++i) {

				GameObject btnObj						= Instantiate( MyGirl.sceneMgr.ykq.resources.recordBtn, recordList.content.transform);

				btnObj.transform.localScale				= Vector3.one;

				YKQUiRecordBtn recordBtn				= btnObj.GetComponent<YKQUiRecordBtn>();

				recordBtn.Init();

				recordBtn.SetPhoneData( recordData[i], i + 1);

				recordBtnList.Add( recordBtn);



				btnObj.transform.localPosition			= new Vector3( centerBtn - recordBtn.btnImg.rectTransform.rect.width / 2, startY, 0);

				startY									-= recordBtn.btnImg.rectTransform.rect.height;



				contentHeight							+= recordBtn.btnImg.rectTransform.rect.height;

				// Checked inside the loop: buttons 100 tall in a 450 area grow it to 500 at the
				// fifth button.
				if ( contentHeight > recordList.content.rect.height) {

					recordList.content.sizeDelta		= new Vector2( listContentWidth, contentHeight);

				}

			}

		}

		else {

			// Shown when the record list is null or empty, or when the button prefab is missing.
			MyGirl.sceneMgr.tip.OpenTip( MyGirl.language.ykq.PhoneWeiXinRecord( 1, null), true);

		}

	}

}
