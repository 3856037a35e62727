/*
 * Plays voice clips for chat items. PlayAudio hands the asset name to the shared resource loader
 * and registers a completion callback. When loading finishes, AudioPlay loads the AudioClip of the
 * same name from the loaded bundle and plays it once at the music volume.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJUiMessageAudio : MonoBehaviour
{
	private AudioSource audioSource;
	private string audioName;

	public void Init()
	{
		// The AudioSource is created in Init, so a play request before Init loads the asset but
		// plays nothing.
		audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
		audioSource.loop = false;
	}

	public void Clear()
	{
		if (audioSource != null)
		{
			audioSource.clip = null;
			audioSource.Stop();
		}

		audioName = "";
	}

	public void PlayAudio(string _audioName)
	{
		// The request is dropped when the name is empty or the loader reports it is busy.
		if (string.IsNullOrEmpty(_audioName) == false && MyGirl.loadingMgr.IsHaveWWW() == false)
		{
			audioName = _audioName;

			List<string> assetList = new List<string>();
			assetList.Add(audioName);

			// This replaces whatever completion callback the shared loader held.
			MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingResComplete;
			MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(null, assetList, null, false);
		}
	}

	private void LoadingResComplete()
	{
		// Both callbacks are cleared so that later loads started elsewhere do not call back into
		// this player.
		MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
		MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

		AudioPlay();
	}

	private void LoadingResFail()
	{
		MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
		MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;
	}

	private void AudioPlay()
	{
		if (audioSource != null)
		{
			// The volume is read again at play time, so a settings change made since Init takes
			// effect.
			audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();

			AssetBundle assetBundle = MyGirl.resourcesMgr.load.GetResources(audioName);
			if (assetBundle != null)
			{
				audioSource.Stop();
				audioSource.clip = assetBundle.LoadAsset<AudioClip>(audioName);
				audioSource.Play();
			}
		}
	}

	private void Stop()
	{
		if (audioSource != null)
		{
			audioSource.Stop();
		}
	}

	private void Pause()
	{
		if (audioSource != null)
		{
			audioSource.Pause();
		}
	}
}
