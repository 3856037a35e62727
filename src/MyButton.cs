/*
 * Reports the button's width and height, read from the rect of its Image's RectTransform.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyButton : MonoBehaviour
{
    public Image btnImg;

    public void Init()
    {

    }

    public float GetWidth()
    {
        return btnImg.rectTransform.rect.width;
    }
    public float GetHeight()
    {
        return btnImg.rectTransform.rect.height;
    }
}
