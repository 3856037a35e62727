/*
 * Tracks which names count as variables, while their values live outside and go through the
 * findVariable and setVariable delegates. IsVariable checks only the local name list. GetVariable
 * and ChangeVariable call the delegates without checking registration, returning 0 or doing
 * nothing when the delegate is unset. Register skips duplicates, so each name is listed at most
 * once.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZL_StringCodeVariable
{
    public delegate float FindVariable(string _key);

    public delegate void SetVariable(string _key, float _number);

    public FindVariable findVariable;

    public SetVariable setVariable;

    private List<string> variableList = new List<string>();



    public void Init()
    {

    }

    public void Clear()
    {
        variableList.Clear();
    }

    /// <summary>
    /// Removes the first match, which is the only one because Register refuses duplicates.
    /// </summary>
    public void Delete(string _key)
    {
        for (int i = 0; i < variableList.Count; i++)
        {
            if (variableList[i] == _key)
            {
                variableList.RemoveAt(i);
                break;
            }
        }
    }

    public void Register(string _key)
    {
        bool bcheck = false;

        for (int i = 0; i < variableList.Count; i++)
        {
            if (variableList[i] == _key)
            {
                bcheck = true;

                Debug.Log("ZL_StringCodeVariable : VariableList key already registered !");

                break;
            }
        }

        if (!bcheck)
        {
            variableList.Add(_key);
        }
    }

    public void ChangeVariable(string _key, float _number)
    {
        if (setVariable != null)
        {
            setVariable(_key, _number);
        }
    }

    public bool IsVariable(string _key)
    {
        for (int i = 0; i < variableList.Count; i++)
        {
            if (variableList[i] == _key)
            {
                return true;
            }
        }

        return false;
    }

    public float GetVariable(string _key)
    {
        if (findVariable != null)
        {
            return findVariable(_key);
        }

        return 0;
    }
}
