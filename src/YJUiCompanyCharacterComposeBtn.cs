/*
 * Shows a compose button only while its character is still locked, and asks the player to confirm
 * before composing. SetData stores the character and compose IDs, then refreshes visibility. A
 * click plays the button sound and looks up the compose config for its gold cost. It then opens a
 * two-button tip whose OK handler sends the compose command.
 */
using UnityEngine;
using UnityEngine.UI;
using DG;
using DG.Tweening;

public class YJUiCompanyCharacterComposeBtn : MonoBehaviour
{
    public Button btn;
    public Image btnImg;

    private int ID;
    private int composeID;
    private int equipID;
    private int equipNum;

    public void Init()
    {
        btn.onClick.AddListener(BtnClick);

        gameObject.SetActive(true);
    }

    void BtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        OpenTip();
    }

    private void OpenTip()
    {
        ConfigDefYJ.YJCompose compose = MyGirl.configMgr.yj.GetCompose(composeID);
        if (compose != null)
        {
            // The OK handler is set before Open2, so confirming calls back into this button and
            // sends its stored composeID.
            MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = TipOkBtnClick;
            MyGirl.sceneMgr.yj.ui.tip.Open2("你确定花费" + compose.composeCost.ToString() + "金币合成吗？", true, true);
        }
    }

    private void TipOkBtnClick()
    {
        MyGirl.commandMgr.yj.Compose(composeID);
    }

    public void UpdateUi()
    {
        // Visible while IsUnlockCharacter is false; hidden once the character is unlocked.
        if (MyGirl.sceneMgr.yj.data.character.IsUnlockCharacter(ID) == false)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void SetData(int _characterID,int _composeID,int _equipID,int _equipNum)
    {
        this.ID = _characterID;
        this.composeID = _composeID;
        this.equipID = _equipID;
        this.equipNum = _equipNum;

        UpdateUi();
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
