/*
 * Gathers the distinct media names that a story's entries reference, split into video, audio and
 * picture lists for the loader. Check clears the lists and walks every entry: video goes into
 * videoList, bgm, voice and audio into one audioList, and bg plus each face name into pictureList.
 * Null or empty names and names already listed are skipped. The getters return the field lists
 * themselves, so a later Check or Clear changes what a caller holds, while GetResList returns a
 * new combined list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroyCheck {
    List<string> videoList = new List<string>();
    List<string> audioList = new List<string>();
    List<string> pictureList = new List<string>();

    public void Init() {

    }

    public void Clear() {
        videoList.Clear();
        audioList.Clear();
        pictureList.Clear();
    }

    public void Check(ConfigDefYJ.YJStory[] _stroyData) {
        Clear();

        if (_stroyData != null) {
            for (int i = 0; i < _stroyData.Length; ++i) {
                if (!string.IsNullOrEmpty(_stroyData[i].video)) {
                    Debug.Log(_stroyData[i].id + " : " + _stroyData[i].video);
                    // IsHaved scans linearly, so each insert costs one pass over the list.
                    if (!IsHaved(videoList, _stroyData[i].video)) {
                        videoList.Add(_stroyData[i].video);
                    }
                }

                // bgm, voice and audio share audioList, so a file named both as bgm and as voice
                // is listed once.
                if (!string.IsNullOrEmpty(_stroyData[i].bgm)) {
                    if (!IsHaved(audioList, _stroyData[i].bgm)) {
                        audioList.Add(_stroyData[i].bgm);
                    }
                }

                if (!string.IsNullOrEmpty(_stroyData[i].voice)) {
                    if (!IsHaved(audioList, _stroyData[i].voice)) {
                        audioList.Add(_stroyData[i].voice);
                    }
                }

                if (!string.IsNullOrEmpty(_stroyData[i].audio)) {
                    if (!IsHaved(audioList, _stroyData[i].audio)) {
                        audioList.Add(_stroyData[i].audio);
                    }
                }


                if (!string.IsNullOrEmpty(_stroyData[i].bg)) {
                    if (!IsHaved(pictureList, _stroyData[i].bg)) {
                        pictureList.Add(_stroyData[i].bg);
                    }
                }

                // Face lists are optional per entry; each named face adds its picture once.
                if (_stroyData[i].face != null && _stroyData[i].face.Count > 0) {
                    for (int j = 0; j < _stroyData[i].face.Count; ++j) {
                        if (!string.IsNullOrEmpty(_stroyData[i].face[j].name)) {
                            if (!IsHaved(pictureList, _stroyData[i].face[j].name)) {
                                pictureList.Add(_stroyData[i].face[j].name);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses string ==, an ordinal, case-sensitive comparison.
    /// </summary>
    bool IsHaved(List<string> _resList, string _name) {
        for (int i = 0; i < _resList.Count; ++i) {
            if (_resList[i] == _name) {
                return true;
            }
        }

        return false;
    }

    public List<string> GetVideoList() {
        return videoList;
    }

    public List<string> GetAudioList() {
        return audioList;
    }

    public List<string> GetPictureList() {
        return pictureList;
    }

    /// <summary>
    /// Builds a fresh list on each call in video, audio, picture order, so the caller can change it
    /// without touching the three source lists.
    /// </summary>
    public List<string> GetResList() {
        List<string> resList = new List<string>();

        if (videoList != null && videoList.Count > 0) {
            for (int i = 0; i < videoList.Count; ++i) {
                resList.Add(videoList[i]);
            }
        }

        if (audioList != null && audioList.Count > 0) {
            for (int i = 0; i < audioList.Count; ++i) {
                resList.Add(audioList[i]);
            }
        }

        if (pictureList != null && pictureList.Count > 0) {
            for (int i = 0; i < pictureList.Count; ++i) {
                resList.Add(pictureList[i]);
            }
        }

        return resList;
    }
}
