/*
 * Plays audio through three AudioSource components added to its own GameObject: a looping source
 * for background music, one for the button click clip from MyGirl.resourcesMgr.lab, and one for
 * other effects. Init must run first, because UpdateVol has no null checks, while the play and
 * stop methods silently skip a missing source. Volumes come from MyGirl.dataMgr.sound and fall
 * back to 1 when no value is stored, so calling UpdateVol again applies changed settings.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Core.Enums;
using DG.Tweening.Core.Easing;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

//声音管理
public class SoundMgr : MonoBehaviour
{
    private AudioSource bgMusic;
    private AudioSource btnSound;
    private AudioSource normalSound;

    public void Init()
    {
        bgMusic = gameObject.AddComponent<AudioSource>();
        bgMusic.loop = true;
        btnSound = gameObject.AddComponent<AudioSource>();
        btnSound.loop = false;
        normalSound = gameObject.AddComponent<AudioSource>();
        normalSound.loop = false;
        // Without a button clip in the resources, PlayBtnSound does nothing.
        if (MyGirl.resourcesMgr.lab.btnSound != null)
        {
            btnSound.clip = MyGirl.resourcesMgr.lab.btnSound;
        }
        UpdateVol();
    }

    /// <summary>
    /// Only the clip is swapped; PlayBgMusic has to start playback.
    /// </summary>
    public void SetBgMusic(AudioClip _clip)
    {
        if (bgMusic != null && _clip != null)
        {
            bgMusic.clip = _clip;
        }
    }

    public void PlayBgMusic()
    {
        // A track that is already playing is not restarted, so repeated calls leave the current
        // playback running.
        if (bgMusic != null && bgMusic.clip != null && !bgMusic.isPlaying)
        {
            bgMusic.Play();
        }
    }

    public void StopBgMusic()
    {
        if (bgMusic != null)
        {
            bgMusic.Stop();
        }
    }

    public void PauseBgMusic()
    {
        if (bgMusic != null)
        {
            bgMusic.Pause();
        }
    }

    public void PlaySound(AudioClip _clip)
    {
        if (_clip != null && normalSound != null)
        {
            // The current effect is stopped first, so a new call cuts off the previous clip and
            // only one effect plays at a time.
            normalSound.Stop();
            normalSound.clip = _clip;
            normalSound.Play();
        }
    }

    public void StopSound()
    {
        if (normalSound != null)
        {
            normalSound.Stop();
        }
    }

    public void PlayBtnSound()
    {
        if (btnSound != null && btnSound.clip != null)
        {
            btnSound.Play();
        }
    }

    public void UpdateVol()
    {
        if (MyGirl.dataMgr.sound.IsHaveMusicVol())
        {
            bgMusic.volume = MyGirl.dataMgr.sound.GetMusicVol();
        }
        else
        {
            bgMusic.volume = 1;
        }

        // Button clicks and general effects share the same sound volume setting.
        if (MyGirl.dataMgr.sound.IsHaveSoundVol())
        {
            btnSound.volume = MyGirl.dataMgr.sound.GetSoundVol();
            normalSound.volume = MyGirl.dataMgr.sound.GetSoundVol();
        }
        else
        {
            btnSound.volume = 1;
            normalSound.volume = 1;
        }
    }
}   
