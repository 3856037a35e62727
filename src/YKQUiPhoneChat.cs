/*
 * Runs the phone-chat screen for one story node at a time. SetData takes a node and either posts a
 * bubble on the player or girl side, or builds the list of answer buttons; SetRecordData only
 * posts bubbles when a record is replayed. After a player bubble, or a girl bubble whose voice
 * cannot be played, StartWaitNext starts a random timer. Run, called each frame, moves the phone
 * UI to stroyData.nextid when that timer runs out or when the girl's voice clip stops. Init must
 * run first, because it saves the content sizes and positions that Clear restores and it creates
 * the audio player.
 */
using UnityEngine;

using UnityEngine.UI;

using System;

using System.Collections.Generic;



public class YKQUiPhoneChat : MonoBehaviour {

	/// <summary>
	/// Local X for girl-side bubbles; MY_CHAT_X is the player side, and CHAT_SPACE_Y is the gap
	/// left below each bubble.
	/// </summary>
	private const float			GIRL_CHAT_X										= 115f;

	private const float			MY_CHAT_X										= 540f;

	private const float			CHAT_SPACE_Y									= 50f;



	/// <summary>
	/// Saved by Init so Clear can put the chat content back to its empty size and position.
	/// </summary>
	private float				chatListContentWidth;

	private float				chatListContentHeight;

	private Vector3				chatListPos;



	public ScrollRect			chatList;



	/// <summary>
	/// Saved by Init for the same reset of the answer list, done by Clear and BtnList.
	/// </summary>
	private float				btnListContentWidth;

	private float				btnListContentHeight;

	private Vector3				btnListPos;



	public ScrollRect			btnList;



	private List<YKQUiPhoneSelectBtn>	selectBtnList									= new List<YKQUiPhoneSelectBtn>();



	private ConfigDefYKQ.YKQStory		stroyData;

	private YKQUiPhoneChatAudio	myAudio;

	/// <summary>
	/// Set only while a girl voice line started by Audio is pending, so Run can tell a finished
	/// line from a source that is just idle.
	/// </summary>
	private bool				isPlayAudio;

	/// <summary>
	/// Y of the next bubble; it starts at 0 and goes more negative with each bubble.
	/// </summary>
	private float				chatItemY;

	/// <summary>
	/// Running total of bubble heights plus gaps, compared with the content height to decide when
	/// the scroll area must grow.
	/// </summary>
	private float				chatListHeight;

	private ConfigDefYKQ.YKQStoryChooseAnswer	dialogueData;

	private int					nextID;

	/// <summary>
	/// Time.time when the auto-advance wait began; 0 means no wait is pending.
	/// </summary>
	private float				waitTime;

	private const float			NEXT_TIME_MIN									= 1f;

	private const float			NEXT_TIME_MAX									= 2f;

	private float				nextTime;



	private List<YKQUiPhoneChatItem>	chatItemList								= new List<YKQUiPhoneChatItem>();



	public void Init() {

		btnList.gameObject.SetActive( false);



		chatListContentWidth							= chatList.content.rect.width;

		chatListContentHeight							= chatList.content.rect.height;

		chatListPos										= chatList.content.transform.localPosition;



		btnListContentWidth								= btnList.content.rect.width;

		btnListContentHeight							= btnList.content.rect.height;

		btnListPos										= btnList.content.transform.localPosition;



		myAudio											= new YKQUiPhoneChatAudio();

		myAudio.Init( gameObject, false);

	}



	/// <summary>
	/// _time is compared with a waitTime taken from Time.time, so callers pass Time.time; with
	/// waitTime 10.0 and nextTime 1.5, the story advances once _time reaches 11.5.
	/// </summary>
	public void Run( float _time) {

		// A voice line that ends on its own advances the story the same way AudioSpeed does.
		if ( myAudio != null && myAudio.IsPlaying() == false && isPlayAudio == true) {

			AudioOver();

		}

		if ( waitTime > 0) {

			if ( _time - waitTime >= nextTime) {

				// Zeroed before advancing so the next frame does not fire the advance again.
				waitTime								= 0;

				MyGirl.sceneMgr.ykq.ui.phone.NextStroy( stroyData.nextid);

			}

		}

	}



