/*
 * Holds one cached activity entry copied from a PlayerBillActivity, plus the Texture loaded for
 * it.
 */
using UnityEngine;

public class YJDataActivityItem
{  
    public int ID;
    public int state;
    public int type;
    public string prize;
    public string imgUrl;
    public string currentVal;
    public string targetVal;
    public int titleID;
    public string title;
    public int targetPage;
    public Texture imgTexture;
}
