/*
 * Time slot marker in a day column: holds its startTime and reports its Image height, or 0 before
 * Init or when it has no Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiCalendarDayTimePos : MonoBehaviour
{
    public int startTime;
    private Image img;

    public void Init()
    {
        img = gameObject.GetComponent<Image>();
    }

    public float GetHeight()
    {
        if (img != null)
        {
            return img.rectTransform.rect.height;
        }

        return 0;
    }
}
