/*
 * One entry for a saved record, either weiXin chat or phone. SetWeiXinData or SetPhoneData picks
 * the title sprite, shows the index the caller passes, and shows the event description looked up
 * by event ID. A click plays the sound, opens the matching screen, and replays the record with its
 * event ID and stored selections.
 */
using UnityEngine;

using UnityEngine.UI;



public class YKQUiRecordBtn : MonoBehaviour {

	public Image				btnImg;

	public Image				titleImg;

	public Image				lineImg;

	public Text					contentText;

	public Text					indexText;

	public Button				btn;



	/* Set */

	public Sprite				weiXinTitleSprite;

	public Sprite				phoneTitleSprite;



	/* Get */

	private YKQDataWeiXinRecord	weiXinData;

	private YKQDataPhoneRecord	phoneData;



	public void Init() {

		contentText.text		= "";

		indexText.text			= "";

		btn.onClick.AddListener( BtnClick);

	}



	/// <summary>
	/// weiXinData is checked first, so an entry given both kinds replays as weiXin.
	/// </summary>
	private void BtnClick() {

		MyGirl.sound.PlayBtnSound();



		if ( weiXinData != null) {

			MyGirl.sceneMgr.ykq.ui.weiXin.Show();

			MyGirl.sceneMgr.ykq.ui.weiXin.RecordChat( weiXinData.eventID, weiXinData.selectList);

		}

		else if ( phoneData != null) {

			MyGirl.sceneMgr.ykq.ui.phone.Show();

			MyGirl.sceneMgr.ykq.ui.phone.RecordChat( phoneData.eventID, phoneData.selectList);

		}

	}



	public void SetWeiXinData( YKQDataWeiXinRecord _data, int _index) {

		titleImg.sprite					= weiXinTitleSprite;

		indexText.text					= _index.ToString();



		weiXinData						= _data;

		// An unknown event ID leaves the empty text set by Init.
		ConfigDefYKQ.YKQAffairInfo eventInfo	= MyGirl.configMgr.ykq.GetEventInfo( weiXinData.eventID);

		if ( eventInfo != null) {

			contentText.text			= eventInfo.desc;

		}

	}



	public void SetPhoneData( YKQDataPhoneRecord _data, int _index) {

		titleImg.sprite					= phoneTitleSprite;

		indexText.text					= _index.ToString();



		phoneData						= _data;

		ConfigDefYKQ.YKQAffairInfo eventInfo	= MyGirl.configMgr.ykq.GetEventInfo( phoneData.eventID);

		if ( eventInfo != null) {

			contentText.text			= eventInfo.desc;

		}

	}

}
