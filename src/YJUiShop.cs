/*
 * Runs the shop screen and its sub-panels. Init initializes each sub-panel, sets the top info bar
 * to money and diamond, and closes the screen. Each Open variant clears every sub-panel, closes
 * the equip purchase popup, selects one tab on the button bar, and then shows the screen. UpdateUi
 * refreshes the info bar and the sub-panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiShop : MonoBehaviour
{
    public Button backBtn;
    public YJUiMyInfo myInfo;
    public YJUiShopBtnBar btnBar;
    public YJUiShopBuyPage buyPage;
    public YJUiShopEquipList equipList;
    public YJUiShopCharacterEquipList characterEquipList;
    public YJUiEquipBuy equipBuy;
    public YJUiShopIADPage iadPage;

    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);
        myInfo.Init();

        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);

        btnBar.Init();
        buyPage.Init();
        equipList.Init();
        characterEquipList.Init();
        equipBuy.Init();

        Close();

        // iadPage is initialized after Close, and Clear never resets it.
        iadPage.Init();
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        //只有在商店才会有回首页按钮，所以关了商店，直接回首页，就好了
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        // The index page is opened before the shop is closed.
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.SHOP);
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        btnBar.Clear();
        buyPage.Clear();
        equipList.Clear();
        characterEquipList.Clear();
        equipBuy.Clear();
        // The equip purchase popup is both cleared and closed, so every reopen of the shop starts
        // without it.
        equipBuy.Close();
    }

    public void UpdateUi()
    {
        UpdateRoleInfo();
        btnBar.UpdateUi();
        buyPage.UpdateUi();
        equipList.UpdateUi();
        characterEquipList.UpdateUi();
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    public void Open()
    {
        //充值页面定死了每次打开都是充值页面
        OpenRMB();
    }

    public void OpenRMB()
    {
        Clear();
        btnBar.BtnSelect(YJUiShopBtnBar.BtnType.RMB);
        gameObject.SetActive(true);
    }

    public void OpenMoney()
    {
        Clear();
        btnBar.BtnSelect(YJUiShopBtnBar.BtnType.MONEY);
        gameObject.SetActive(true);
    }

    public void OpenEquip()
    {
        Clear();
        btnBar.BtnSelect(YJUiShopBtnBar.BtnType.EQUIP);
        gameObject.SetActive(true);
    }

    public void OpenCharacterEquip()
    {
        Clear();
        btnBar.BtnSelect(YJUiShopBtnBar.BtnType.CHARACTER_EQUIP);
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
}
