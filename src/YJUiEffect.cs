/*
 * Keeps a list of YJUiEffectItem components and destroys their GameObjects when they finish or are
 * cleared. AddChapterAni attaches an item to a given object and starts its timer. Run, called each
 * frame, removes finished items and advances the rest.
 */
using System.Collections.Generic;
using UnityEngine;

public class YJUiEffect : MonoBehaviour
{
    public enum EffectType
    {
        NULL,
        CHAPTER_ANI     //剧情的动态表情
    }

    private List<YJUiEffectItem> effectList = new List<YJUiEffectItem>();

    public void Init()
    {

    }

    public void Run(float _time)
    {
        // Walks backwards so RemoveAt does not skip the next item.
        for (int i = effectList.Count - 1; i >= 0; i--)
        {
            if (effectList[i].IsDel())
            {
                GameObject effectGo = effectList[i].gameObject;

                DestroyImmediate(effectGo);

                effectList.RemoveAt(i);
            }
            else
            {
                effectList[i].Run(_time);
            }
        }
    }

    public void Clear()
    {
        for (int i = 0; i < effectList.Count; i++)
        {
            GameObject effectGo = effectList[i].gameObject;

            DestroyImmediate(effectGo);
        }

        effectList.Clear();
    }

    /// <summary>
    /// 添加剧情动态表情
    /// </summary>
    /// <param name="_effect"></param>
    /// <param name="_time"></param>
    /// <param name="_isLoop"></param>
    public void AddChapterAni(GameObject _effect, float _time, bool _isLoop)
    {
        if (_effect != null)
        {
            // The component is added to the passed object, so removal destroys that whole object,
            // not only the component.
            YJUiEffectItem effectItem = _effect.AddComponent<YJUiEffectItem>();
            effectItem.Init();
            effectItem.StartEffect(_time, _isLoop, EffectType.CHAPTER_ANI);

            effectList.Add(effectItem);
        }
    }

    /// <summary>
    /// 清除剧情动态表情
    /// </summary>
    public void ClearChapterAni()
    {
        // Removes only chapter effects; effects of other types stay in the list.
        for (int i = effectList.Count - 1; i >= 0; i--)
        {
            if (effectList[i].GetEffectType() == EffectType.CHAPTER_ANI)
            {
                GameObject effectGo = effectList[i].gameObject;

                DestroyImmediate(effectGo);

                effectList.RemoveAt(i);
            }
        }
    }
}
