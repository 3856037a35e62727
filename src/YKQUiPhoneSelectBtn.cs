/*
 * One answer button in the chat's choice list. SetData stores the answer and the next node ID and
 * shows the answer text. A click plays the sound, runs the answer's result string through string
 * code analysis if it has one, hides the whole list, and advances the phone UI. If no answer was
 * stored, a click only plays the sound.
 */
using UnityEngine;

using UnityEngine.UI;



public class YKQUiPhoneSelectBtn : MonoBehaviour {

	public Image				btnImg;

	public Text					contentText;

	public Button				btn;



	private ConfigDefYKQ.YKQStoryChooseAnswer	dialogueData;

	private int					nextID;



	public void Init() {

		contentText.text		= "";

		btn.onClick.AddListener( BtnClick);

	}



	private void BtnClick() {

		MyGirl.sound.PlayBtnSound();



		if ( dialogueData != null) {

			if ( string.IsNullOrEmpty( dialogueData.result) == false) {

				MyGirl.stringCode.Analysis( dialogueData.result);

			}

			MyGirl.sceneMgr.ykq.ui.phone.chat.btnList.gameObject.SetActive( false);

			MyGirl.sceneMgr.ykq.ui.phone.NextStroy( dialogueData.id, nextID);

		}

	}



	public void SetData( ConfigDefYKQ.YKQStoryChooseAnswer _data, int _nextID) {

		// A null answer leaves the earlier data and text in place.
		if ( _data != null) {

			dialogueData		= _data;

			nextID				= _nextID;

			contentText.text	= _data.text;

		}

	}

}
