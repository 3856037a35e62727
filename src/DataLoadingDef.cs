/*
 * Numeric codes 1 to 7 name the categories of loading work, and two string tags name local
 * resource and MP4 lists; the class holds only constants.
 */
using UnityEngine;

public class DataLoadingDef
{
    public const int LOADING_TYPE_SYSTEM_CONFIG = 1;
    public const int LOADING_TYPE_RESOURCES = 2;
    public const int LOADING_TYPE_PREFAB = 3;
    public const int LOADING_TYPE_DIALOGUE_CONFIG = 4;
    public const int LOADING_TYPE_VIDEO = 5;
    public const int LOADING_TYPE_ICON_ASSET = 6;
    public const int LOADING_TYPE_DIALOGUE_ASSET = 7;
    public const string LOADING_TYPE_LOCALRES = "RESLIST";
    public const string LOADING_TYPE_LOCALMP4 = "MP4LIST";
}
