/*
 * Estimates how much would have to be downloaded, without downloading anything, by applying the
 * same missing-or-outdated tests that LoadingMgr uses to queue jobs. Each qualifying name goes
 * into resDic once with its configured size, and the sum is kept in needDownloadResSize.
 * GetDownloadResSize and GetDownLoadCount read the result of the latest IsLoadingRes or
 * GetResidueResSize call.
 */
using static ConfigDefYJ;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源下载
/// </summary>
public class LoadingRes {

    /// <summary>
    /// Sum of the sizes from the last calculation, in whatever unit the config's size field uses.
    /// </summary>
    private float needDownloadResSize = 0.0f;

    /// <summary>
    /// Maps each name to its configured size; a name that appears in two lists is counted once.
    /// </summary>
    private Dictionary<string, float> resDic = new Dictionary<string, float>();

    public void Init() {

    }

    /// <summary>
    /// Returns true when anything needs downloading. A name missing from the config shows a tip and
    /// returns true at once with a size of 0, leaving resDic holding only the names collected so
    /// far. For example, two outdated videos of size 12.5 and 3 give 15.5 and true, while
    /// everything up to date gives 0 and false.
    /// </summary>
    public bool IsLoadingRes(List<string> _videoList,List<string> _audioList = null,List<string> _pictureList = null) {
        needDownloadResSize = 0.0f;
        resDic = new Dictionary<string,float>();

        if(_videoList != null) {
            foreach(string item in _videoList) {
                string _url = MyGirl.resourcesMgr.load.GetVideo(item);
                YJVideo _video = MyGirl.configMgr.yj.GetVideo(item);
                if(_video == null) {
                    needDownloadResSize = 0;
                    MyGirl.sceneMgr.tip.OpenTip("config error，haven't this video ：" + item,true);
                    return true;
                }
                if((_video != null && PlayerPrefs.GetInt(item,0) < _video.version) || string.IsNullOrEmpty(_url)) {
                    if(!resDic.ContainsKey(item)) {
                        resDic.Add(item,_video.size);
                    }
                }
            }
        }

        if(_audioList != null) {
            foreach(string item in _audioList) {
                bool _hasRes = MyGirl.resourcesMgr.load.CheckResources(item);
                YJStoryRes _storyRes = MyGirl.configMgr.yj.GetRes(item);
                if(_storyRes == null) {
                    needDownloadResSize = 0;
                    MyGirl.sceneMgr.tip.OpenTip("config error，haven't this audio ：" + item,true);
                    return true;
                }
                if(_hasRes == false || PlayerPrefs.GetInt(item,0) < _storyRes.version) {
                    if(!resDic.ContainsKey(item)) {
                        resDic.Add(item,_storyRes.size);
                    }
                }
            }
        }

        if(_pictureList != null) {
            foreach(string item in _pictureList) {
                bool _hasRes = MyGirl.resourcesMgr.load.CheckResources(item);
                YJStoryRes _storyRes = MyGirl.configMgr.yj.GetRes(item);
                if(_storyRes == null) {
                    needDownloadResSize = 0;
                    MyGirl.sceneMgr.tip.OpenTip("config error，haven't this picture ：" + item,true);
                    return true;
                }
                if(_hasRes == false || PlayerPrefs.GetInt(item,0) < _storyRes.version) {
                    if(!resDic.ContainsKey(item)) {
                        resDic.Add(item,_storyRes.size);
                    }
                }
            }
        }

        foreach(float item in resDic.Values) {
            needDownloadResSize += item;
        }

        if(needDownloadResSize > 0.0f) {
            return true;
        }

        return false;
    }

    public float GetDownloadResSize() {
        return needDownloadResSize;
    }

    public int GetDownLoadCount() {
        return resDic.Count;
    }

    /// <summary>
    /// Applies the same tests to the entire config, the way LoadingMgr.StartLoadingResidueRes
    /// queues jobs, and returns the total size instead of a flag.
    /// </summary>
    public float GetResidueResSize() {
        needDownloadResSize = 0.0f;
        resDic = new Dictionary<string,float>();

        List<YJVideo> _listDY = MyGirl.configMgr.yj.GetAllVideoList();
        if(_listDY != null) {
            foreach(YJVideo item in _listDY) {

                string _url = MyGirl.resourcesMgr.load.GetVideo(item.name);
                if(PlayerPrefs.GetInt(item.name,0) < item.version || string.IsNullOrEmpty(_url)) {

                    if(!resDic.ContainsKey(item.name)) {
                        resDic.Add(item.name,item.size);
                    }
                }

            }
        }

        List<YJStoryRes> _listDY2 = MyGirl.configMgr.yj.GetResAllList();
        if(_listDY2 != null) {
            foreach(YJStoryRes item in _listDY2) {

                bool _hasRes = MyGirl.resourcesMgr.load.CheckResources(item.name);
                if(_hasRes == false || PlayerPrefs.GetInt(item.name,0) < item.version) {

                    if(!resDic.ContainsKey(item.name)) {
                        resDic.Add(item.name,item.size);
                    }
                }

            }
        }

        foreach(float item in resDic.Values) {
            needDownloadResSize += item;
        }

        return needDownloadResSize;
    }
}
