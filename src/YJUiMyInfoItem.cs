/*
 * One slot of the resource bar. SetData picks its resource type, icon and add-button visibility,
 * then UpdateUi reads the amount from role data or from the bag. The add button routes by type to
 * a shop or draw page, or to the buy-power dialog. Type NULL hides the slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMyInfoItem : MonoBehaviour
{
    public Button addBtn;
    public Text valText;
    public Image icon;
    /// <summary>
    /// NULL after Init, so UpdateUi changes nothing and a click does nothing until SetData sets a
    /// type.
    /// </summary>
    private YJUiMyInfo.MyInfoItemType itemType;

    public void Init()
    {
        addBtn.onClick.AddListener(AddBtnClick);
        valText.text = "0";
        itemType = YJUiMyInfo.MyInfoItemType.NULL;
    }

    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (itemType == YJUiMyInfo.MyInfoItemType.DIAMOND)
        {
            // Page-opening types close all open UI first, while POWER opens the buy-power dialog
            // over the current UI; FAVOR and NULL have no click action.
            MyGirl.sceneMgr.yj.ui.CloseAll();
            MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_RMB);
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.MONEY)
        {
            MyGirl.sceneMgr.yj.ui.CloseAll();
            MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_MONEY);
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.POWER)
        {
            MyGirl.sceneMgr.yj.ui.tip.buyPower.Open();
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.EQUIP)
        {
            MyGirl.sceneMgr.yj.ui.CloseAll();
            MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.SHOP_EQUIP);
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.PIECE)
        {
            MyGirl.sceneMgr.yj.ui.CloseAll();
            MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.LUCKDRAW);
        }
    }

    public void Run(float _time)
    {
    }

    public void Clear()
    {
    }

    public void UpdateUi()
    {
        // For NULL the text keeps its last value.
        if (itemType == YJUiMyInfo.MyInfoItemType.DIAMOND)
        {
            valText.text = MyGirl.sceneMgr.yj.data.role.diamond.ToString();
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.MONEY)
        {
            valText.text = MyGirl.sceneMgr.yj.data.role.money.ToString();
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.POWER)
        {
            valText.text = MyGirl.sceneMgr.yj.data.role.power.ToString();
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.EQUIP)
        {
            // EQUIP and PIECE show bag counts for item IDs taken from the base config, not role
            // fields.
            valText.text = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().flowerItemID).ToString();
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.PIECE)
        {
            valText.text = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().pieceID).ToString();
        }
        else if (itemType == YJUiMyInfo.MyInfoItemType.FAVOR)
        {
            valText.text = MyGirl.sceneMgr.yj.data.role.favor.ToString();
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void SetData(YJUiMyInfo.MyInfoItemType _type)
    {
        if (_type == YJUiMyInfo.MyInfoItemType.NULL)
        {
            itemType = _type;
            Hide();
        }
        else if (_type == YJUiMyInfo.MyInfoItemType.DIAMOND)
        {
            itemType = _type;
            // Icons are looked up by name key in the scene resources, and SetNativeSize resizes
            // the image to the sprite.
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("钻石");
            icon.SetNativeSize();
            addBtn.gameObject.SetActive(true);
            Show();
        }
        else if (_type == YJUiMyInfo.MyInfoItemType.MONEY)
        {
            itemType = _type;
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("金币");
            icon.SetNativeSize();
            addBtn.gameObject.SetActive(true);
            Show();
        }
        else if (_type == YJUiMyInfo.MyInfoItemType.POWER)
        {
            itemType = _type;
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("体力");
            icon.SetNativeSize();
            addBtn.gameObject.SetActive(true);
            Show();
        }
        else if (_type == YJUiMyInfo.MyInfoItemType.EQUIP)
        {
            itemType = _type;
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("花花");
            icon.SetNativeSize();
            // EQUIP is the only visible type without an add button.
            addBtn.gameObject.SetActive(false);
            Show();
        }
        else if (_type == YJUiMyInfo.MyInfoItemType.PIECE)
        {
            itemType = _type;
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("万能");
            icon.SetNativeSize();
            addBtn.gameObject.SetActive(true);
            Show();
        }
        else if (_type == YJUiMyInfo.MyInfoItemType.FAVOR)
        {
            itemType = _type;
            icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("好感度");
            icon.SetNativeSize();
            addBtn.gameObject.SetActive(true);
            Show();
        }
        // Refreshes the amount right away so a newly typed slot shows its value before the next
        // bar-wide UpdateUi.
        UpdateUi();
    }
}
