/*
 * A luck-draw screen for girls and equipment. Buttons send one-draw or ten-draw commands, using
 * prices read once from the base config at Init. The results come back through
 * LuckdrawGirlComplete or LuckdrawEquipComplete, which open the matching result page and fill it.
 * Result pages and their tiles share an Open/Close/Clear pattern in which Open empties the
 * contents before showing, so SetData has to come after Open. An equipment tile resolves a
 * reward's item id through the equip config to a girl-equip icon, or shows a gold amount instead,
 * and the ten-draw pages offer a button that sends another ten-draw command.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TalsaTo;

public class YJUiLuckDraw : MonoBehaviour
{
    /// <summary>
    /// Equipment reward tiles read moneyIconSprite through the scene UI's luckDraw field.
    /// </summary>
    public Sprite pieceIconSprite, moneyIconSprite;
    public Sprite frameS, frameA, frameB, frameC;
    public Sprite pieceIconS, pieceIconA, pieceIconB, pieceIconC;
    public Button backBtn, helpBtn;
    public Button girlTenBtn,girlOneBtn,equipTenBtn,equipOneBtn;
    public Text girlOnePriceText, girlTenPriceText, equipOnePriceText, equipTenPriceText;

    public YJUiMyInfo myInfo;
    public YJUiLuckDrawGirlTenPage girlTenPage;
    public YJUiLuckDrawGirlOnePage girlOnePage;
    public YJUiLuckDrawEquipTenPage equipTenPage;
    public YJUiLuckDrawEquipOnePage equipOnePage;
    public YJUiRulePage rulePage;

    public void Init()
    {
        backBtn.onClick.AddListener(BackBtnClick);
        helpBtn.onClick.AddListener(HelpBtnClick);
        girlTenBtn.onClick.AddListener(GirlTenBtnClick);
        girlOneBtn.onClick.AddListener(GirlOneBtnClick);
        equipTenBtn.onClick.AddListener(EquipTenBtnClick);
        equipOneBtn.onClick.AddListener(EquipOneBtnClick);
        // Prices are read only here, so config changes after Init do not show.
        girlOnePriceText.text = "x" + MyGirl.configMgr.yj.GetBase().luckdrawGirlOne;
        girlTenPriceText.text = "x" + MyGirl.configMgr.yj.GetBase().luckdrawGirlTen;
        equipOnePriceText.text = "x" + MyGirl.configMgr.yj.GetBase().luckdrawEquipOne;
        equipTenPriceText.text = "x" + MyGirl.configMgr.yj.GetBase().luckdrawEquipTen;
        myInfo.Init();
        // The currency bar shows money and diamonds and leaves the third slot empty.
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.MONEY, YJUiMyInfo.MyInfoItemType.DIAMOND, YJUiMyInfo.MyInfoItemType.NULL);
        girlTenPage.Init();
        girlOnePage.Init();
        equipTenPage.Init();
        equipOnePage.Init();
        rulePage.Init();
        Close();
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The index screen opens before this screen closes.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.LUCKDRAW);
    }

    private void HelpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        rulePage.Open(MyGirl.configMgr.yj.GetTipInfo().luckdrawrule);
    }

    private void GirlTenBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // This only sends the request; the draw result arrives later through LuckdrawGirlComplete.
        MyGirl.commandMgr.yj.LuckdrawGirl(10);
    }

    private void GirlOneBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.LuckdrawGirl(1);
    }

    private void EquipTenBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.LuckdrawEquip(10);
    }

    private void EquipOneBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.LuckdrawEquip(1);
    }


    public void Run(float _time)
    {
    }

    /// <summary>
    /// Every sub-page closes, so opening or closing the screen dismisses any open result or rule
    /// page.
    /// </summary>
    public void Clear()
    {
        girlTenPage.Close();
        girlOnePage.Close();
        equipTenPage.Close();
        equipOnePage.Close();
        rulePage.Close();
    }

    public void UpdateUi()
    {
        UpdateRoleInfo();
    }

    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void LuckdrawGirlComplete(int _count, RewardItem[] _data)
    {
        // A null or empty result shows nothing. Only counts of 1 and 10 map to a page, and any
        // other count is ignored.
        if (_data != null && _data.Length > 0)
        {
            if (_count == 1)
            {
                // Open comes before SetData because Open closes every tile, which would erase data
                // set earlier.
                girlOnePage.Open();
                girlOnePage.SetData(_data);
            }
            else if (_count == 10)
            {
                girlTenPage.Open();
                girlTenPage.SetData(_data);
            }
        }
    }

    public void LuckdrawEquipComplete(int _count, RewardItem[] _data)
    {
        if (_data != null && _data.Length > 0)
        {
            if (_count == 1)
            {
                equipOnePage.Open();
                equipOnePage.SetData(_data);
            }
            else if (_count == 10)
            {
                equipTenPage.Open();
                equipTenPage.SetData(_data);
            }
        }
    }

    public void LuckdrawFail(int _result)
    {
        // The failure code is passed unchanged to the error tip.
        MyGirl.sceneMgr.yj.ui.errorTip.LuckDrawFail(_result);
    }
}


public class YJUiLuckDrawEquipOnePage : MonoBehaviour
{
    public Button bgBtn;
    /// <summary>
    /// The one-draw page reuses the ten-draw tile type.
    /// </summary>
    public YJUiLuckDrawEquipTenPageItem equipItem;

    public void Init()
    {
        bgBtn.onClick.AddListener(BgBtnClick);
        equipItem.Init();
        Close();
    }

    private void BgBtnClick()
    {
        // Tapping the background closes the page without the button sound the ten-draw page plays.
        Close();
    }

    public void Clear()
    {
        equipItem.Close();
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void SetData(RewardItem[] _data)
    {
        // Only the first reward is shown; any others are ignored.
        if (_data != null && _data.Length > 0 && _data[0] != null)
        {
            equipItem.Open();
            equipItem.SetData(_data[0]);
        }
    }
}


public class YJUiLuckDrawEquipTenPage : MonoBehaviour
{
    public Button closeBtn, tenBtn, okBtn;
    public List<YJUiLuckDrawEquipTenPageItem> itemList;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        tenBtn.onClick.AddListener(TenBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Init();
            }
        }

        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    private void TenBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Draws again while the page is open. The new result reopens this page through the screen,
        // which closes the old tiles first.
        MyGirl.commandMgr.yj.LuckdrawEquip(10);
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    public void Clear()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Close();
            }
        }
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void SetData(RewardItem[] _data)
    {
        if (_data != null && _data.Length > 0 && itemList != null && itemList.Count > 0)
        {
            var k = 0;

            // Rewards fill tiles in order, and rewards beyond the tile count are dropped, so 10
            // rewards with 8 tiles show only the first 8. Unused tiles stay closed from Open.
            for (int i = 0; i < _data.Length; i++)
            {
                if (k < itemList.Count)
                {
                    itemList[k].Open();
                    itemList[k].SetData(_data[i]);
                    k++;
                }
            }
        }
    }
}


public class YJUiLuckDrawEquipTenPageItem : MonoBehaviour
{
    public RawImage icon;
    public Image frameImg;
    public Text nameText;
    public Image otherIcon;
    public Text otherText;
    /// <summary>
    /// girlEquipID is non-zero only when the equip config entry has type 6.
    /// </summary>
    private int equipID;
    private int money;
    private int girlEquipID;

    public void Init()
    {
        Close();
    }

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        frameImg.gameObject.SetActive(false);
        nameText.text = "";
        otherText.text = "";
        otherText.gameObject.SetActive(false);
        otherIcon.gameObject.SetActive(false);
        equipID = 0;
        money = 0;
        girlEquipID = 0;
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds the display from one reward; callers filter out a null array before calling.
    /// </summary>
    public void SetData(RewardItem _data)
    {
        equipID = _data.itemid;
        money = _data.gold;
        girlEquipID = 0;

        var data = MyGirl.configMgr.yj.GetEquip(equipID);
        if (data != null)
        {
            // Only type 6 entries carry a girl-equip id, which they hold in typevalue.
            if (data.type == 6)
            {
                girlEquipID = data.typevalue;
            }

            nameText.text = data.name;
        }

        // Without a girl-equip id the icon stays hidden, and the frame keeps the hidden state
        // Clear gave it.
        if (girlEquipID != 0)
        {
            icon.gameObject.SetActive(true);
            frameImg.gameObject.SetActive(true);

            var nextData = MyGirl.configMgr.yj.GetGirlEquip(girlEquipID);
            if (nextData != null)
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(nextData.icon);
                icon.SetNativeSize();
            }
        }
        else
        {
            icon.gameObject.SetActive(false);
        }

        // A positive gold amount takes priority: the icon and frame are hidden, the money sprite
        // and amount are shown, and the name is replaced. For example, a gold value of 500 shows
        // "x500".
        if (money > 0)
        {
            otherText.text = "x" + money;
            otherText.gameObject.SetActive(true);
            otherIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.moneyIconSprite;
            otherIcon.SetNativeSize();
            otherIcon.gameObject.SetActive(true);
            icon.gameObject.SetActive(false);
            frameImg.gameObject.SetActive(false);
            nameText.text = "金币";
        }
        else
        {
            otherText.gameObject.SetActive(false);
            otherIcon.gameObject.SetActive(false);
        }
    }
}


public class YJUiLuckDrawGirlOnePage : MonoBehaviour
{
    public Button bgBtn;
    public YJUiLuckDrawGirlTenPageItem girlItem;

    public void Init()
    {
        bgBtn.onClick.AddListener(BgBtnClick);
        girlItem.Init();
        Close();
    }

    private void BgBtnClick()
    {
        Close();
    }

    public void Clear()
    {
        girlItem.Close();
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void SetData(RewardItem[] _data)
    {
        // Only the first reward is shown, and a missing girlItem is also tolerated.
        if (_data != null && _data.Length > 0 && _data[0] != null && girlItem != null)
        {
            girlItem.Open();
            girlItem.SetData(_data[0]);
        }
    }
}


public class YJUiLuckDrawGirlTenPage : MonoBehaviour
{
    public Button closeBtn, tenBtn, okBtn;
    public List<YJUiLuckDrawGirlTenPageItem> itemList;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        tenBtn.onClick.AddListener(TenBtnClick);
        okBtn.onClick.AddListener(OkBtnClick);

        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Init();
            }
        }

        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    private void TenBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.commandMgr.yj.LuckdrawGirl(10);
    }

    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    public void Clear()
    {
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Close();
            }
        }
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void SetData(RewardItem[] _data)
    {
        if (_data != null && _data.Length > 0 && itemList != null && itemList.Count > 0)
        {
            var k = 0;

            // Same filling rule as the equipment ten-draw page: tiles fill in order, and rewards
            // beyond the tile count are dropped.
            for (int i = 0; i < _data.Length; i++)
            {
                if (k < itemList.Count)
                {
                    itemList[k].Open();
                    itemList[k].SetData(_data[i]);
                    k++;
                }
            }
        }
    }
}
