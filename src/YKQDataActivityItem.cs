/*
 * Record of one activity as filled by SaveActivityList, plus the texture that SaveUrlImg attaches
 * later.
 */
using UnityEngine;

public class YKQDataActivityItem {
    public int ID;
    public int type; // 类型
    public int page; // 跳转页
    public int state;
    public int descID;
    public string targetValue;
    public string currentValue;
    public string prize;
    public string imgUrl;
    public Texture imgTexture;
}
