/*
 * Hosts at most one confirmation page at a time, alongside the power-purchase and stat-change
 * tips. Each Open variant destroys the current page, instantiates its own prefab under this
 * object, and records whether OK and Cancel should remove it. The variants that use the third
 * prefab also install a fixed OK action that navigates to another screen. PageOkBtnClick and
 * PageCancelBtnClick run the stored callback and then, depending on those flags, destroy the page.
 * Clear and Close drop the page and both callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiTip : MonoBehaviour {

    public GameObject tipPagePrefab1;
    public GameObject tipPagePrefab2;
    public GameObject tipPagePrefab3;


    public YJUiTipBuyPower buyPower;
    public YJUiRoleInfoChangeTip roleInfoChangeTip;

    /// <summary>
    /// Set by each Open call. It decides whether PageOkBtnClick removes the page and drops both
    /// callbacks after running the OK callback.
    /// </summary>
    private bool isOkBtnClickDelPage;
    private bool isCancelBtnClickDelPage;

    private YJUiTipPage tipPage;

    public delegate void BtnClickFun();
    /// <summary>
    /// Open1 and Open2 leave these untouched, so their callers set them after opening. A callback
    /// left over from an earlier page that was replaced rather than removed stays in place.
    /// </summary>
    public BtnClickFun okBtnClickFun;
    public BtnClickFun cancelBtnClickFun;

    public void Init()
    {
        buyPower.Init();
        roleInfoChangeTip.Init();
    }

    /// <summary>
    /// Forwards the elapsed time to the stat-change tip on every tick.
    /// </summary>
    public void Run(float _time)
    {
        if( roleInfoChangeTip != null)
        {
            roleInfoChangeTip.Run(_time);
        }
    }

    public void Clear()
    {
        buyPower.Close();
        roleInfoChangeTip.Clear();

        okBtnClickFun = null;
        cancelBtnClickFun = null;

        if (tipPage != null)
        {
            // DestroyImmediate removes the page within the same frame, so a page opened right
            // afterwards never coexists with the old one.
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }
    }

    public void UpdateUi()
    {
    }

    public void Close()
    {
        Clear();
    }

    /// <summary>
    /// Opens the first layout with the given text. Callbacks are not changed here. If the prefab is
    /// missing, nothing opens, but any previous page is already gone.
    /// </summary>
    public void Open1( string _tip , bool _isOkBtnClickDelPage = true , bool _isCancelBtnClickDelPage = true )
    {
        if( tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if ( tipPagePrefab1 != null )
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject obj = GameObject.Instantiate( tipPagePrefab1,this.transform );
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            tipPage = obj.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);
        }
    }

    /// <summary>
    /// Same as Open1, using the second prefab.
    /// </summary>
    public void Open2( string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true )
    {
        if( tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab2 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject obj = GameObject.Instantiate(tipPagePrefab2, this.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            tipPage = obj.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);
        }
    }


    /// <summary>
    /// Third layout, with OK wired to open the gift card bag for the current gift ID. Without the
    /// prefab, the OK callback is cleared instead.
    /// </summary>
    public void OpenStroyLineToChapter(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject obj = GameObject.Instantiate(tipPagePrefab3, this.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            tipPage = obj.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            okBtnClickFun =  StroyLineToChapterOkBtnClick;
        }
        else
        {
            okBtnClickFun = null;
        }
    }


    /// <summary>
    /// Third layout; OK opens the daily page and then closes the story line.
    /// </summary>
    public void OpenStroyLineToDaily(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject obj = GameObject.Instantiate(tipPagePrefab3, this.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            tipPage = obj.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            okBtnClickFun = StroyLineToDailyOkBtnClick;
        }
        else
        {
            okBtnClickFun = null;
        }
    }

    /// <summary>
    /// Third layout; OK closes every UI page and opens the equipment shop.
    /// </summary>
    public void OpenShopEquip(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject obj = GameObject.Instantiate(tipPagePrefab3, this.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            tipPage = obj.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            okBtnClickFun = ShopEquipOkBtnClick;
        }
        else
        {
            okBtnClickFun = null;
        }
    }


    /// <summary>
    /// Third layout; OK closes every UI page and opens the SHOP_RMB page.
    /// </summary>
    public void OpenShopDiamond(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject obj = GameObject.Instantiate(tipPagePrefab3, this.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            tipPage = obj.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            okBtnClickFun = ShopDiamondOkBtnClick;
        }
        else
        {
            okBtnClickFun = null;
        }
    }

    /// <summary>
    /// Third layout; OK closes every UI page and opens the SHOP_MONEY page.
    /// </summary>
    public void OpenShopMoney(string _tip, bool _isOkBtnClickDelPage = true, bool _isCancelBtnClickDelPage = true)
    {
        if (tipPage != null)
        {
            DestroyImmediate(tipPage.gameObject);
            tipPage = null;
        }

        if (tipPagePrefab3 != null)
        {
            isOkBtnClickDelPage = _isOkBtnClickDelPage;
            isCancelBtnClickDelPage = _isCancelBtnClickDelPage;

            GameObject obj = GameObject.Instantiate(tipPagePrefab3, this.transform);
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            tipPage = obj.GetComponent<YJUiTipPage>();
            tipPage.Init();
            tipPage.SetData(_tip);

            okBtnClickFun = ShopMoneyOkBtnClick;
        }
        else
        {
            okBtnClickFun = null;
        }
    }


    /// <summary>
    /// Does nothing when no page is open. The callback runs before any removal. tipPage is checked
    /// again because the callback may already have cleared the page, for example through Clear or
    /// Close.
    /// </summary>
    public void PageOkBtnClick()
    {
        if( tipPage != null)
        {
            if (okBtnClickFun != null)
            {
                okBtnClickFun();
            }

            // When the flag is false, the page and both callbacks stay, so OK can be pressed
            // again.
            if (isOkBtnClickDelPage)
            {
                if (tipPage != null)
                {
                    DestroyImmediate(tipPage.gameObject);
                    tipPage = null;
                }

                okBtnClickFun = null;
                cancelBtnClickFun = null;
            }
        }
    }

    /// <summary>
    /// Mirror of PageOkBtnClick for the Cancel button, governed by isCancelBtnClickDelPage.
    /// </summary>
    public void PageCancelBtnClick()
    {
        if (tipPage != null)
        {
            if (cancelBtnClickFun != null)
            {
                cancelBtnClickFun();
            }

            if (isCancelBtnClickDelPage)
            {
                if (tipPage != null)
                {
                    DestroyImmediate(tipPage.gameObject);
                    tipPage = null;
                }

                okBtnClickFun = null;
                cancelBtnClickFun = null;
            }
        }
    }


    /// <summary>
    /// Overrides the flag set by the last Open call, for example to keep a page open across several
    /// OK presses.
    /// </summary>
    public void SetIsOkBtnClickDelPage( bool _isDel )
    {
        isOkBtnClickDelPage = _isDel;
    }

    public void SetIsCancelBtnClickDelPage(bool _isDel)
    {
        isCancelBtnClickDelPage = _isDel;
    }

    private void StroyLineToChapterOkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.index.gift.giftCardBag.Open( MyGirl.dataMgr.net.giftid );

    }

    private void StroyLineToDailyOkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.DAILY);
        // The daily page is opened before the story line is closed.
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);

    }

    private void ShopEquipOkBtnClick()
    {
        // Everything is closed first, then the shop page is opened.
        MyGirl.sceneMgr.yj.ui.CloseAll();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);

    }

    private void ShopDiamondOkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.CloseAll();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_RMB);
    }

    private void ShopMoneyOkBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.CloseAll();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_MONEY);
    }

    
}
