/*
 * Wraps one AudioSource added to a given GameObject, keeps a per-clip delay, and reapplies the
 * music volume from the sound settings on every Play.
 */
using UnityEngine;
using UnityEngine.UI;

internal class YKQUiStroyDialogueAudio
{
    public AudioSource audioSource;
    /// <summary>
    /// Passed to AudioSource.Play(ulong), which treats it as a delay in samples at 44.1 kHz, so
    /// 44100 waits about one second.
    /// </summary>
    private ulong delay;
    public void Init(GameObject _obj, bool _isLoop)
    {
        delay = 0;
        // With a null object no source is created; the other methods then skip the source, and
        // IsSameAudio returns false.
        if(_obj != null)
        {
            audioSource = _obj.AddComponent<AudioSource>();
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.loop = _isLoop;
        }
    }
    public void Clear()
    {
        if (audioSource != null)
        {
            audioSource.Stop();
            audioSource.clip = null;
        }
    }
    public void SetClip(AudioClip _clip, ulong _delay)
    {
        delay = _delay;
        if (audioSource != null)
        {
            audioSource.clip = _clip;
        }
    }
    public void Play()
    {
        if(audioSource != null)
        {
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play(delay);
        }
    }
    public void Stop()
    {
        if(audioSource != null)
        {
            audioSource.Stop();
        }
    }
    public void Pause()
    {
        if(audioSource != null)
        {
            audioSource.Pause();
        }
    }
    public bool IsSameAudio(string _name)
    {
        if (audioSource != null && audioSource.clip != null && audioSource.clip.name == _name)
        {
            return true;
        }
        return false;
    }
}
