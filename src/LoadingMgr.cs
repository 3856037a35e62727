/*
 * Builds a queue of DataLoadingInfo download jobs and works through them one at a time in a
 * coroutine, handing each result to MyGirl.resourcesMgr.load. A StartLoading call resets the
 * counters and fills loadingInfoList in one of three ways: from the data manager's list merged
 * with the PlayerPrefs RESLIST and MP4LIST records, from the whole config, or from name lists the
 * caller supplies. It then starts LoadingAssetBundle, or calls Complete at once if nothing is
 * queued. Videos (type 5) are written as .mp4 files under persistentDataPath, and every other type
 * goes through the asset bundle cache. Results reach callers through the loadingComplete,
 * loadingFail and loadingProgress delegates, while GetProgress and IsHaveWWW poll the request in
 * flight.
 */
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using DG.Tweening;

/// <summary>
/// ------------------------------------------------------------
/// 加载
/// ------------------------------------------------------------
/// </summary>
public class LoadingMgr : MonoBehaviour {

	/// <summary>
	/// Raised when the queue has been worked through, when nothing was queued, or when the update
	/// check says to skip downloads; a run that fails raises loadingFail instead and never reaches
	/// this.
	/// </summary>
	public delegate void LoadingComplete();

	public LoadingComplete loadingComplete = null;

    public delegate void LoadingFail();

    public LoadingFail loadingFail = null;

    /// <summary>
    /// Receives the number of finished jobs and the queue length, both as floats, after each job.
    /// </summary>
    public delegate void LoadingProgress(float _current,float _total);

    public LoadingProgress loadingProgress = null;

    public delegate void LoadingProgress1(float _progress);

    public LoadingProgress1 loadingProgress1 = null;

    public LoadingRes loadingRes = null;

    /// <summary>
    /// Created by Init as a component on this same GameObject, so it lives exactly as long as this
    /// manager.
    /// </summary>
    public LoadingUrl loadingUrl = null;

    /// <summary>
    /// The download queue; each entry carries an address, a type code that selects the server path
    /// and how the result is stored, and a version.
    /// </summary>
    private List<DataLoadingInfo> loadingInfoList = new List<DataLoadingInfo>();

    //下载次数
    private float currentProgress = 0.0f;

    //下载总次数
    private float totalProgress = 0.0f;

    /// <summary>
    /// Keyed by address so that the Check helpers never queue the same name twice in one run; the
    /// parameterless StartLoading does not use it and removes duplicates by scanning the list
    /// instead.
    /// </summary>
    private Dictionary<string, DataLoadingInfo> resDic = new Dictionary<string, DataLoadingInfo>();

    //2017-7-12防止同名文件
    private string wwwSameName = string.Empty;
    /// <summary>
    /// The request currently in flight, or null between requests; GetProgress and IsHaveWWW read it
    /// from outside the coroutine.
    /// </summary>
    private WWW wwwObj;
    /// <summary>
    /// Set by the parameterless StartLoading and cleared by Complete or the list overload; while it
    /// is false, videos are also checked against the config realsize.
    /// </summary>
    private bool isInitLoad = false;

    /// <summary>
    /// Must run before any loading call, because it creates loadingRes and attaches the LoadingUrl
    /// component.
    /// </summary>
    public void Init() {
        loadingRes = new LoadingRes();
        loadingRes.Init();

        loadingUrl = this.gameObject.AddComponent<LoadingUrl>();
        loadingUrl.Init();
    }

    public void Run(float _time) {

    }

    /// <summary>
    /// 根据信息开始加载
    /// </summary>
    public void StartLoadingResidueRes() {
        // Rebuilds the queue from the entire config: every video and resource that is missing
        // locally or whose stored version is older than the config version.
        currentProgress = 0.0f;
        totalProgress = 0.0f;
        loadingInfoList.Clear();
        wwwSameName = string.Empty;
        resDic.Clear();

        // Videos are checked first, so they are queued and downloaded ahead of resources.
        CheckVideoList();
        CheckResList();

        if(loadingInfoList != null && loadingInfoList.Count > 0) {
            Loading();
        } else {
            Complete();
        }
    }

