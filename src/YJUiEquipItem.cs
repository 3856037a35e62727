/*
 * Shows one equipment icon and keeps the id, mode and useType of its config row for callers to
 * read; Init, Run, Clear and UpdateUi do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiEquipItem : MonoBehaviour
{
    public RawImage icon;

    private int equipID = 0;
    private int equipMode = 0;
    private int useType = 0;

    public void Init()
    {

    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {

    }

    public void UpdateUi()
    {

    }

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_data"></param>
    public void SetData(ConfigDefYJ.YJEquip _data)
    {
        // Null data keeps the previous values, and an empty icon name keeps the previous texture.
        if (_data != null) 
        {
            equipID = _data.id;
            equipMode = _data.mode;
            useType = _data.useType;

            if (!string.IsNullOrEmpty(_data.icon))
            { 
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);
            }
        }
    }

    public float GetWidth()
    {
        return icon.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return icon.rectTransform.rect.height;
    }

    public Vector3 GetScale()
    {
        // This is the local scale, so any parent scaling is not included.
        return transform.localScale;
    }

    public int GetID()
    { 
        return equipID;
    }

    public int GetMode()
    {
        return equipMode;
    }

    public int GetUseType()
    {
        return useType;
    }
}
