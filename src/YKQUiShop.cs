/*
 * Runs the shop screen with three tabs: RMB and diamond share buyPage, and equipment uses
 * equipListPage. The tab bar calls SelectRmb, SelectDiamond or SelectEquip, which switch pages
 * only when the tab changes and record the choice in selectShopType. Clear resets that field to
 * NULL, so the next selection always switches. Hide clears the shop and restores the index
 * screen's effects and checks, and a single equipment buy page can be spawned on top and destroyed
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShop : MonoBehaviour
{
    private enum ShopType
    {
        NULL = 0,
        EQUIP = 1,
        RMB = 2,
        DIAMOND = 3,
    }

    //购买道具
    public YKQUiShopEquipListPage equipListPage;
    public YKQUiShopMyInfo myInfo;
    public YKQUiShopBuyPage buyPage;
    public YKQUiShopBtnBar btnBar;
    public Button backBtn;

    /// <summary>
    /// Tracks the open tab so that choosing it again does nothing; NULL means no tab is open.
    /// </summary>
    private ShopType selectShopType;

    //装备购买 详情
    private YKQUiEquipBuyPage equipBuyPage;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        equipListPage.Init();
        myInfo.Init();
        buyPage.Init();
        btnBar.Init();
        backBtn.onClick.AddListener(BackBtnClick);

        Clear();
        Hide();
    }
    public void Run(float _time)
    {

    }
    public void Show(bool _rmb = false, bool _diamond = false, bool _equip = false)
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();

        // The wait mask and the prize tip are handed this shop's transform and cleared before the
        // shop becomes visible.
        MyGirl.sceneMgr.waitMask.SetData(transform, 0);
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        gameObject.SetActive(true);

        myInfo.UpdateUi();
        // With no flag set, the tab bar falls back to the RMB tab.
        btnBar.Show(_rmb, _diamond, _equip);
    }
    public void Hide()
    {
        // Clear comes first so the pages and any buy page are reset before the index screen runs
        // its own checks.
        Clear();
        gameObject.SetActive(false);
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }
    public void UpdateUi()
    {
        equipListPage.UpdateUi();
        buyPage.UpdateUi();
    }
    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        buyPage.gameObject.SetActive(false);
        equipListPage.gameObject.SetActive(false);
        equipListPage.Clear();
        buyPage.Clear();
        btnBar.Clear();

        CloseEquipBuyPage();

        selectShopType = ShopType.NULL;
    }
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        Hide();
    }
    public bool SelectRmb()
    {
        bool ret = false;
        if (selectShopType != ShopType.RMB)
        {
            selectShopType = ShopType.RMB;

            // The number passed to SetShopType is the shop list id that GetShopList takes, not
            // this ShopType value: 1 here, 3 for diamonds and 2 for equipment.
            buyPage.SetShopType(1);
            buyPage.gameObject.SetActive(true);
            equipListPage.gameObject.SetActive(false);

            ret = true;
        }

        return ret;
    }
    public bool SelectDiamond()
    {
        bool ret = false;
        if (selectShopType != ShopType.DIAMOND)
        {
            selectShopType = ShopType.DIAMOND;

            buyPage.SetShopType(3);
            buyPage.gameObject.SetActive(true);
            equipListPage.gameObject.SetActive(false);

            ret = true;
        }

        return ret;
    }
    public bool SelectEquip()
    {
        bool ret = false;
        if (selectShopType != ShopType.EQUIP)
        {
            selectShopType = ShopType.EQUIP;

            equipListPage.SetShopType(2);
            buyPage.gameObject.SetActive(false);
            equipListPage.gameObject.SetActive(true);

            ret = true;
        }

        return ret;
    }
    public void OpenEquipBuyPage(YKQDataShopBuyItem _data)
    {
        // Only one buy page may exist, so while one is open further calls do nothing; it is
        // removed through closeClickFun or Clear.
        if (equipBuyPage == null && MyGirl.sceneMgr.ykq.resources.equipBuyPage != null && _data != null)
        {
            GameObject buyPageObj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipBuyPage, transform);
            buyPageObj.transform.localScale = Vector3.one;
            buyPageObj.transform.localPosition = Vector3.zero;

            equipBuyPage = buyPageObj.GetComponent<YKQUiEquipBuyPage>();
            equipBuyPage.Init();
            equipBuyPage.closeClickFun = CloseEquipBuyPage;
            equipBuyPage.SetData(_data);
        }
    }
    private void CloseEquipBuyPage()
    {
        if (equipBuyPage != null)
        {
            DestroyImmediate(equipBuyPage.gameObject);
            equipBuyPage = null;
        }
    }
    public void BuyFail(int _result)
    {
        MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(_result, true);
        // After the error tip is shown, codes -3 and -6 set its OK button to switch to the RMB tab
        // and -7 to the diamond tab; any other code leaves okBtnClickFun unchanged.
        if (_result == -3 || _result == -6)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyFailTipOkBtnClickRMB;
        }
        else if (_result == -7)
        {
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyFailTipOkBtnClickMoney;
        }
    }
    private void BuyFailTipOkBtnClickRMB()
    {
        btnBar.Show(true, false, false);
    }
    private void BuyFailTipOkBtnClickMoney()
    {
        btnBar.Show(false, true, false);
    }
}