    public void StartLoading() {
        currentProgress = 0.0f;
        totalProgress = 0.0f;
        wwwSameName = string.Empty;

        // The queue comes from the data manager and is then widened with everything this device
        // has recorded as downloaded, so those items are loaded again.
        loadingInfoList = MyGirl.dataMgr.loading.GetLoadingInfoList();

        isInitLoad = true;

        //加载本地资源
        //配置资源
        string _listConfig = PlayerPrefs.GetString("RESLIST",string.Empty);
        if(!string.IsNullOrEmpty(_listConfig)) {
            string[] _itemConfig = _listConfig.Split(',');
            List<DataLoadingInfo> _listLoading = new List<DataLoadingInfo>();
            foreach(string s in _itemConfig) {
                DataLoadingInfo _loadingInfo = new DataLoadingInfo();
                _loadingInfo.address = s;
                _loadingInfo.type = 2;
                _loadingInfo.version = PlayerPrefs.GetInt(s,0);
                _listLoading.Add(_loadingInfo);
            }

            // An address that is already queued keeps its existing entry and only new addresses
            // are appended; for example, a saved list "a,b" with "b" already queued adds only "a".
            foreach(DataLoadingInfo di in _listLoading) {
                bool _isHave = true;
                foreach(DataLoadingInfo dic in loadingInfoList) {
                    if(dic.address.Equals(di.address)) {
                        _isHave = false;
                        break;
                    }
                }
                if(_isHave) {
                    Debug.Log(di.address);
                    loadingInfoList.Add(di);
                }
            }
        }

        //视频资源
        string _listMP4 = PlayerPrefs.GetString("MP4LIST",string.Empty);
        // The same merge for videos recorded in MP4LIST, which enter the queue as type 5.
        if(!string.IsNullOrEmpty(_listMP4)) {
            string[] _itemVideo = _listMP4.Split(',');
            List<DataLoadingInfo> _listMP4Info = new List<DataLoadingInfo>();
            foreach(string s in _itemVideo) {
                DataLoadingInfo _loadingInfo = new DataLoadingInfo();
                _loadingInfo.address = s;
                _loadingInfo.type = 5;
                _loadingInfo.version = PlayerPrefs.GetInt(s,0);
                _listMP4Info.Add(_loadingInfo);
            }

            foreach(DataLoadingInfo di in _listMP4Info) {
                bool _isHave = true;
                foreach(DataLoadingInfo dic in loadingInfoList) {
                    if(dic.address.Equals(di.address)) {
                        _isHave = false;
                        break;
                    }
                }
                if(_isHave) {
                    Debug.Log(di.address);
                    loadingInfoList.Add(di);
                }
            }
        }

        //视频及资源检查
        for(int i=loadingInfoList.Count-1;i>=0;i--) {
            // Iterating backwards lets RemoveAt run without skipping the element that slides into
            // the freed index. Entries whose address CheckResources reports as already present are
            // dropped.
            if(MyGirl.resourcesMgr.load.CheckResources(loadingInfoList[i].address)) {
                loadingInfoList.RemoveAt(i);
            }
        }

        //配置及视频检查
        for(int i=loadingInfoList.Count-1;i>=0;i--) {
            // Prefab, icon and story bundle entries (types 3, 6 and 7) are dropped when the
            // resources loader already holds the matching bundle, so they are not fetched again.
            if(loadingInfoList[i].type == 3) {
                if(MyGirl.resourcesMgr.load.GetPrefab(loadingInfoList[i].address) != null) {
                    loadingInfoList.RemoveAt(i);
                    continue;
                }
            }
            if(loadingInfoList[i].type == 6) {
                if(MyGirl.resourcesMgr.load.GetIconResources() != null) {
                    loadingInfoList.RemoveAt(i);
                    continue;
                }
            }
            if(loadingInfoList[i].type == 7) {
                if(MyGirl.resourcesMgr.load.GetStoryAssetBundle() != null) {
                    loadingInfoList.RemoveAt(i);
                }
            }
        }

        // An empty queue completes synchronously, before this method returns.
        if(loadingInfoList != null && loadingInfoList.Count > 0) {
            Loading();
        } else {
            Complete();
        }
    }

