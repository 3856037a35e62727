/*
 * Plays one-shot sound effects for a character. Each Play method reads one sound-name field from
 * the character's config entry, fetches the asset bundle registered under that name and loads an
 * AudioClip with the same name from it. It then passes the clip to the shared sound player. An
 * unknown character, an empty name or a missing bundle plays nothing and raises no error. Clear
 * stops whatever the shared player is currently playing.
 */
using UnityEngine;

public class YJSound
{
	/// <summary>
	/// 初始化
	/// </summary>
	public void Init()
	{

	}

	/// <summary>
	/// 清空
	/// </summary>
	public void Clear()
	{
		// Stops the shared player, so any sound started by other code is cut off as well.
		MyGirl.sound.StopSound();
	}

	//播放(人物)等级,升级音效
	public void PlayCharacterLevelUpSound(int _characterID)
	{
		ConfigDefYJ.YJCharacter _yjCharacter = MyGirl.configMgr.yj.GetCharacter(_characterID);
		if(_yjCharacter!=null && !string.IsNullOrEmpty(_yjCharacter.levelupsound))
		{
			// The config string is used both as the bundle key and as the asset name inside the
			// bundle, so the two must be the same.
			AssetBundle _bg = MyGirl.resourcesMgr.load.GetResources(_yjCharacter.levelupsound);
			if(_bg != null)
			{
				// Nothing checks the loaded clip before it is passed to PlaySound.
				AudioClip _audioClip = _bg.LoadAsset<AudioClip>(_yjCharacter.levelupsound);
				MyGirl.sound.PlaySound(_audioClip);
			}
		}
	}

	//播放(人物)关卡选择音效
	public void PlayCharacterChapterSelectSound(int _characterID)
	{
		ConfigDefYJ.YJCharacter _yjCharacter = MyGirl.configMgr.yj.GetCharacter(_characterID);
		if(_yjCharacter!=null && !string.IsNullOrEmpty(_yjCharacter.selectsound))
		{
			AssetBundle _bg = MyGirl.resourcesMgr.load.GetResources(_yjCharacter.selectsound);
			if(_bg != null)
			{
				AudioClip _audioClip = _bg.LoadAsset<AudioClip>(_yjCharacter.selectsound);
				MyGirl.sound.PlaySound(_audioClip);
			}
		}
	}

	//播放(人物)音效
	public void PlayCharacterSound(int _characterID)
	{
		ConfigDefYJ.YJCharacter _yjCharacter = MyGirl.configMgr.yj.GetCharacter(_characterID);
		if(_yjCharacter!=null && !string.IsNullOrEmpty(_yjCharacter.sound))
		{
			AssetBundle _bg = MyGirl.resourcesMgr.load.GetResources(_yjCharacter.sound);
			if(_bg != null)
			{
				AudioClip _audioClip = _bg.LoadAsset<AudioClip>(_yjCharacter.sound);
				MyGirl.sound.PlaySound(_audioClip);
			}
		}
	}

	//播放(人物)关卡完成音效
	public void PlayCharacterChapterFinishSound(int _characterID)
	{
		ConfigDefYJ.YJCharacter _yjCharacter = MyGirl.configMgr.yj.GetCharacter(_characterID);
		if(_yjCharacter!=null && !string.IsNullOrEmpty(_yjCharacter.finishsound))
		{
			AssetBundle _bg = MyGirl.resourcesMgr.load.GetResources(_yjCharacter.finishsound);
			if(_bg != null)
			{
				AudioClip _audioClip = _bg.LoadAsset<AudioClip>(_yjCharacter.finishsound);
				MyGirl.sound.PlaySound(_audioClip);
			}
		}
	}

}
