/*
 * Downloads a texture from a path joined to the resources URL address held in the loading data. It
 * reports the result through loadingComplete with the caller's original relative path, or through
 * loadingFail on error. isLoading is raised when a request starts and lowered when it finishes,
 * and IsLoading exposes it.
 */
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

/// <summary>
/// 地址加载图片
/// </summary>
public class LoadingUrl : MonoBehaviour {

    public delegate void LoadingFunction(Texture _texture,string _url);

    public LoadingFunction loadingComplete = null;

    public LoadingFunction loadingFail = null;

    private string loadingUrl;

    private string originalUrl;

    private Texture loadingTexture;

    private bool isLoading = false;

    public void Init() {
        isLoading = false;
    }

    /// <summary>
    /// A null or empty path fails at once with both arguments null and starts no request.
    /// </summary>
    public void StartLoadingTexture(string _url) {
        if(!string.IsNullOrEmpty(_url)) {
            isLoading = true;
            loadingUrl = Path.Combine(MyGirl.dataMgr.loading.GetResourcesUrlAddress(),_url);
            originalUrl = _url;
            StartCoroutine("LoadingTexture");
        } else {
            if(loadingFail != null) {
                loadingFail(null,null);
            }
        }
    }

    private IEnumerator LoadingTexture() {
        WWW _www = new WWW(loadingUrl);
        yield return _www;
        if(_www.isDone) {
            // The texture is passed on only when the request reported no error; on failure the
            // texture argument is null but the original path is still passed.
            if(string.IsNullOrEmpty(_www.error)) {
                if(loadingComplete != null) {
                    loadingComplete(_www.texture,originalUrl);
                }
            } else {
                if(loadingFail != null) {
                    loadingFail(null,originalUrl);
                }
            }

            isLoading = false;
        }
        _www.Dispose();
    }

    public bool IsLoading() {
        return isLoading;
    }
}
