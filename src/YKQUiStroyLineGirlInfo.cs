/*
 * Shows the girl's favor value as the charm number, reading "0" until UpdateUi runs, and opens the
 * role info panel when her face is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiStroyLineGirlInfo : MonoBehaviour
{
    public RawImage faceImg;
    public Text charmText;
    public Button faceBtn;

    public void Init()
    {
        charmText.text = "0";
        faceBtn.onClick.AddListener(FaceBtnClick);
    }

    public void UpdateUi()
    {
        charmText.text = MyGirl.sceneMgr.ykq.data.role.girlFavor.ToString();
    }
    private void FaceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.roleInfo.Show();
    }
}
