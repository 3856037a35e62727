/*
 * Three list-entry components for an invitation screen: a clothing tile, a vote label and a
 * ranking row. Each follows the same lifecycle: Init wires buttons and hides the object, SetData
 * stores config values, Open and Close reset visuals through Clear and toggle the GameObject, and
 * UpdateUi re-reads the shared invitation data. Clicking a clothing tile passes the selection to
 * the invitation page, or, while the tile is locked, shows a diamond-price confirmation whose OK
 * sends an unlock command. A label click sends a vote command only while votes remain, and each
 * rank row shows or hides itself depending on whether an entry exists for its position.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiInvitationChotheItem : MonoBehaviour
{
    public Sprite selectBgSprite;
    public Sprite unselectBgSprite;
    public RawImage icon;
    public Button itemBtn;
    public Button unlockBtn;
    public Image selectBg;
    public Image selectIcon;
    /// <summary>
    /// Sent with ID in the unlock command; only SetData assigns it.
    /// </summary>
    private int characterID;
    private int ID;
    private string iconName;
    private int unlockPrice;
    /// <summary>
    /// Cached ownership flag that only UpdateUi refreshes, so before the first UpdateUi the item
    /// counts as locked.
    /// </summary>
    private bool isUnlock;

    public void Init()
    {
        icon.texture = null;
        // Init is meant to run once per item, because each call adds another listener rather than
        // replacing the old one.
        itemBtn.onClick.AddListener(ItemBtnClick);
        unlockBtn.onClick.AddListener(UnlockBtnClick);
        selectBg.sprite = unselectBgSprite;
        ID = 0;
        iconName = "";
        unlockPrice = 0;
        isUnlock = false;
        Close();
    }

    private void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // A locked item ignores selection; it can only be unlocked through unlockBtn.
        if (isUnlock)
        {
            MyGirl.sceneMgr.yj.ui.index.invitation.SelectChothe(this);
        }
    }

    private void UnlockBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (!isUnlock)
        {
            UnlockTip();
        }
    }

    private void UnlockTip()
    {
        var content = "是否花费" + unlockPrice + "钻石解锁服裝？";
        // The handler is assigned just before opening, so the shared tip's OK button calls back
        // into the item that opened it most recently.
        MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = UnlockTipOkBtnClick;
        MyGirl.sceneMgr.yj.ui.tip.Open2(content);
    }

    private void UnlockTipOkBtnClick()
    {
        // This only sends the command. isUnlock is not changed here; it changes the next time
        // UpdateUi reads the invitation data.
        MyGirl.commandMgr.yj.InvitationUnlockChother(characterID, ID);
    }

    /// <summary>
    /// Only the selection visuals are reset; the loaded texture and the stored data fields are
    /// kept.
    /// </summary>
    public void Clear()
    {
        selectIcon.gameObject.SetActive(false);
        selectBg.sprite = unselectBgSprite;
    }

    public void UpdateUi()
    {
        isUnlock = MyGirl.sceneMgr.yj.data.invitation.IsHaveChothe(ID);

        // The texture loads lazily, and only while none is assigned. Init is the only place that
        // sets it back to null.
        if (icon.texture == null && !string.IsNullOrEmpty(iconName))
        {
            // The bundle is looked up by the same name as the asset inside it.
            var assetBundle = MyGirl.resourcesMgr.load.GetResources(iconName);
            if (assetBundle != null)
            {
                icon.texture = assetBundle.LoadAsset<Texture>(iconName);
            }
        }

        // The unlock button is visible exactly when the clothe is not owned.
        if (isUnlock)
        {
            unlockBtn.gameObject.SetActive(false);
        }
        else
        {
            unlockBtn.gameObject.SetActive(true);
        }
    }

    public void SetData(int _characterID, ConfigDefYJ.YJInvitationClothe _data)
    {
        characterID = _characterID;
        ID = _data.id;
        iconName = _data.icon;
        unlockPrice = _data.price;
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
    /// Called on every tile with the selected ID so that only the matching tile is highlighted. For
    /// example, CheckSelect(3) highlights the tile whose ID is 3 and resets all the others.
    /// </summary>
    public void CheckSelect(int _ID)
    {
        if (_ID == ID)
        {
            selectIcon.gameObject.SetActive(true);
            selectBg.sprite = selectBgSprite;
        }
        else
        {
            selectIcon.gameObject.SetActive(false);
            selectBg.sprite = unselectBgSprite;
        }
    }

    public int GetID()
    {
        return ID;
    }
}


/// <summary>
/// A vote label whose count text shows the votes this label has received.
/// </summary>
public class YJUiInvitationLabelItem : MonoBehaviour
{
    public Text countText;
    public Text labelText;
    public Button labelBtn;
    private int characterID;
    private int ID;

    public void Init()
    {
        labelBtn.onClick.AddListener(LabelBtnClick);
        labelText.text = "";
        countText.text = "";
        Close();
    }

    private void LabelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // Votes go through only while the shared count of remaining label clicks is above zero;
        // otherwise a one-button tip explains how to earn more.
        if (MyGirl.sceneMgr.yj.data.invitation.GetCanClickLabelCount() > 0)
        {
            MyGirl.commandMgr.yj.InvitationLabel(characterID, ID);
        }
        else
        {
            var content = "與本期主咖連線可获得投票次数噢";
            MyGirl.sceneMgr.yj.ui.tip.Open1(content);
        }
    }

    /// <summary>
    /// Clear is empty, so Open and Close only toggle visibility and the label text from SetData
    /// stays.
    /// </summary>
    public void Clear()
    {

    }

    public void UpdateUi()
    {
        var count = MyGirl.sceneMgr.yj.data.invitation.GetLabelCount(ID);
        // A count of zero or less leaves the text empty instead of showing "+0"; a count of 5
        // shows "+5".
        if (count > 0)
        {
            countText.text = "+" + count;
        }
        else
        {
            countText.text = "";
        }
    }

    public void SetData(int _characterID, ConfigDefYJ.YJInvitationLabel _data)
    {
        characterID = _characterID;
        ID = _data.id;
        labelText.text = _data.label;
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
}


public class YJUiInvitationRankItem : MonoBehaviour
{
    public Text nameText;
    public Text valueText;
    private int rank;

    /// <summary>
    /// rank is the position queried from the invitation data, and it is fixed at Init.
    /// </summary>
    public void Init(int _rank)
    {
        rank = _rank;
        Close();
    }

    public void Clear()
    {
        nameText.text = "";
        valueText.text = "";
    }

    public void UpdateUi()
    {
        var data = MyGirl.sceneMgr.yj.data.invitation.GetRank(rank);

        // GetRank gives null when there is no entry for this position, and the row then hides
        // itself, so UpdateUi alone decides visibility.
        if (data != null)
        {
            Open();
            nameText.text = data.name;
            valueText.text = data.value.ToString();
        }
        else
        {
            Close();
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
}
