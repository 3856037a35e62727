/*
 * Holds the current list of activity entries. SaveActivityList rebuilds the list from a server
 * array, and SaveUrlImg later attaches downloaded textures to matching entries. GetActivityList
 * and GetActivity read from the same list.
 */
using System.Collections.Generic;
using UnityEngine;

public class YKQDataActivity {
    private List<YKQDataActivityItem> itemList = new List<YKQDataActivityItem>();
    public void Init() {
        
    }
    public void Clear() {
        itemList.Clear();
    }
    public void SaveActivityList(TalsaTo.PlayerBillActivity[] _data) {
        // A null array keeps the old list, while an empty array clears it.
        if (_data != null) {
            itemList.Clear();
            for (int i = 0; i < _data.Length; i++) {
                YKQDataActivityItem item = new YKQDataActivityItem();
                item.ID = _data[i].id;
                item.type = _data[i].type;
                // The server fields are renamed here: target becomes page, titleid becomes descID,
                // value becomes targetValue, finishvalue becomes currentValue and reward becomes
                // prize.
                item.page = _data[i].target;
                item.descID = _data[i].titleid;
                item.targetValue = _data[i].value;
                item.currentValue = _data[i].finishvalue;
                item.state = _data[i].state;
                item.prize = _data[i].reward;
                item.imgUrl = _data[i].imageurl;
                itemList.Add(item);
            }
        }
    }
    public void SaveUrlImg(Texture _texture, int _ID) {
        // The loop does not stop at the first hit, so every entry with the ID gets the texture.
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i].ID == _ID) {
                itemList[i].imgTexture = _texture;
            }
        }
    }
    public List<YKQDataActivityItem> GetActivityList() {
        // This returns the live list, not a copy, so the next SaveActivityList call changes what
        // callers see.
        return itemList;
    }
    /// <summary>
    /// Returns the first entry with the ID, or null if none matches.
    /// </summary>
    public YKQDataActivityItem GetActivity(int _ID) {
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i].ID == _ID) {
                return itemList[i];
            }
        }
        return null;
    }
}
