/*
 * Builds the bottom button bar of the index page. Init wires each button's click handler, hides
 * every button except loveBtn, sets the labels, then picks an ordered list of buttons using
 * MyGirl.dataMgr.net.isapp and the stroy checks. InitBtn then shows only those buttons and lays
 * them out in a row. UpdateUi turns the message and mail badges on or off from scene data, so it
 * must be called again for the badges to follow that data. Each click handler plays the button
 * sound, opens one UI page and then closes the INDEX page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class YJUiIndexBottomMenu : MonoBehaviour
{
    /// <summary>
    /// loveBtn is the only button that Init never hides or repositions, so it keeps its scene
    /// placement and is always visible.
    /// </summary>
    public Button loveBtn;
    public Button galleryBtn;
    public Text galleryBtnText;
    public Button shopBtn;
    public Text shopBtnText;
    public Button bagBtn;
    public Text bagBtnText;
    public Button messageBtn;
    public Text messageBtnText;
    public Image messageBtnTip;
    public Button barrierBtn;
    public Text barrierBtnText;
    public Button mailBtn;
    public Text mailBtnText;
    public Image mailBtnTip;
    public Button luckDrawBtn;
    public Text luckDrawBtnText;
    public Button companyBtn;
    public Text companyBtnText;
    public Button dailyBtn;
    public Text dailyBtnText;
    public Button wardrobeBtn;
    public Text wardrobeBtnText;

    /// <summary>
    /// Local position of the first button in the row. Every button InitBtn places shares this y and
    /// z.
    /// </summary>
    private Vector3 BTN_START_POS = new Vector3(-362, -300, 0);
    /// <summary>
    /// Gap added after each button's half-width when stepping to the next x position.
    /// </summary>
    private const float BTN_SPACE_X = 50;

    public void Init()
    {
        // Each button below is hidden right after its listener is added. Only InitBtn shows
        // buttons again, so a button missing from the chosen list stays hidden.
        loveBtn.onClick.AddListener(LoveBtnClick);
        galleryBtn.onClick.AddListener(GalleryBtnClick);
        galleryBtn.gameObject.SetActive(false);
        // The gallery and company labels each have two texts, chosen by isapp; the other labels
        // are fixed.
        if (MyGirl.dataMgr.net.isapp)
        {
            galleryBtnText.text = "回忆";
        }
        else
        {
            galleryBtnText.text = "画廊";
        }
        shopBtn.onClick.AddListener(ShopBtnClick);
        shopBtn.gameObject.SetActive(false);
        shopBtnText.text = "商城";
        bagBtn.onClick.AddListener(BagBtnClick);
        bagBtn.gameObject.SetActive(false);
        bagBtnText.text = "背包";
        messageBtn.onClick.AddListener(MessageBtnClick);
        messageBtn.gameObject.SetActive(false);
        messageBtnText.text = "通讯";
        // Both badges start hidden and only UpdateUi can show them.
        messageBtnTip.gameObject.SetActive(false);
        barrierBtn.onClick.AddListener(BarrierBtnClick);
        barrierBtn.gameObject.SetActive(false);
        barrierBtnText.text = "关卡";
        mailBtn.onClick.AddListener(MailBtnClick);
        mailBtn.gameObject.SetActive(false);
        mailBtnText.text = "邮件";
        mailBtnTip.gameObject.SetActive(false);
        luckDrawBtn.onClick.AddListener(LuckDrawBtnClick);
        luckDrawBtn.gameObject.SetActive(false);
        luckDrawBtnText.text = "招聘";
        companyBtn.onClick.AddListener(CompanyBtnClick);
        companyBtn.gameObject.SetActive(false);
        if (MyGirl.dataMgr.net.isapp)
        {
            companyBtnText.text = "社交";
        }
        else
        {
            companyBtnText.text = "公司";
        }
        dailyBtn.onClick.AddListener(DailyBtnClick);
        dailyBtn.gameObject.SetActive(false);
        dailyBtnText.text = "日常";
        wardrobeBtn.onClick.AddListener(WardrobeBtnClick);
        wardrobeBtn.gameObject.SetActive(false);
        wardrobeBtnText.text = "衣橱";

        // List order is the left-to-right order on screen. If isapp is false and neither IsYJ nor
        // IsYKQ holds, no list is built and only loveBtn remains visible.
        if (MyGirl.dataMgr.net.isapp)
        {
            List<GameObject> btnList = new List<GameObject>() {
                messageBtn.gameObject,
                galleryBtn.gameObject,
                bagBtn.gameObject,
                mailBtn.gameObject,
            };
            InitBtn(btnList);
        }
        else
        {
            if (MyGirl.dataMgr.stroy.IsYJ())
            {
                List<GameObject> btnList = new List<GameObject>() {
                    companyBtn.gameObject,
                    barrierBtn.gameObject,
                    luckDrawBtn.gameObject,
                    messageBtn.gameObject,
                    galleryBtn.gameObject,
                    bagBtn.gameObject,
                    shopBtn.gameObject,
                    mailBtn.gameObject,
                };
                InitBtn(btnList);
            }
            else if (MyGirl.dataMgr.stroy.IsYKQ())
            {
                List<GameObject> btnList = new List<GameObject>() {
                    dailyBtn.gameObject,
                    messageBtn.gameObject,
                    galleryBtn.gameObject,
                    bagBtn.gameObject,
                    shopBtn.gameObject,
                    wardrobeBtn.gameObject,
                    mailBtn.gameObject,
                };
                InitBtn(btnList);
            }
        }
    }

    /// <summary>
    /// Does nothing for a null or empty list. Otherwise each listed button is activated and placed,
    /// and x advances after each one.
    /// </summary>
    private void InitBtn(List<GameObject> _btnList)
    {
        if (_btnList != null && _btnList.Count > 0)
        {
            float offsetX = BTN_START_POS.x;
            for (int i = 0; i< _btnList.Count; i++)
            {
                _btnList[i].SetActive(true);
                _btnList[i].transform.localPosition = new Vector3(offsetX, BTN_START_POS.y, BTN_START_POS.z);
                // The step is half the button's own Image rect width plus BTN_SPACE_X. With
                // 100-wide buttons, the first sits at x = -362 and the second at -362 + 50 + 50 =
                // -262. Every listed button needs an Image component for this lookup.
                offsetX += _btnList[i].GetComponent<Image>().rectTransform.rect.width / 2 + BTN_SPACE_X;
            }
        }
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {

    }

    /// <summary>
    /// Each badge is hidden first and shown only if its condition holds, so one call both raises
    /// and clears badges.
    /// </summary>
    public void UpdateUi()
    {
        messageBtnTip.gameObject.SetActive(false);
        // The message badge shows if either the phone or the WeiXin message check reports running.
        if (MyGirl.sceneMgr.yj.data.message.IsRuningPhone() || MyGirl.sceneMgr.yj.data.message.IsRuningWeiXin())
        {
            messageBtnTip.gameObject.SetActive(true);
        }
        mailBtnTip.gameObject.SetActive(false);
        if (MyGirl.sceneMgr.yj.data.mail.IsHaveNewMail())
        {
            mailBtnTip.gameObject.SetActive(true);
        }
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// The target page opens before INDEX closes; every click handler below follows this same
    /// order.
    /// </summary>
    private void LoveBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    private void GalleryBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.GALLERY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    private void ShopBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    private void BagBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.BAG);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    /// <summary>
    /// Unlike most handlers, this one and BarrierBtnClick also stop background music before
    /// switching pages.
    /// </summary>
    private void MessageBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sound.StopBgMusic();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.MESSAGE);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    private void BarrierBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sound.StopBgMusic();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.CHAPTER);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    private void MailBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.MAIL);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    private void LuckDrawBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.LUCKDRAW);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    private void CompanyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.COMPANY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);

    }

    private void DailyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.DAILY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }

    private void WardrobeBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.WARDROBE);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.INDEX);
    }
}
