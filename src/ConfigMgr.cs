/*
 * Creates and holds the three configuration containers, passing setup, teardown and data parsing
 * on to them.
 */
using UnityEngine;

public class ConfigMgr : MonoBehaviour
{
    public ConfigYKQ ykq;
    public ConfigYJ yj;
    public ConfigLanguage language;

    public void Init()
    {
        ykq = new ConfigYKQ();
        ykq.Init();
        yj = new ConfigYJ();
        yj.Init();
        language = new ConfigLanguage();
        language.Init();
    }

    /// <summary>
    /// Meant to follow Init; if Init has not run the fields may be null and this throws.
    /// </summary>
    public void Clear()
    {
        ykq.Clear();
        yj.Clear();
        language.Clear();
    }

    public void Run(float _time)
    {

    }

    public void Analytical()
    {
        // language is parsed before yj; ykq is not called here.
        language.Analytical();
        yj.Analytical();
    }
}
