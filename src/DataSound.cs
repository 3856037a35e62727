/*
 * Stores music and sound volumes in PlayerPrefs, so they persist between runs. Init writes 1.0 for
 * any volume not yet saved, which makes full volume the first-run default.
 */
using UnityEngine;

public class DataSound
{
    private const string MUSIC_VOL = "MUSIC_VOL";
    private const string SOUND_VOL = "SOUND_VOL";


    public void Init()
    {
        if (!IsHaveMusicVol())
        {
            SetMusicVol(1.0f);
        }

        if (!IsHaveSoundVol())
        {
            SetSoundVol(1.0f);
        }
    }

    /// <summary>
    /// Empty, so the volumes survive a data reset.
    /// </summary>
    public void Clear()
    {
        
    }

    public void SetMusicVol(float _vol)
    {
        PlayerPrefs.SetFloat(MUSIC_VOL, _vol);
    }

    public void SetSoundVol(float _vol)
    {
        PlayerPrefs.SetFloat(SOUND_VOL, _vol);
    }

    public bool IsHaveMusicVol()
    {
        return PlayerPrefs.HasKey(MUSIC_VOL);
    }

    /// <summary>
    /// Returns 0 when the key is missing, for example if PlayerPrefs were deleted after Init.
    /// </summary>
    public float GetMusicVol()
    {
        if (PlayerPrefs.HasKey(MUSIC_VOL))
        {
            return PlayerPrefs.GetFloat(MUSIC_VOL);
        }

        return 0.0f;
    }

    public bool IsHaveSoundVol()
    {
        return PlayerPrefs.HasKey(SOUND_VOL);
    }

    public float GetSoundVol()
    {
        if (PlayerPrefs.HasKey(SOUND_VOL))
        {
            return PlayerPrefs.GetFloat(SOUND_VOL);
        }

        return 0.0f;
    }
}
