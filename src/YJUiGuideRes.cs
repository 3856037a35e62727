/*
 * Holds editor references to three guide-related UI objects; Init does nothing.
 */
using UnityEngine;

public class YJUiGuideRes : MonoBehaviour
{
    public GameObject indexStroyLintBtn = null;
    public GameObject stroyLineLoveBtn = null;
    public GameObject settlementOkBtn = null;

    public void Init()
    {

    }
}