    /// <summary>
    /// Queues only the names the caller passes, consults no saved lists, and clears isInitLoad so
    /// that video sizes are verified.
    /// </summary>
    public void StartLoading(List<string> _videoList,List<string> _audioList,List<string> _pictureList) {
        isInitLoad = false;
        currentProgress = 0.0f;
        totalProgress = 0.0f;
        loadingInfoList.Clear();
        wwwSameName = string.Empty;
        resDic.Clear();

        //video
        if(_videoList != null) {
            foreach(string item in _videoList) {
                // CheckVideo treats a null or empty path from GetVideo as a video that has not
                // been downloaded yet.
                string _url = MyGirl.resourcesMgr.load.GetVideo(item);
                CheckVideo(item,_url);
            }
        }
        
        //audio
        if(_audioList != null) {
            foreach(string item in _audioList) {
                // Audio and pictures go through the same CheckRes test, and both are queued as
                // type 2.
                bool _hasRes = MyGirl.resourcesMgr.load.CheckResources(item);
                CheckRes(item,_hasRes);
            }
        }

        //pictures
        if(_pictureList != null) {
            foreach(string item in _pictureList) {
                bool _hasRes = MyGirl.resourcesMgr.load.CheckResources(item);
                CheckRes(item,_hasRes);
            }
        }

        if(loadingInfoList != null && loadingInfoList.Count > 0) {
            Loading();
        } else {
            Complete();
        }
    }

    /// <summary>
    /// 加载
    /// </summary>
    private void Loading() {
        // Started by name on this MonoBehaviour, so it stops if this GameObject is deactivated or
        // the component is destroyed.
        StartCoroutine("LoadingAssetBundle");
    }