	/// <summary>
	/// DestroyImmediate removes the old bubbles and buttons at once, before the layout values are
	/// reset.
	/// </summary>
	public void Clear() {

		isPlayAudio										= false;

		chatItemY										= 0;

		chatListHeight									= 0;

		stroyData										= null;

		dialogueData									= null;

		nextID											= 0;

		waitTime										= 0;



		for ( int i=0; i<chatItemList.Count; ++i) {

			DestroyImmediate( chatItemList[i].gameObject);

		}

		chatItemList.Clear();



		for ( int i=0; i<selectBtnList.Count; ++i) {

			DestroyImmediate( selectBtnList[i].gameObject);

		}

		selectBtnList.Clear();



		chatList.content.transform.localPosition		= chatListPos;

		chatList.content.sizeDelta						= new Vector2( chatListContentWidth, chatListContentHeight);



		btnList.gameObject.SetActive( false);

		btnList.content.transform.localPosition			= btnListPos;

		btnList.content.sizeDelta						= new Vector2( btnListContentWidth, btnListContentHeight);



		myAudio.Clear();

	}



	/// <summary>
	/// Replays a stored node: textpos 2 posts a player bubble and 1 a girl bubble. Nothing is
	/// posted for empty text, and no timer or voice starts, so nothing advances on its own.
	/// </summary>
	public void SetRecordData( ConfigDefYKQ.YKQStory _stroyData) {

		stroyData										= _stroyData;



		if ( stroyData.textpos > 0 && string.IsNullOrEmpty( stroyData.text) == false) {

			if ( stroyData.textpos == 2) {

				MyChat();

			}

			else if ( stroyData.textpos == 1) {

				GirlChat();

			}

		}

	}



	/// <summary>
	/// A node with text never shows answer buttons, even if textselect is filled. Text with a
	/// textpos other than 1 or 2 posts nothing and starts no timer.
	/// </summary>
	public void SetData( ConfigDefYKQ.YKQStory _stroyData) {

		stroyData										= _stroyData;

		MyGirl.sceneMgr.ykq.data.roleCopy.StartData();



		if ( stroyData.textpos > 0 && string.IsNullOrEmpty( stroyData.text) == false) {

			if ( stroyData.textpos == 2) {

				MyChat();

				// Player lines carry no voice here and advance after the random wait.
				StartWaitNext();

			}

			else if ( stroyData.textpos == 1) {

				GirlChat();

				// Girl lines advance when their voice ends, or after the random wait if no clip
				// loads.
				Audio();

			}

		}

		else if ( stroyData.textselect != null && stroyData.textselect.Count > 0) {

			BtnList();

		}

	}



	/// <summary>
	/// If the bubble prefab is missing, no bubble is made and the layout does not change; GirlChat
	/// works the same way.
	/// </summary>
	private void MyChat() {

		if ( MyGirl.sceneMgr.ykq.resources.phoneMyChat != null) {

			ChatItem( MyGirl.sceneMgr.ykq.resources.phoneMyChat, MY_CHAT_X);

		}

	}

	

	private void GirlChat() {

		if ( MyGirl.sceneMgr.ykq.resources.phoneGirlChat != null) {

			ChatItem( MyGirl.sceneMgr.ykq.resources.phoneGirlChat, GIRL_CHAT_X);

		}

	}



	/// <summary>
	/// Lines are counted by rounding up: 10 characters per line and 23 characters give 23/10 = 2,
	/// plus 1 for the remainder, so 3 lines.
	/// </summary>
	private void ChatItem( GameObject _chatObj, float _startX) {

		GameObject chatItemObj							= Instantiate( _chatObj, chatList.content.transform);

		chatItemObj.transform.localScale				= Vector3.one;



		YKQUiPhoneChatItem item							= chatItemObj.GetComponent<YKQUiPhoneChatItem>();

		item.Init();

		chatItemList.Add( item);



		int chatTextMaxCount							= item.GetTextLineMax();

		int chatTextLineCount							= stroyData.text.Length / chatTextMaxCount;

		if ( stroyData.text.Length % chatTextMaxCount > 0) {

			++chatTextLineCount;

		}

		item.SetLine( chatTextLineCount);

		item.SetData( stroyData.text, stroyData.voice, (UInt64)stroyData.voicedelay);

		item.transform.localPosition					= new Vector3( _startX, chatItemY, 0);

		// A bubble 120 tall moves chatItemY from 0 to -170.
		chatItemY										-= item.GetHeight() + CHAT_SPACE_Y;



		chatListHeight									+= item.GetHeight() + CHAT_SPACE_Y;

		// When the total passes the content height, the content grows to the total and moves up by
		// the overflow: with 800 of content and 950 in total, it grows to 950 and rises by 150.
		if ( chatListHeight > chatList.content.rect.height) {

			float subY									= chatListHeight - chatList.content.rect.height;

			chatList.content.sizeDelta					= new Vector2( chatListContentWidth, chatListHeight);

			Vector3 pos									= chatList.content.transform.localPosition;

			pos.y										+= subY;

			chatList.content.transform.localPosition	= pos;

		}

	}



