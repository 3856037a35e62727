/*
 * Timer component for one effect: StartEffect records the duration, loop flag, type and start
 * time, and Run flags a non-looping effect for deletion once the duration has passed so that
 * YJUiEffect destroys it.
 */
using UnityEngine;

public class YJUiEffectItem : MonoBehaviour
{
    private YJUiEffect.EffectType effectType;
    private bool isDel;
    private bool isLoop;
    private float effectTime;
    private float startTime;

    public void Init()
    {
        isDel = false;
        isLoop = false;
        effectTime = 0;
        startTime = 0;
    }

    public void Run(float _time)
    {
        if (!isLoop)
        {
            if (!isDel)
            {
                // A startTime of 0 means not started or already flagged. Example: started at 5
                // with effectTime 2, the flag is set once _time reaches 7; looping effects are
                // never flagged.
                if (startTime != 0)
                {
                    if (_time - startTime >= effectTime)
                    {
                        isDel = true;
                        startTime = 0;
                    }
                }
            }
        }
    }

    public void StartEffect(float _effectTime, bool _isLoop, YJUiEffect.EffectType _effectType)
    {
        isLoop = _isLoop;
        effectTime = _effectTime;
        startTime = Time.time;

        effectType = _effectType;
    }

    public bool IsDel()
    {
        return isDel;
    }

    public YJUiEffect.EffectType GetEffectType()
    {
        return effectType;
    }
}
