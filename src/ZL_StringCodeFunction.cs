/*
 * Keeps a list of function names and forwards calls to externally assigned delegates. The
 * if-condition parser uses IsFunction to tell a call from a plain group and RunIfFunction to
 * evaluate it. Registering a name attaches no behaviour: a single delegate receives every name
 * with its argument text. If a delegate is unset, if-functions give false and expression functions
 * give 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZL_StringCodeFunction
{
    public delegate float ExpressionFunction(string _function, string _par);

    public ExpressionFunction expressionFunction;

    public delegate bool IfFunction(string _function, string _par);

    public IfFunction ifFunction;

    private List<string> functionList = new List<string>();



    public void Init()
    {

    }

    public void Clear()
    {
        functionList.Clear();
    }

    /// <summary>
    /// Removes only the first match, which is the only one since Register refuses duplicates.
    /// </summary>
    public void Delelet(string _key)
    {
        for (int i = 0; i < functionList.Count; i++)
        {
            if (functionList[i] == _key)
            {
                functionList.RemoveAt(i);
                break;
            }
        }
    }

    public void Register(string _key)
    {
        bool bcheck = false;

        for (int i = 0; i < functionList.Count; i++)
        {
            if (functionList[i] == _key)
            {
                bcheck = true;

                Debug.Log("ZL_StringCodeFunction : Function key already registered !");

                break;
            }
        }

        if (!bcheck)
        {
            functionList.Add(_key);
        }
    }

    public bool IsFunction(string _key)
    {
        for (int i = 0; i < functionList.Count; i++)
        {
            if (functionList[i] == _key)
            {
                return true;
            }
        }

        return false;
    }

    public bool RunIfFunction(string _key, string _par)
    {
        if (ifFunction != null)
        {
            return ifFunction(_key, _par);
        }

        return false;
    }

    public float RunExpressionFunction(string _key, string _par)
    {
        if (expressionFunction != null)
        {
            return expressionFunction(_key, _par);
        }

        return 0;
    }
}
