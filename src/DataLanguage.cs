/*
 * Provides empty Init and Clear methods and holds no state.
 */
using UnityEngine;

public class DataLanguage
{
    public void Init()
    {
        
    }

    public void Clear()
    {

    }
}
