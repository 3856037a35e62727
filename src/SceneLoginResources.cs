/*
 * Holds two video clips assigned in the editor; its Init does nothing.
 */
using UnityEngine;
using UnityEngine.Video;

public class SceneLoginResources : MonoBehaviour
{
    public VideoClip bgVideo;

    public VideoClip shbgVideo;

    #region Method

    // 初始化
    public void Init()
    {
        
    }

    #endregion
}
