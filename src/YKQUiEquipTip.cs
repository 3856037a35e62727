/*
 * Tooltip panel with a single description text, which Init blanks and SetDesc replaces.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEquipTip : MonoBehaviour
{
    public Image tipImg;
    public Text descText;

    public void Init()
    {
        descText.text = "";
    }

    public void SetDesc(string _desc)
    {
        descText.text = _desc;
    }
}
