/*
 * One tab button of the shop bar. It holds its tab type and sends clicks back to the bar, so that
 * only one tab looks selected at a time. On selection it closes the other shop pages before
 * opening its own. Init must run before SetData, because Init resets the type to NULL.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiShopBtnBarBtn : MonoBehaviour
{
    public Button btn;
    public Image unselectImg;
    public Image selectImg;

    private YJUiShopBtnBar.BtnType btnType;

    public void Init()
    {
        btn.onClick.AddListener(BtnClick);
        unselectImg.gameObject.SetActive(true);
        selectImg.gameObject.SetActive(false);
        btnType = YJUiShopBtnBar.BtnType.NULL;
    }

    private void BtnClick()
    {
        // The click goes through the bar instead of calling Select directly. That way the bar can
        // unselect every other button in the same pass.
        MyGirl.sceneMgr.yj.ui.shop.btnBar.BtnSelect(btnType);
    }

    public void SetData(YJUiShopBtnBar.BtnType _btnType)
    {
        btnType = _btnType;
    }

    public void Select()
    {
        unselectImg.gameObject.SetActive(false);
        selectImg.gameObject.SetActive(true);

        // Each branch closes the other three pages before opening its own, so at most one of them
        // stays visible. A button with type NULL only swaps its images and opens nothing.
        if(btnType == YJUiShopBtnBar.BtnType.RMB)
        {
            MyGirl.sceneMgr.yj.ui.shop.equipList.Close();
            MyGirl.sceneMgr.yj.ui.shop.characterEquipList.Close();
            MyGirl.sceneMgr.yj.ui.shop.iadPage.Close();
            // RMB and MONEY share one buy page. OpenRMB and OpenMoney each reload its slots from a
            // different shop list.
            MyGirl.sceneMgr.yj.ui.shop.buyPage.OpenRMB();
        }
        else if(btnType == YJUiShopBtnBar.BtnType.MONEY)
        {
            MyGirl.sceneMgr.yj.ui.shop.equipList.Close();
            MyGirl.sceneMgr.yj.ui.shop.characterEquipList.Close();
            MyGirl.sceneMgr.yj.ui.shop.iadPage.Close();
            MyGirl.sceneMgr.yj.ui.shop.buyPage.OpenMoney();
        }
        else if(btnType == YJUiShopBtnBar.BtnType.EQUIP)
        {
            MyGirl.sceneMgr.yj.ui.shop.characterEquipList.Close();
            MyGirl.sceneMgr.yj.ui.shop.buyPage.Close();
            MyGirl.sceneMgr.yj.ui.shop.iadPage.Close();
            MyGirl.sceneMgr.yj.ui.shop.equipList.Open();
        }
        else if(btnType == YJUiShopBtnBar.BtnType.CHARACTER_EQUIP)
        {
            MyGirl.sceneMgr.yj.ui.shop.buyPage.Close();
            MyGirl.sceneMgr.yj.ui.shop.equipList.Close();
            MyGirl.sceneMgr.yj.ui.shop.iadPage.Close();
            MyGirl.sceneMgr.yj.ui.shop.characterEquipList.Open();
        }
        else if (btnType == YJUiShopBtnBar.BtnType.FREE_IAD)
        {
            MyGirl.sceneMgr.yj.ui.shop.buyPage.Close();
            MyGirl.sceneMgr.yj.ui.shop.equipList.Close();
            MyGirl.sceneMgr.yj.ui.shop.characterEquipList.Close();
            MyGirl.sceneMgr.yj.ui.shop.iadPage.Open();
        }
    }

    /// <summary>
    /// Only swaps the images back. Pages are closed by whichever button is selected next.
    /// </summary>
    public void Unselect()
    {
        unselectImg.gameObject.SetActive(true);
        selectImg.gameObject.SetActive(false);
    }

    public YJUiShopBtnBar.BtnType GetBtnType()
    {
        return btnType;
    }
}