    private IEnumerator LoadingAssetBundle() {

        // A value of 1 skips every download and reports success at once.
        if(MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1) {//不更新
            Complete();
            yield break;
        }

        // The total is fixed at the queue length, so with 3 jobs progress is reported as 1/3, 2/3,
        // then 3/3.
        totalProgress = loadingInfoList.Count;
        string _serverConfigurl = MyGirl.dataMgr.loading.GetResourcesAddress();
        string _serverUrl = MyGirl.dataMgr.loading.GetResourcesAddress();
        string _serverVideourl = MyGirl.dataMgr.loading.GetResourcesAddress();

        // For value 2 the config folder is a fixed name with that value appended; otherwise it
        // comes from configPath. Resources and videos always use resPath and videoPath under the
        // same base address.
        if(MyGirl.dataMgr.loading.IsCloseLoadingBar() == 2) {
            _serverConfigurl = Path.Combine(_serverConfigurl,"AndroidConfigGG2p5" + MyGirl.dataMgr.loading.IsCloseLoadingBar());
        } else {
            _serverConfigurl = Path.Combine(_serverConfigurl,MyGirl.dataMgr.net.configPath);
        }

        _serverUrl = Path.Combine(_serverUrl,MyGirl.dataMgr.net.resPath);
        _serverVideourl = Path.Combine(_serverVideourl,MyGirl.dataMgr.net.videoPath);
        // Only the config URL is saved back into the loading data.
        MyGirl.dataMgr.loading.SaveResourcesUrlAddress(_serverConfigurl);

        Debug.Log(_serverConfigurl);
        Debug.Log(_serverUrl);
        Debug.Log(_serverVideourl);

        foreach(DataLoadingInfo item in loadingInfoList) {
            // Every job starts from the app's persistent data folder; only videos keep it, and the
            // other types replace it with a server URL.
            string _url = Application.persistentDataPath;
            string _suffix = string.Empty;

            if(item.type == 5) {
                string _serverVideo = Path.Combine(_serverVideourl,item.address);
                _url = Path.Combine(_url,item.address);
                _suffix = ".mp4";
                Debug.Log(_url + _suffix);

                // The version is sent as a query string with the video request.
                string _verUrl = "?ver=" + item.version;
                bool _isDownLoadVideo = false;

                // A video is fetched when its stored version is older than the queued one or the
                // local file fails MP4FileExists; for example, stored 2 and queued 3 triggers a
                // download even if the file exists.
                if(PlayerPrefs.GetInt(item.address,0) < item.version) {
                    _isDownLoadVideo = true;
                }

                if(!MP4FileExists(_url + _suffix,item.address)) {
                    _isDownLoadVideo = true;
                }

                if(_isDownLoadVideo) {

                    // Uses plain WWW rather than the bundle cache, because this class writes the
                    // raw bytes to disk itself.
                    wwwObj = new WWW(_serverVideo + _suffix + _verUrl);

                    yield return wwwObj;

                    if(wwwObj.isDone) {
                        if(wwwObj.error != null) {
                            Debug.Log("error : " + wwwObj.error);
                            Fail();
                            wwwObj.Dispose();
                            wwwObj = null;
                            yield break;
                        }
                        byte[] _bytes = wwwObj.bytes;
                        int _length = _bytes.Length;

                        // Outside the startup pass, and only when the config lists this video, a
                        // download shorter than realsize fails the whole run; for example, 900
                        // bytes against a realsize of 1000 gives -100.
                        if(!isInitLoad) {
                            //视频大小检查

                            ConfigDefYJ.YJVideo _video = MyGirl.configMgr.yj.GetVideo(item.address);
                            if(_video != null) {
                                Debug.Log("fileInfo.Length");
                                Debug.Log(_bytes.Length);
                                Debug.Log("_video.realsize");
                                Debug.Log(_video.realsize);

                                if(_bytes.Length - _video.realsize < 0) {
                                    Fail();
                                    wwwObj.Dispose();
                                    wwwObj = null;
                                    yield break;
                                }
                            }
                        }

                        // Stores the version and appends the address to MP4LIST unless it is
                        // already one of the comma-separated entries, so the next parameterless
                        // StartLoading merges it back.
                        PlayerPrefs.SetInt(item.address,item.version);
                        if(string.IsNullOrEmpty(PlayerPrefs.GetString("MP4LIST",string.Empty))) {
                            PlayerPrefs.SetString("MP4LIST",item.address);
                        } else {
                            string[] _items = PlayerPrefs.GetString("MP4LIST").Split(',');
                            bool _isHaveAdd = true;
                            foreach(string s in _items) {
                                if(s.Equals(item.address)) {
                                    _isHaveAdd = false;
                                    break;
                                }
                            }
                            if(_isHaveAdd) {
                                PlayerPrefs.SetString("MP4LIST",PlayerPrefs.GetString("MP4LIST") + "," + item.address);
                            }
                        }

                        // Writes the preferences to disk now instead of waiting for the
                        // application to quit.
                        PlayerPrefs.Save();

                        CreateMp4File(_url + _suffix,_bytes,_length);
                    }
                    wwwObj.Dispose();
                    wwwObj = null;
                }

                // Counted and registered even when no download was needed, so skipped videos still
                // advance progress and SaveVideo always receives the local file path.
                currentProgress++;

                Progress();

                MyGirl.resourcesMgr.load.SaveVideo(item.address,_url + _suffix);

            } else {
                _url = string.Empty;

                if(item.type == 1) {
                    _url = Path.Combine(_serverConfigurl,item.address);
                } else {
                    _url = Path.Combine(_serverUrl,item.address);
                }

                // The version goes both into the query string and into LoadFromCacheOrDownload,
                // which keeps one cached bundle per URL and version and downloads only when that
                // pair is not cached.
                _url = _url + "?ver=" + item.version;

                wwwObj = WWW.LoadFromCacheOrDownload(_url,item.version);
                yield return wwwObj;

                if(wwwObj.isDone) {
                    if(wwwObj.error != null) {
                        Debug.Log("error : " + wwwObj.error);
                        Debug.Log("error 1 : " + _url);

                        Fail();
                        yield break;
                    }

                    // Only type 2 bundles are recorded in RESLIST and versioned in PlayerPrefs,
                    // and the stored version only ever goes up.
                    if(item.type == 2) {
                        if(PlayerPrefs.GetInt(item.address,0) < item.version) {
                            PlayerPrefs.SetInt(item.address,item.version);
                        }

                        if(string.IsNullOrEmpty(PlayerPrefs.GetString("RESLIST",string.Empty))) {
                            PlayerPrefs.SetString("RESLIST",item.address);
                        } else {
                            string[] _items = PlayerPrefs.GetString("RESLIST").Split(',');
                            bool _isHaveAdd = true;
                            foreach(string s in _items) {
                                if(s.Equals(item.address)) {
                                    _isHaveAdd = false;
                                    break;
                                }
                            }
                            if(_isHaveAdd) {
                                PlayerPrefs.SetString("RESLIST",PlayerPrefs.GetString("RESLIST") + "," + item.address);
                            }
                        }

                        PlayerPrefs.Save();

                    }

                    // Config and story config bundles are read for the TextAsset named after the
                    // address and then unloaded with their assets. Audio, prefab, icon and story
                    // bundles stay loaded and are handed to the resources loader. Any other type
                    // code is downloaded and counted but stored nowhere.
                    switch(item.type) {
                        case 1: //config
                            MyGirl.resourcesMgr.load.SaveConfig(item.address,wwwObj.assetBundle.LoadAsset<TextAsset>(item.address).text);
                            wwwObj.assetBundle.Unload(true);
                            break;

                        case 2: //audio

                            MyGirl.resourcesMgr.load.SaveResources(item.address,wwwObj.assetBundle);

                            break;


                        case 3: //prefab

                            MyGirl.resourcesMgr.load.SavePrefab(item.address,wwwObj.assetBundle);

                            break;
                        case 4: //story config
                            MyGirl.resourcesMgr.load.SaveStoryConfig(item.address,wwwObj.assetBundle.LoadAsset<TextAsset>(item.address).text);
                            wwwObj.assetBundle.Unload(true);
                            break;
                        case 6:
                            MyGirl.resourcesMgr.load.SaveIconResources(wwwObj.assetBundle);
                            break;
                        case 7:
                            MyGirl.resourcesMgr.load.SaveStoryAssetBundle(wwwObj.assetBundle);
                            break;
                    }

                    currentProgress++;
                    Progress();
                }
                wwwObj.Dispose();
                wwwObj = null;
            }
        }
        // Reached only when every job succeeded, since each failure path leaves through yield
        // break before this point.
        Complete();
    }

