/*
 * Wraps one AudioSource added to the story panel's GameObject. It stores a play delay with each
 * clip, applies the current music volume on every play, and lets the panel skip reloading
 * background music that is already playing.
 */
using UnityEngine;

/// <summary>
/// Init must run first; every other method does nothing if it never added a source.
/// </summary>
internal class YJUiStroyPlotAudio {
    public AudioSource audioSource;

    //播放延迟
    private ulong delay;

    /// <summary>
    /// Each call adds a new AudioSource, so one GameObject can host several of these wrappers.
    /// </summary>
    public void Init(GameObject _obj, bool _isLoop) {
        delay = 0;
        if (_obj != null) {
            audioSource = _obj.AddComponent<AudioSource>();
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.loop = _isLoop;
        }
    }

    /// <summary>
    /// Dropping the clip makes IsSameAudio false afterwards, so the next step reloads its
    /// background music.
    /// </summary>
    public void Clear() {
        if (audioSource != null) {
            audioSource.Stop();
            audioSource.clip = null;
        }
    }

    /// <summary>
    /// The delay is kept and reused by every later Play until the next SetClip.
    /// </summary>
    public void SetClip(AudioClip _clip, ulong _delay) {
        delay = _delay;
        if (audioSource != null) {
            audioSource.clip = _clip;
        }
    }

    /// <summary>
    /// Reading the volume on each play picks up changes to the music setting made since Init.
    /// </summary>
    public void Play() {
        if (audioSource != null) {
            // Voice and sound effects also use the music volume setting.
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            audioSource.Play(delay);
        }
    }

    public void Stop() {
        if (audioSource != null) {
            audioSource.Stop();
        }
    }

    public void Pause() {
        if (audioSource != null) {
            audioSource.Pause();
        }
    }

    /// <summary>
    /// 是否是同一个音频
    /// </summary>
    public bool IsSameAudio(string _name) {
        // Matches by clip name only, with no check of the bundle it came from.
        if (audioSource != null && audioSource.clip != null && audioSource.clip.name == _name) {
            return true;
        }
        return false;
    }
}
