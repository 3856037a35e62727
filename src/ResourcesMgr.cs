using UnityEngine;

/// <summary>
/// 資源管理器
/// </summary>
public class ResourcesMgr : MonoBehaviour
{
    /// <summary>
    /// 資源下載
    /// </summary>
    public ResourcesLab lab;

    /// <summary>
    /// 資源讀取
    /// </summary>
    public ResourcesLoad load;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // ResourcesLab must be on this GameObject, or lab is null and Init throws.
        lab = this.gameObject.GetComponent<ResourcesLab>();
        lab.Init();

        // Each call replaces the loader and drops its caches.
        load = new ResourcesLoad();
        load.Init();
    }

    public void Run(float _time)
    {
    }
}
