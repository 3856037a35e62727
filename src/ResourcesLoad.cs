/*
 * Keeps game data in memory by name: config text, story-config text, resource and prefab asset
 * bundles, and video paths, plus one icon bundle and one story-config bundle. Every Save method
 * inserts a value or overwrites an existing one. GetConfig, GetResources, GetStoryAssetBundle and
 * GetVideo fill their cache from StreamingAssets under "Android/..." only when
 * loading.IsCloseLoadingBar() returns 1. In any other state they return only what was saved
 * before, or null. GetPrefab and GetStoryConfig never load anything. Init and Clear are empty, so
 * cached bundles stay referenced for as long as this object lives.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class ResourcesLoad
{
    /// <summary>
    /// Config text keyed by name. It is filled by SaveConfig, or lazily by GetConfig.
    /// </summary>
    private Dictionary<string, string> configDic = new Dictionary<string, string>();

    private Dictionary<string, string> storyConfigDic = new Dictionary<string, string>();
    /// <summary>
    /// Bundles keyed by name. SaveResources, CheckResources and GetResources all share this
    /// dictionary.
    /// </summary>
    private Dictionary<string, AssetBundle> resourcesDic = new Dictionary<string, AssetBundle>();
    private Dictionary<string, AssetBundle> prefabDic = new Dictionary<string, AssetBundle>();
    // 首包遊戲圖片
    private AssetBundle iconAsset;
    // 首包遊戲設定檔
    private AssetBundle storyConfigAsset;
    // 影片路徑
    private Dictionary<string, string> videoDic = new Dictionary<string, string>();

    public void Init()
    {
    }

    public void Clear()
    {
    }

    // 保存檔案
    public void SaveConfig(string _name, string _text)
    {
        // A later save for the same name replaces the earlier text, so duplicate names never
        // throw.
        if (!configDic.ContainsKey(_name))
        {
            configDic.Add(_name, _text);
        }
        else
        {
            configDic[_name] = _text;
        }
    }

    public string GetConfig(string _name)
    {
        // Loading from disk happens only when IsCloseLoadingBar returns 1. In any other state,
        // only names saved earlier can be found.
        if (MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
        {
            Debug.Log("configDic : " + _name);

            if (!configDic.ContainsKey(_name))
            {
                // For example, the name "x" resolves to <streamingAssetsPath>/Android/cf/x. The
                // bundle must contain a TextAsset with the same name, because the result is
                // dereferenced without a check.
                string _path = Path.Combine(Application.streamingAssetsPath, "Android/cf/" + _name);

                AssetBundle _aB = AssetBundle.LoadFromFile(_path);
                configDic.Add(_name, _aB.LoadAsset<TextAsset>(_name).text);
            }
        }

        if (configDic.ContainsKey(_name))
        {
            return configDic[_name];
        }

        return null;
    }

    // 保存遊戲設定檔
    public void SaveStoryConfig(string _name, string _text)
    {
        if (!storyConfigDic.ContainsKey(_name))
        {
            storyConfigDic.Add(_name, _text);
        }
        else
        {
            storyConfigDic[_name] = _text;
        }
    }

    public void SaveStoryAssetBundle(AssetBundle _assetBundle)
    {
        storyConfigAsset = _assetBundle;
    }

    public AssetBundle GetStoryAssetBundle()
    {
        // The bundle is loaded at most once. After that, the cached storyConfigAsset is returned
        // without looking at the loading state.
        if (MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
        {
            if (storyConfigAsset == null)
            {
                string _storyName = "storyconfig";
                // If neither IsYKQ nor IsYJ is true, nothing is loaded and the method returns null
                // or whatever SaveStoryAssetBundle stored.
                if (MyGirl.dataMgr.stroy.IsYKQ())
                {
                    storyConfigAsset = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Android/ab/" + _storyName));
                }
                else if (MyGirl.dataMgr.stroy.IsYJ())
                {
                    // This variant reads the file with the "yj_" prefix, so both the plain bundle
                    // and the "yj_" bundle must exist under Android/ab.
                    storyConfigAsset = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Android/ab/yj_" + _storyName));
                }
            }
        }

        return storyConfigAsset;
    }

    // 取得遊戲設定檔的字典檔
    public Dictionary<string, string> GetStoryConfig()
    {
        // Returns the live dictionary, so changes made by a caller go straight into this cache.
        return storyConfigDic;
    }

    // 保存資源
    public void SaveResources(string _name, AssetBundle _assetBundle)
    {
        if (!resourcesDic.ContainsKey(_name))
        {
            resourcesDic.Add(_name, _assetBundle);
        }
        else
        {
            resourcesDic[_name] = _assetBundle;
        }
    }

    // 保存遊戲內icon的資源
    public void SaveIconResources(AssetBundle _assetBundle)
    {
        iconAsset = _assetBundle;
    }

    // 從Resources讀取遊戲內icon
    public Texture GetIconResources(string _name)
    {
        // Reads from Resources, not from iconAsset. For example, story ID 1 and the name "a" load
        // the path "1images/a" as a Texture, or give null if it is missing or of another type.
        return Resources.Load(MyGirl.dataMgr.stroy.GetStroyID().ToString() + "images/" + _name, typeof(Texture)) as Texture;
    }

    // 獲取資源
    public AssetBundle GetIconResources()
    {
        return iconAsset;
    }

    // 是否已有該資源
    public bool CheckResources(string _name)
    {
        return resourcesDic.ContainsKey(_name);
    }

    public AssetBundle GetResources(string _name)
    {
        // Same gating as GetConfig. A name missing from the cache is loaded from Android/ab/<name>
        // and stored, even if LoadFromFile returns null.
        if (MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
        {
            Debug.Log("GetResources : " + _name);

            if (!resourcesDic.ContainsKey(_name))
            {
                AssetBundle _aB = AssetBundle.LoadFromFile(Path.Combine(Application.streamingAssetsPath, "Android/ab/" + _name));
                resourcesDic.Add(_name, _aB);
            }
        }

        Debug.Log("CheckImgUrl GetResources :: " + _name);

        if (resourcesDic.ContainsKey(_name))
        {
            Debug.Log("CheckImgUrl Get Bingo :: " + _name);

            return resourcesDic[_name];
        }

        return null;
    }

    // 根據prefab的名稱，取得prefab的AssetBundle
    public AssetBundle GetPrefab(string _name)
    {
        // Returns only what SavePrefab stored; nothing is loaded here.
        if (prefabDic.ContainsKey(_name))
        {
            return prefabDic[_name];
        }

        return null;
    }

    // 保存prefab的AssetBundle
    public void SavePrefab(string _name, AssetBundle _assetBundle)
    {
        if (!prefabDic.ContainsKey(_name))
        {
            prefabDic.Add(_name, _assetBundle);
        }
        else
        {
            prefabDic[_name] = _assetBundle;
        }
    }

    // 根據影片名稱，取得影片的路徑
    public string GetVideo(string _name)
    {
        if (MyGirl.dataMgr.loading.IsCloseLoadingBar() == 1)
        {
            if (!videoDic.ContainsKey(_name))
            {
                // Only builds a path and does not check that the file exists. For example, "op"
                // maps to <streamingAssetsPath>/Android/vd/op.mp4.
                string _url = Path.Combine(Application.streamingAssetsPath, "Android/vd/" + _name + ".mp4");
                videoDic.Add(_name, _url);
            }
        }

        if (videoDic.ContainsKey(_name))
        {
            return videoDic[_name];
        }

        return null;
    }

    // 保存影片路徑的字典檔
    public void SaveVideo(string _name, string _url)
    {
        if (!videoDic.ContainsKey(_name))
        {
            videoDic.Add(_name, _url);
        }
        else
        {
            videoDic[_name] = _url;
        }
    }
}
