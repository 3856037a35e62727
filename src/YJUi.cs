/*
 * Holds the YJ scene's screen panels and routes work to them. Init adds the effect component at
 * runtime and initializes every inspector-assigned panel, then marks the index page as current.
 * Run forwards each frame's time to the panels, and UpdateUi and UpdateRoleInfo send refreshes to
 * the panels that take them. OpenUi and CloseUi map a UI_PAGE value to the panel method that shows
 * or hides it. Only OpenUi records the page in uiPage, and the IsPage queries read that value.
 */
using UnityEngine;

public class YJUi : MonoBehaviour {
    /// <summary>
    /// Several values share one panel: GALLERY_PHONE uses gallery, the four SHOP values use shop,
    /// and the three MESSAGE values use message. NULL stands for no recognized page.
    /// </summary>
    public enum UI_PAGE {
        NULL, INDEX, STROY_LINE, STROY, GALLERY, GALLERY_PHONE, SHOP, SHOP_RMB, SHOP_MONEY, SHOP_EQUIP, BAG, MESSAGE, MESSAGE_WEIXIN, MESSAGE_PHONE, CHAPTER, COMPANY, MAIL,
        LUCKDRAW, RENAME, DAILY, WARDROBE,
    }
    /// <summary>
    /// effect is not assigned from outside; Init adds it as a component on this GameObject.
    /// </summary>
    public YJUiEffect effect;
    public YJUiIndex index;
    public YJUiStroyLine stroyLine;
    public YJUiStroy stroy;
    public YJUiStroySettlement stroySettlement;
    public YJUiGallery gallery;
    public YJUiShop shop;
    public YJUiBag bag;
    public YJUiDaily daily;
    public YJUiMessage message;
    public YJUiChapter chapter;
    public YJUiCompany company;
    public YJUiWardrobe wardrobe;
    public YJUiMail mail;
    public YJUiLuckDraw luckDraw;
    public YJUiLoadingRes loadingRes;
    public YJUiPopPrize popPrize;
    public YJUiErrorTip errorTip;
    public YJUiTip tip;
    public YJUiEquipNumInfo equipNumInfo;
    public YJUiGuide guide;
    public YJUiRename rename;
    /// <summary>
    /// The last page passed to OpenUi. CloseUi and CloseAll leave it unchanged, so an IsPage query
    /// still reports a page after it has been closed, until OpenUi runs again.
    /// </summary>
    private UI_PAGE uiPage = UI_PAGE.NULL;
    /// <summary>
    /// Every panel except effect must already be assigned, because this method calls each one
    /// without a null check.
    /// </summary>
    public void Init() {
        // 组建初始化
        effect = gameObject.AddComponent<YJUiEffect>();
        effect.Init();
        index.Init();
        stroyLine.Init();
        stroy.Init();
        stroySettlement.Init();
        gallery.Init();
        shop.Init();
        bag.Init();
        daily.Init();
        message.Init();
        chapter.Init();
        company.Init();
        wardrobe.Init();
        mail.Init();
        luckDraw.Init();
        loadingRes.Init();
        popPrize.Init();
        errorTip.Init();
        tip.Init();
        equipNumInfo.Init();
        guide.Init();
        rename.Init();
        uiPage = UI_PAGE.INDEX;// 初始化为首页
    }
    /// <summary>
    /// stroySettlement is not ticked here. The effect, guide and rename panels are ticked after the
    /// rest. Each call is null-checked, unlike in Init.
    /// </summary>
    public void Run(float _time) {
        if (index != null) {
            index.Run(_time);
        }
        if (stroyLine != null) {
            stroyLine.Run(_time);
        }
        if (stroy != null) {
            stroy.Run(_time);
        }
        if (gallery != null) {
            gallery.Run(_time);
        }
        if (shop != null) {
            shop.Run(_time);
        }
        if (bag != null) {
            bag.Run(_time);
        }
        if (daily != null) {
            daily.Run(_time);
        }
        if (message != null) {
            message.Run(_time);
        }
        if (chapter != null) {
            chapter.Run(_time);
        }
        if (company != null) {
            company.Run(_time);
        }
        if (wardrobe != null) {
            wardrobe.Run(_time);
        }
        if (mail != null) {
            mail.Run(_time);
        }
        if (luckDraw != null) {
            luckDraw.Run(_time);
        }
        if (loadingRes != null) {
            loadingRes.Run(_time);
        }
        if (popPrize != null) {
            popPrize.Run(_time);
        }
        if (errorTip != null) {
            errorTip.Run(_time);
        }
        if (tip != null) {
            tip.Run(_time);
        }
        if (equipNumInfo != null) {
            equipNumInfo.Run(_time);
        }
        if (effect != null) {
            effect.Run(_time);
        }
        if (guide != null) {
            guide.Run(_time);
        }
        if (rename != null) {
            rename.Run(_time);
        }
    }
    /// <summary>
    /// Broadcasts a refresh to every panel except effect and stroySettlement.
    /// </summary>
    public void UpdateUi() {
        index.UpdateUi();
        stroyLine.UpdateUi();
        stroy.UpdateUi();
        gallery.UpdateUi();
        shop.UpdateUi();
        bag.UpdateUi();
        daily.UpdateUi();
        message.UpdateUi();
        chapter.UpdateUi();
        company.UpdateUi();
        wardrobe.UpdateUi();
        mail.UpdateUi();
        luckDraw.UpdateUi();
        loadingRes.UpdateUi();
        popPrize.UpdateUi();
        errorTip.UpdateUi();
        tip.UpdateUi();
        equipNumInfo.UpdateUi();
        guide.UpdateUi();
        message.UpdateUi();
        rename.UpdateUi();
    }
    /// <summary>
    /// Only the panels listed here receive role-info refreshes; the remaining panels do not.
    /// </summary>
    public void UpdateRoleInfo() {
        index.UpdateRoleInfo();
        stroyLine.UpdateRoleInfo();
        gallery.UpdateRoleInfo();
        shop.UpdateRoleInfo();
        bag.UpdateRoleInfo();
        daily.UpdateRoleInfo();
        luckDraw.UpdateRoleInfo();
        company.UpdateRoleInfo();
        wardrobe.UpdateRoleInfo();
        chapter.UpdateRoleInfo();
        message.UpdateRoleInfo();
    }
    /// <summary>
    /// Opening a page does not close the current one; callers that switch pages must call CloseUi
    /// or CloseAll themselves.
    /// </summary>
    public void OpenUi(UI_PAGE _page) {
        // Running effects are cleared before any page change.
        effect.Clear();
        // uiPage is set before the branch, so unrecognized values, including NULL, land in the
        // final else and are reset to NULL.
        uiPage = _page;
        if (_page == UI_PAGE.INDEX) {
            index.Open();
        } else if (_page == UI_PAGE.STROY_LINE) {
            stroyLine.Open();
        } else if (_page == UI_PAGE.STROY) {
            stroy.Open();
        } else if (_page == UI_PAGE.GALLERY) {
            gallery.Open();
        } else if (_page == UI_PAGE.GALLERY_PHONE) {
            gallery.OpenPhone();
        } else if (_page == UI_PAGE.SHOP || _page == UI_PAGE.SHOP_RMB) {
            shop.Open();
        } else if (_page == UI_PAGE.SHOP_MONEY) {
            shop.OpenMoney();
        } else if (_page == UI_PAGE.SHOP_EQUIP) {
            shop.OpenEquip();
        } else if (_page == UI_PAGE.BAG) {
            bag.Open();
        } else if (_page == UI_PAGE.DAILY) {
            // The daily panel always opens with DailyType.NULL when reached through this router.
            daily.Open(YJDataDailyDef.DailyType.NULL);
        } else if (_page == UI_PAGE.MESSAGE) {
            message.Open();
        } else if (_page == UI_PAGE.MESSAGE_WEIXIN) {
            message.OpenWeiXin();
        } else if (_page == UI_PAGE.MESSAGE_PHONE) {
            message.OpenPhone();
        } else if (_page == UI_PAGE.CHAPTER) {
            chapter.Open();
        } else if (_page == UI_PAGE.COMPANY) {
            company.Open();
        } else if (_page == UI_PAGE.WARDROBE) {
            wardrobe.Open();
        } else if (_page == UI_PAGE.MAIL) {
            mail.Open();
        } else if (_page == UI_PAGE.LUCKDRAW) {
            luckDraw.Open();
        } else if (_page == UI_PAGE.RENAME) {
            rename.Open();
        } else {
            uiPage = UI_PAGE.NULL;
        }
    }
    /// <summary>
    /// Any variant of gallery, shop or message closes the whole panel. Unknown values only clear
    /// effects.
    /// </summary>
    public void CloseUi(UI_PAGE _page) {
        effect.Clear();
        if (_page == UI_PAGE.INDEX) {
            index.Close();
        } else if (_page == UI_PAGE.STROY_LINE) {
            stroyLine.Close();
        } else if (_page == UI_PAGE.STROY) {
            stroy.Close();
        } else if (_page == UI_PAGE.GALLERY || _page == UI_PAGE.GALLERY_PHONE) {
            gallery.Close();
        } else if (_page == UI_PAGE.SHOP || _page == UI_PAGE.SHOP_RMB || _page == UI_PAGE.SHOP_MONEY || _page == UI_PAGE.SHOP_EQUIP) {
            shop.Close();
        } else if (_page == UI_PAGE.BAG) {
            bag.Close();
        } else if (_page == UI_PAGE.DAILY) {
            daily.Close();
        } else if (_page == UI_PAGE.MESSAGE || _page == UI_PAGE.MESSAGE_WEIXIN || _page == UI_PAGE.MESSAGE_PHONE) {
            message.Close();
        } else if (_page == UI_PAGE.CHAPTER) {
            chapter.Close();
        } else if (_page == UI_PAGE.COMPANY) {
            company.Close();
        } else if (_page == UI_PAGE.WARDROBE) {
            wardrobe.Close();
        } else if (_page == UI_PAGE.MAIL) {
            mail.Close();
        } else if (_page == UI_PAGE.LUCKDRAW) {
            luckDraw.Close();
        } else if (_page == UI_PAGE.RENAME) {
            rename.Close();
        }
    }
    /// <summary>
    /// Also closes the overlay panels that CloseUi cannot reach, such as stroySettlement,
    /// loadingRes, popPrize, errorTip and tip.
    /// </summary>
    public void CloseAll() {
        index.Close();
        stroyLine.Close();
        stroy.Close();
        stroySettlement.Close();
        gallery.Close();
        shop.Close();
        bag.Close();
        daily.Close();
        message.Close();
        chapter.Close();
        company.Close();
        wardrobe.Close();
        mail.Close();
        luckDraw.Close();
        loadingRes.Close();
        popPrize.Close();
        errorTip.Close();
        tip.Close();
        // equipNumInfo, effect and guide are reset with Clear instead of being closed.
        equipNumInfo.Clear();
        effect.Clear();
        guide.Clear();
        rename.Close();
    }
    public bool IsPageIndex() {
        if (uiPage == UI_PAGE.INDEX) {
            return true;
        }
        return false;
    }
    public bool IsPageStroyLine() {
        if (uiPage == UI_PAGE.STROY_LINE) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// True for all four shop variants, matching how OpenUi sends each of them to the shop panel.
    /// </summary>
    public bool IsPageShop() {
        if (uiPage == UI_PAGE.SHOP || uiPage == UI_PAGE.SHOP_EQUIP || uiPage == UI_PAGE.SHOP_MONEY || uiPage == UI_PAGE.SHOP_RMB) {
            return true;
        }
        return false;
    }
    public bool IsPageLuckDraw() {
        if (uiPage == UI_PAGE.LUCKDRAW) {
            return true;
        }
        return false;
    }
    public bool IsPageCompany() {
        if (uiPage == UI_PAGE.COMPANY) {
            return true;
        }
        return false;
    }
    public bool IsPageWardrobe() {
        if (uiPage == UI_PAGE.WARDROBE) {
            return true;
        }
        return false;
    }
    public bool IsPageChapter() {
        if (uiPage == UI_PAGE.CHAPTER) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Reads the panel's own active state instead of uiPage, because OpenUi never opens
    /// stroySettlement.
    /// </summary>
    public bool IsOpenStroySettlement() {
        if (stroySettlement.gameObject.activeSelf) {
            return true;
        }
        return false;
    }
}
