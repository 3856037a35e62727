/*
 * Stores loading addresses and a list of loading entries in memory, plus one PlayerPrefs flag that
 * records whether the first loading has been saved.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataLoading
{
    private const string IS_LOADING_FIRST = "IS_LOADING_FIRST";

    private string resourcesAddress;//资源地址
    private string resourcesUrlAddress;
    private string loadingAddress;//登录地址
    private int isCloseLoadingBar;//是否关闭加载条
    private List<DataLoadingInfo> infoList = new List<DataLoadingInfo>();

    public void Init()
    {
        
    }

    /// <summary>
    /// Resets only resourcesAddress and infoList; resourcesUrlAddress, loadingAddress and
    /// isCloseLoadingBar keep their values.
    /// </summary>
    public void Clear()
    {
        resourcesAddress = "";
        infoList.Clear();
    }

    //保存资源地址
    public void SaveResourcesAddress(string _address)
    {
        resourcesAddress = _address;
    }

    //获取资源地址
    public string GetResourcesAddress()
    {
        return resourcesAddress;
    }

    //保存资源url地址
    public void SaveResourcesUrlAddress(string _address)
    {
        resourcesUrlAddress = _address;
    }

    //获取资源url地址
    public string GetResourcesUrlAddress()
    {
        return resourcesUrlAddress;
    }

    //保存登录地址
    public void SaveLoadingAddress(string _address)
    {
        loadingAddress = _address;
    }

    //获取登录地址
    public string GetLoadingAddress()
    {
        return loadingAddress;
    }

    //是否关闭loadingbar
    public void SaveIsCloseLoadingBar(int _isClose)
    {
        // Stored as an int, not a bool; this class gives no meaning to particular values.
        isCloseLoadingBar = _isClose;
    }
    public int IsCloseLoadingBar()
    {
        return isCloseLoadingBar;
    }

    /// <summary>
    /// 保存游戏加载地址
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_address"></param>
    /// <param name="_version"></param>
    public void SaveLoadingInfo(int _type, string _address, int _version)
    {
        // Appends without checking for an existing type or address, so saving the same entry twice
        // lists it twice.
        DataLoadingInfo _info = new DataLoadingInfo();
        _info.type = _type;
        _info.address = _address;
        _info.version = _version;
        infoList.Add(_info);
    }

    /// <summary>
    /// 获取游戏加载地址列表
    /// </summary>
    /// <returns></returns>
    public List<DataLoadingInfo> GetLoadingInfoList()
    {
        // Returns the live list, so a caller's changes alter it.
        return infoList;
    }

    /// <summary>
    /// 是否第一次登录
    /// </summary>
    /// <returns></returns>
    public bool IsLoadingFirst()
    {
        // True once SaveIsLoadingFirst has run on this device; only the key's presence is checked,
        // and the stored "1" is never read.
        if (PlayerPrefs.HasKey(IS_LOADING_FIRST))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 保存第一次登录
    /// </summary>
    public void SaveIsLoadingFirst()
    {
        PlayerPrefs.SetString(IS_LOADING_FIRST, "1");
    }

}
