/*
 * A description panel that is hidden by Init and hides itself, with a button sound, when its back
 * button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneStroyListDescPage : MonoBehaviour
{
    public Button backBtn;

    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);

        Close();
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
}
