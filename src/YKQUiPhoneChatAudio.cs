/*
 * Wraps one AudioSource added to a given object and holds a start delay for the next Play. Music
 * volume from the sound settings is applied at creation and again on each Play. Every method
 * except IsPlaying does nothing when Init got a null object.
 */
using System;


using UnityEngine;

using UnityEngine.UI;



internal class YKQUiPhoneChatAudio {

	public AudioSource			audioSource;

	/// <summary>
	/// Set by SetClip and passed to AudioSource.Play(ulong), where Unity reads it as a count of
	/// samples at 44100 Hz.
	/// </summary>
	private UInt64				delay;



	public void Init( GameObject _obj, bool _isLoop) {

		if ( _obj != null) {

			audioSource										= _obj.AddComponent<AudioSource>();

			audioSource.volume								= MyGirl.dataMgr.sound.GetMusicVol();

			audioSource.loop								= _isLoop;

		}

	}



	public void Clear() {

		if ( audioSource != null) {

			audioSource.Stop();

			audioSource.clip								= null;

		}

	}



	public void SetClip( AudioClip _clip, UInt64 _delay) {

		delay											= _delay;

		if ( audioSource != null) {

			audioSource.clip								= _clip;

		}

	}

	

	public void Play() {

		if ( audioSource != null) {

			audioSource.volume								= MyGirl.dataMgr.sound.GetMusicVol();

			audioSource.Play( delay);

		}

	}



	public void Stop() {

		if ( audioSource != null) {

			audioSource.Stop();

		}

	}



	public void Pause() {

		if ( audioSource != null) {

			audioSource.Pause();

		}

	}



	/// <summary>
	/// Compares clip names; returns false when no clip is set.
	/// </summary>
	public bool IsSameAudio( string _name) {

		if ( audioSource != null && audioSource.clip != null && audioSource.clip.name == _name) {

			return true;

		}

		return false;

	}



	public bool IsPlaying() {

		return audioSource.isPlaying;

	}

}
