/*
 * Lower-right panel of the index page with a single day label, which Init empties and nothing here
 * fills. Open and Close toggle its GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiIndexBottomRightMenu : MonoBehaviour
{
    public Text dayText;

    public void Init()
    {
        dayText.text = "";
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
        gameObject.SetActive(false);
    }
}