	/// <summary>
	/// The voice name serves as both the bundle key and the asset name. isPlayAudio is set before
	/// Play so Run waits for this clip.
	/// </summary>
	private void Audio() {

		if ( string.IsNullOrEmpty( stroyData.voice) == false) {

			Debug.Log( "Audio : " + stroyData.voice);

			AssetBundle data						= MyGirl.resourcesMgr.load.GetResources( stroyData.voice);

			if ( data != null) {

				isPlayAudio							= true;



				myAudio.Stop();

				myAudio.SetClip( data.LoadAsset<AudioClip>( stroyData.voice), (UInt64)stroyData.voicedelay);

				myAudio.Play();

			}

			else {

				StartWaitNext();

			}

		}

		else {

			StartWaitNext();

		}

	}



	private void AudioOver() {

		isPlayAudio										= false;



		myAudio.Stop();

		MyGirl.sceneMgr.ykq.ui.phone.NextStroy( stroyData.nextid);

	}



	/// <summary>
	/// Replays a bubble's voice without setting isPlayAudio, so it never advances the story.
	/// </summary>
	public void PlayChatAudio( string _audio, UInt64 _delay) {

		if ( string.IsNullOrEmpty( _audio) == false) {

			AssetBundle data						= MyGirl.resourcesMgr.load.GetResources( _audio);

			if ( data != null) {

				myAudio.Stop();

				myAudio.SetClip( data.LoadAsset<AudioClip>( _audio), _delay);

				myAudio.Play();

			}

		}

	}



	/// <summary>
	/// Skips the current line: it stops audio and advances to nextid whether or not a voice is
	/// playing.
	/// </summary>
	public void AudioSpeed() {

		if ( myAudio != null) {

			AudioOver();

		}

	}



	/// <summary>
	/// An entry is shown when its func is empty, or when analysis returns a true IF or
	/// IF_EXPRESSION result. Any other result hides it. Buttons stack downward from y 0 by their
	/// image height.
	/// </summary>
	private void BtnList() {

		for ( int i=0; i<selectBtnList.Count; ++i) {

			DestroyImmediate( selectBtnList[i].gameObject);

		}

		selectBtnList.Clear();



		btnList.content.transform.localPosition			= btnListPos;

		btnList.content.sizeDelta						= new Vector2( btnListContentWidth, btnListContentHeight);



		if ( MyGirl.sceneMgr.ykq.resources.phoneSelectBtn != null) {

			float startY								= 0;

			float contentHeight							= 0;

			for ( int i=0; i<stroyData.textselect.Count; ++i) {

				bool isCanUse							= false;

				if ( string.IsNullOrEmpty( stroyData.textselect[i].func) == true) {

					isCanUse							= true;

				}

				else {

					ZL_StringCodeDef.AnalysisResult result	= MyGirl.stringCode.Analysis( stroyData.textselect[i].func);

					if ( result.type == ZL_StringCodeDef.AnalysisType.IF || result.type == ZL_StringCodeDef.AnalysisType.IF_EXPRESSION) {

						if ( result.isTrue == true) {

							isCanUse				= true;

						}

					}

				}

				if ( isCanUse == true) {

					GameObject btnObj						= Instantiate( MyGirl.sceneMgr.ykq.resources.phoneSelectBtn, btnList.content.transform);

					btnObj.transform.localScale				= Vector3.one;

					btnObj.transform.localPosition			= new Vector3( 0, startY, btnList.content.transform.localPosition.z);

					YKQUiPhoneSelectBtn ybtn				= btnObj.GetComponent<YKQUiPhoneSelectBtn>();

					ybtn.Init();

					ybtn.SetData( stroyData.textselect[i], stroyData.nextid);

					selectBtnList.Add( ybtn);



					startY									-= ybtn.btnImg.rectTransform.rect.height;



					contentHeight							+= ybtn.btnImg.rectTransform.rect.height;

				}

			}

			// The content only grows: three buttons 100 tall in a 250 area make it 300.
			if ( contentHeight > btnListContentHeight) {

				btnList.content.sizeDelta					= new Vector2( btnListContentWidth, contentHeight);

			}



			// The list is shown even when no entry passed.
			btnList.gameObject.SetActive( true);

		}

	}



	/// <summary>
	/// Random.Range with floats can return anything from 1 to 2 seconds.
	/// </summary>
	private void StartWaitNext() {

		nextTime										= UnityEngine.Random.Range( NEXT_TIME_MIN, NEXT_TIME_MAX);

		waitTime										= Time.time;

	}

}
