/*
 * A tip page with one go button that opens a link taken from the tip text.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

public class SceneTipPage3 : MonoBehaviour
{
    public Text tipText;
    public GameObject img;
    public Button BtnGoTo;

    private string _appid = string.Empty;
    public void Init(string _tip)
    {
        // Expects two parts separated by '|': the first is kept for Application.OpenURL and the
        // second is shown.
        var tips = _tip.Split('|');
        _appid = tips[0];
        tipText.text = tips[1];
        Debug.Log(_appid+" :: "+tipText.text);
        this.BtnGoTo.onClick.AddListener(GoBtnClick);
    }

    public void SetData()
    {

    }

    public void GoBtnClick()
    {
        Application.OpenURL(_appid);
    }
}
