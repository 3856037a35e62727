/*
 * Forwards error text to the optional errorOutput delegate; with no delegate assigned, errors are
 * dropped.
 */
using UnityEngine;

public class ZL_StringCodeError
{
    public delegate void ErrorOutput(string _error);

    public ErrorOutput errorOutput;

    public void Init()
    {

    }

    public void Error(string _error)
    {
        if (errorOutput != null)
        {
            errorOutput(_error);
        }
    }
}
