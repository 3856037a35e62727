/*
 * Popup shell that only shows and hides itself; Init starts it hidden, and its Clear has no state
 * to reset.
 */
using UnityEngine;

public class YJUiPopPrize : MonoBehaviour
{
    public void Init()
    {
        Close();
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

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
}