    private void Complete() {
        // Resets the startup flag, so later runs check video sizes unless the parameterless
        // StartLoading sets it again.
        isInitLoad = false;
        if(loadingComplete != null) {
            loadingComplete();
        }
    }

    private void Fail() {
        if(loadingFail != null) {
            loadingFail();
        }
    }

    private void Progress() {
        if(loadingProgress != null) {
            loadingProgress(currentProgress,totalProgress);
        }
    }

    /// <summary>
    /// Returns the in-flight request's progress from 0 to 1, but reports 1 only on the first poll
    /// that sees a given URL finished; later polls of that same finished URL return 0 until a new
    /// run clears wwwSameName. For example, polls at 0.4, 1.0 and 1.0 on one URL return 0.4, 1 and
    /// 0.
    /// </summary>
    public float GetProgress() {
        if(wwwObj != null) {
            float _progress = wwwObj.progress;
            if(_progress == 1.0f && wwwSameName != wwwObj.url) {
                wwwSameName = wwwObj.url;
            } else if(_progress == 1.0f && wwwSameName == wwwObj.url) {
                _progress = 0.0f;
            }
            return _progress;
        }
        return 0.0f;
    }

    public bool IsHaveWWW() {
        if(wwwObj != null) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 保存MP4文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="info"></param>
    private void CreateMp4File(string path,byte[] info,int length) {
        // Deletes any existing file first and then writes all length bytes, so an outdated video
        // is replaced.
        FileInfo file = new FileInfo(path);
        if(file.Exists) {
            file.Delete();
            Debug.Log("Mp4File : " + path + "  delete done");
        }
        FileStream fs = file.Create();
        fs.Write(info,0,length);
        fs.Close();
        fs.Dispose();
        Debug.Log("Mp4File : " + path + "  save done");
        info = null;
    }

    /// <summary>
    /// 检查视频文件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="name"></param>
    /// <returns></returns>
    private bool MP4FileExists(string path,string name) {
        // Returns false when the file is absent. Outside the startup pass it also returns false
        // when the file is smaller than the config realsize, so a truncated video is downloaded
        // again.
        if(!File.Exists(path)) {
            return false;
        }

        //2017-7-28
        //保护措施
        //当更新时需要视频验证

        if(!isInitLoad) {
            FileInfo fileInfo = new FileInfo(path);
            ConfigDefYJ.YJVideo _video = MyGirl.configMgr.yj.GetVideo(name);
            if(_video != null) {
                Debug.Log("fileInfo.Length");
                Debug.Log(fileInfo.Length);
                Debug.Log("_video.realsize");
                Debug.Log(_video.realsize);

                if(fileInfo.Length - _video.realsize < 0) {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// config中视频检查
    /// </summary>
    private void CheckVideoList() {
        // Queues every configured video whose stored version is behind or that has no saved local
        // path; for example, stored 1 and config 2 queues it as version 2.
        List<ConfigDefYJ.YJVideo> _listDY = MyGirl.configMgr.yj.GetAllVideoList();
        if(_listDY != null) {
            foreach(ConfigDefYJ.YJVideo item in _listDY) {

                string _url = MyGirl.resourcesMgr.load.GetVideo(item.name);
                if(PlayerPrefs.GetInt(item.name,0) < item.version || string.IsNullOrEmpty(_url)) {

                    if(!resDic.ContainsKey(item.name)) {
                        DataLoadingInfo _info = new DataLoadingInfo();
                        _info.address = item.name;
                        _info.type = 5;
                        _info.version = item.version;
                        loadingInfoList.Add(_info);

                        resDic.Add(item.name,_info);
                    }
                }
            }
        }
    }

    /// <summary>
    /// config中资源检查
    /// </summary>
    private void CheckResList() {
        // Queues configured resources as type 2 when CheckResources reports them missing or their
        // stored version is behind.
        List<ConfigDefYJ.YJStoryRes> _listDY = MyGirl.configMgr.yj.GetResAllList();
        if(_listDY != null) {
            foreach(ConfigDefYJ.YJStoryRes item in _listDY) {

                bool _hasRes = MyGirl.resourcesMgr.load.CheckResources(item.name);
                if(_hasRes == false || PlayerPrefs.GetInt(item.name,0) < item.version) {
                    if(!resDic.ContainsKey(item.name)) {
                        DataLoadingInfo _info = new DataLoadingInfo();
                        _info.address = item.name;
                        _info.type = 2;
                        _info.version = item.version;
                        loadingInfoList.Add(_info);

                        resDic.Add(item.name,_info);
                    }
                }

            }
        }
    }

    /// <summary>
    /// 检查视频
    /// </summary>
    /// <param name="item"></param>
    /// <param name="_url"></param>
    private void CheckVideo(string item,string _url) {
        ConfigDefYJ.YJVideo _video = MyGirl.configMgr.yj.GetVideo(item);
        // A video with no config entry is still queued when no local path exists; one with a
        // config entry is also queued when its stored version is older.
        if((_video != null && PlayerPrefs.GetInt(item,0) < _video.version) || string.IsNullOrEmpty(_url)) {

            if(!resDic.ContainsKey(item)) {
                DataLoadingInfo _info = new DataLoadingInfo();
                _info.address = item;
                _info.type = 5;
                // A name with no config entry and no local path is loaded as version 0.
                _info.version = _video == null ? 0 : _video.version;
                loadingInfoList.Add(_info);

                resDic.Add(item,_info);
            }
        }
    }

    /// <summary>
    /// 检查资源
    /// </summary>
    /// <param name="item"></param>
    private void CheckRes(string item,bool _hasRes) {
        ConfigDefYJ.YJStoryRes _storyRes = MyGirl.configMgr.yj.GetRes(item);
        // A name with no config entry is loaded as version 0 when it is missing.
        if(_hasRes == false || (_storyRes != null && PlayerPrefs.GetInt(item,0) < _storyRes.version)) {
            if(!resDic.ContainsKey(item)) {
                DataLoadingInfo _info = new DataLoadingInfo();
                _info.address = item;
                _info.type = 2;
                _info.version = _storyRes == null ? 0 : _storyRes.version;
                loadingInfoList.Add(_info);

                resDic.Add(item,_info);
            }
        }
    }
}
