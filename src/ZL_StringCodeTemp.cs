/*
 * Holds named float temporaries in a dictionary. Register adds a key only when absent and never
 * overwrites it, and ChangeTemp updates only existing keys, so a key must be registered first.
 * GetTemp returns 0 for unknown keys; the parameterless overload returns the dictionary itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZL_StringCodeTemp
{
    private Dictionary<string, float> tempDic = new Dictionary<string, float>();

    public void Init()
    {

    }

    public void Clear()
    {
        tempDic.Clear();
    }

    public void Register(string _key, float _value)
    {
        if (!tempDic.ContainsKey(_key))
        {
            tempDic.Add(_key, _value);
        }
    }

    public void ChangeTemp(string _key, float _value)
    {
        if (tempDic.ContainsKey(_key))
        {
            tempDic[_key] = _value;
        }
    }

    public bool IsTemp(string _key)
    {
        return tempDic.ContainsKey(_key);
    }

    public float GetTemp(string _key)
    {
        if (tempDic.ContainsKey(_key))
        {
            return tempDic[_key];
        }

        return 0;
    }

    public Dictionary<string, float> GetTemp()
    {
        return tempDic;
    }
}
