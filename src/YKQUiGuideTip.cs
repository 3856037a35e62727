/*
 * Fills a guide tip box: Init blanks it, and SetData sizes the background and text and toggles the
 * click hint.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGuideTip : MonoBehaviour
{
    public Image tipImg;
    public Text tipText;
    public Text clickTipText;

    public void Init()
    {
        tipText.text = "";
        clickTipText.gameObject.SetActive(false);
    }

    public void SetData(float _width, float _height, string _tip, bool _isShowClickTip)
    {
        tipText.text = _tip;

        tipImg.rectTransform.sizeDelta = new Vector2(_width, _height);
        // The text area is inset from the background, so 400 by 200 gives 340 by 130.
        tipText.rectTransform.sizeDelta = new Vector2(_width - 60, _height - 70);

        if (_isShowClickTip)
        {
            clickTipText.gameObject.SetActive(true);
        }
        else
        {
            clickTipText.gameObject.SetActive(false);
        }
    }
}
