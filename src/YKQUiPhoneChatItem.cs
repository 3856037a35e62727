/*
 * One chat bubble. The chat screen calls Init, then GetTextLineMax, then SetLine with the line
 * count it computed, then SetData, and finally GetHeight to stack the bubble. When a voice name is
 * given, the audio button appears and replays the voice through PlayChatAudio.
 */
using System;

using UnityEngine;

using UnityEngine.UI;



public class YKQUiPhoneChatItem : MonoBehaviour {

	public Image				img;

	public Text					chatText;



	public Button				audioBtn;

	private string				audioName;

	private UInt64				audioDelay;



	public void Init() {

		chatText.text							= "";



		if ( audioBtn != null) {

			audioBtn.gameObject.SetActive( false);

			audioBtn.onClick.AddListener( AudioBtnClick);

		}

	}



	private void AudioBtnClick() {

		MyGirl.sceneMgr.ykq.ui.phone.chat.PlayChatAudio( audioName, audioDelay);

	}



	public void SetData( string _text, string _audioName, UInt64 _audioDelay) {

		chatText.text							= _text;

		audioName								= _audioName;

		audioDelay								= _audioDelay;



		if ( audioBtn != null && string.IsNullOrEmpty( audioName) == false) {

			audioBtn.gameObject.SetActive( true);

		}

	}



	public int GetTextLineMax() {

		// Treats each glyph as one font size wide, using integer division: a width of 300 with
		// size 28 gives 10 characters.
		return (int)chatText.rectTransform.rect.width / chatText.fontSize;

	}



	/// <summary>
	/// Multiplies the current text height, so the prefab's text box must be one line tall and this
	/// must be called once. Two lines of 30 give text 60 and a background of 100.
	/// </summary>
	public void SetLine( int _line) {

		float max								= ( _line * chatText.rectTransform.rect.height);

		chatText.rectTransform.sizeDelta		= new Vector2( chatText.rectTransform.rect.width, max);

		img.rectTransform.sizeDelta				= new Vector2( img.rectTransform.rect.width, chatText.rectTransform.rect.height + 40f);

	}



	public float GetHeight() {

		return img.rectTransform.rect.height;

	}

}
