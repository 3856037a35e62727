/*
 * Keeps a client-side cache of activity entries built from PlayerBillActivity records and returns
 * filtered views of it. SaveList replaces the whole cache. SaveAddList merges records by ID
 * through Replace and reports whether any new entry was appended. Textures loaded for an entry's
 * image URL are stored on the entry by SaveImgTexture and read back by GetImgTexture, which falls
 * back to an asset bundle when no entry has that URL. GetList and GetIadList split the cache by
 * type, so each entry appears in exactly one of the two.
 */
using System;
using System.Collections.Generic;
using TalsaTo;
using UnityEngine;

public class YJDataActivity
{
    /// <summary>
    /// Each member takes its value from a STATE constant, so a raw int state can be cast to
    /// ItemState and compared directly.
    /// </summary>
    public enum ItemState { CANNOT_GET = YJDataActivityDef.STATE_RUNING, CAN_GET = YJDataActivityDef.STATE_FINISH, GETED = YJDataActivityDef.STATE_PRIZE }  //活动项state的取值
    /// <summary>
    /// Every method shares this list. Entries are matched by ID and kept in the order they arrived.
    /// </summary>
    private List<YJDataActivityItem> itemList = new List<YJDataActivityItem>();
  
    public void Init()
    {
    }

    public void Clear()
    {
        itemList.Clear();
    }
    
    public void SaveList(PlayerBillActivity[] _data)
    {
        // A null or empty array leaves the existing cache untouched instead of clearing it, so an
        // empty input does not wipe the list.
        if (_data != null && _data.Length != 0)
        {
            itemList.Clear();
            for (int i = 0; i < _data.Length; i++)
            {
                YJDataActivityItem item = new YJDataActivityItem();
                item.ID = _data[i].id;
                item.state = _data[i].state;
                item.type = _data[i].type;
                item.prize = _data[i].reward;
                item.imgUrl = _data[i].imageurl;
                item.currentVal = _data[i].finishvalue;
                item.targetVal = _data[i].value;
                item.titleID = _data[i].titleid;
                item.title = _data[i].title;
                item.targetPage = _data[i].target;
                itemList.Add(item);
            }
        }
    }

    public bool SaveAddList(PlayerBillActivity[] _data)
    {

        // This becomes true only when at least one record had no matching ID and was appended.
        // Records that only update an existing entry leave it false. For input ids 3 and 7 where
        // only 3 is cached, 3 is overwritten in place, 7 is appended, and the method returns true.
        bool isNotice = false;

        if (_data != null && _data.Length != 0)
        {
            for (int i = 0; i < _data.Length; i++)
            {
                if (!Replace(_data[i]))
                {
                    YJDataActivityItem item = new YJDataActivityItem();
                    item.ID = _data[i].id;
                    item.state = _data[i].state;
                    item.type = _data[i].type;
                    item.prize = _data[i].reward;
                    item.imgUrl = _data[i].imageurl;
                    item.currentVal = _data[i].finishvalue;
                    item.targetVal = _data[i].value;
                    item.titleID = _data[i].titleid;
                    item.title = _data[i].title;
                    item.targetPage = _data[i].target;
                    itemList.Add(item);

                    isNotice = true;

                }

            }
        }


        return isNotice;
    }

    /// <summary>
    /// Overwrites every copied field of the first cached entry whose ID matches, and returns
    /// whether a match was found. imgTexture is not assigned here, so an updated entry keeps any
    /// texture it already had.
    /// </summary>
    private bool Replace(PlayerBillActivity _data)
    {
        if (_data != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].ID == _data.id)
                {           
                    itemList[i].ID = _data.id;
                    itemList[i].state = _data.state;
                    itemList[i].type = _data.type;
                    itemList[i].prize = _data.reward;
                    itemList[i].imgUrl = _data.imageurl;
                    itemList[i].currentVal = _data.finishvalue;
                    itemList[i].targetVal = _data.value;
                    itemList[i].titleID = _data.titleid;
                    itemList[i].title = _data.title;
                    itemList[i].targetPage = _data.target;
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Only the first entry with this URL receives the texture. An unknown URL changes nothing.
    /// </summary>
    public void SaveImgTexture(string _imgUrl, Texture _texture)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].imgUrl == _imgUrl)
            {
                itemList[i].imgTexture = _texture;
                break;
            }
        }
    }

    /// <summary>
    /// Returns a new list, so callers can add or remove without changing the cache, but the items
    /// in it are the cached objects themselves.
    /// </summary>
    public List<YJDataActivityItem> GetList()
    {
        List<YJDataActivityItem> list = new List<YJDataActivityItem>();
        foreach (YJDataActivityItem item in itemList)
        {
            if (item.type != YJDataActivityDef.TYPE_PLAY_IAD_VIDEO
                && item.type != YJDataActivityDef.TYPE_CLICK_IAD_VIDEO)
            {
                list.Add(item);
            }
        }
        return list;
    }

    public List<YJDataActivityItem> GetIadList()
    {
        List<YJDataActivityItem> list = new List<YJDataActivityItem>();
        foreach (YJDataActivityItem item in itemList)
        {
            if (item.type == YJDataActivityDef.TYPE_PLAY_IAD_VIDEO
                || item.type == YJDataActivityDef.TYPE_CLICK_IAD_VIDEO)
            {
                list.Add(item);
            }
        }
        return list;
    }

    public YJDataActivityItem GetItem(int _ID)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].ID == _ID)
            {
                return itemList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Looks in the cache first. A matching entry returns its imgTexture even when none has been
    /// saved yet, in which case the result is null and the bundle fallback below is not tried.
    /// </summary>
    public Texture GetImgTexture(string _imgUrl)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].imgUrl == _imgUrl)
            {
                Debug.Log("CheckImgUrl _imgUrl :: " + _imgUrl);
                return itemList[i].imgTexture;
            }
        }

        // With no cache hit, the text before the first dot serves as both the bundle name and the
        // asset name. For "banner.png", bundle "banner" is requested and asset "banner" is loaded
        // from it. A URL without a dot returns null.
        if (_imgUrl.Contains("."))
        {
            string bundleName = _imgUrl.Split(new char[] { '.' })[0];
            AssetBundle ab = MyGirl.resourcesMgr.load.GetResources(bundleName);
            if (ab != null)
            {
                Debug.Log("CheckImgUrl LoadAsset :: " + _imgUrl);
                return ab.LoadAsset<Texture>(bundleName);
            }
        }
        

        Debug.Log("CheckImgUrl null :: " + _imgUrl);
        return null;
    }
}
