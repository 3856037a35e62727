/*
 * One row in the character list. It shows a character's name and icon, picks a background for
 * selected, heroine or ordinary rows, and shows a tip marker when that character has any message
 * record with state 0. A row is prepared by Init and then SetWeiXinData or SetPhoneData, whose
 * ItemType decides which records the marker checks. Clicking a row with a nonzero ID passes it to
 * the list's SelectGirl.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 女角色列表项
/// </summary>
public class YJUiMessageGirlListItem : MonoBehaviour
{
    enum ItemType
    {
        NULL,
        WEIXIN,
        PHONE,
    }

    public Sprite topSprite;
    public Sprite normalSprite;
    public Sprite selectSprite;

    public Image bgImg;
    public Button itemBtn;
    public RawImage icon;
    public Text nameText;
    public Image tipImg;

    private int girlID;
    /// <summary>
    /// NULL after Clear; in that state UpdateUi only hides the marker.
    /// </summary>
    private ItemType itemType;

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);

        Clear();
    }

    private void ItemBtnClick()
    {
        if (girlID != 0)
        {
            MyGirl.sceneMgr.yj.ui.message.girlList.SelectGirl(girlID);
        }
    }

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        nameText.text = "";
        tipImg.gameObject.SetActive(false);
        girlID = 0;
        itemType = ItemType.NULL;
    }

    /// <summary>
    /// The marker is hidden first and shown as soon as one record with state 0 is found; an empty
    /// or missing list leaves it hidden.
    /// </summary>
    public void UpdateUi()
    {
        tipImg.gameObject.SetActive(false);

        if (itemType == ItemType.PHONE)
        {
            List<YJDataMessagePhone> tmpPhoneList = MyGirl.sceneMgr.yj.data.message.GetPhoneist(girlID);
            if (tmpPhoneList != null && tmpPhoneList.Count > 0)
            {
                for (int i = 0; i < tmpPhoneList.Count; i++)
                {
                    if (tmpPhoneList[i].state == 0)
                    {
                        tipImg.gameObject.SetActive(true);
                        break;
                    }
                }
            }
        }
        else if (itemType == ItemType.WEIXIN)
        {
            List<YJDataMessageWeiXin> tmpWeiXinList = MyGirl.sceneMgr.yj.data.message.GetWeiXinList(girlID);
            if (tmpWeiXinList != null && tmpWeiXinList.Count > 0)
            {
                for (int i = 0; i < tmpWeiXinList.Count; i++)
                {
                    if (tmpWeiXinList[i].state == 0)
                    {
                        tipImg.gameObject.SetActive(true);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Precedence: the selected ID wins, then the heroine gets topSprite and everyone else
    /// normalSprite. E.g. with the heroine as ID 1 and ID 5 selected, row 1 shows topSprite and row
    /// 5 shows selectSprite.
    /// </summary>
    public void SetSelectSprite(int _girlID)
    {
        if (girlID == _girlID)
        {
            bgImg.sprite = selectSprite;
        }
        else if (girlID == MyGirl.configMgr.yj.GetBase().heroineID)
        {
            bgImg.sprite = topSprite;
        }
        else
        {
            bgImg.sprite = normalSprite;
        }
    }

    public void SetWeiXinData(int _girlID)
    {
        itemType = ItemType.WEIXIN;
        girlID = _girlID;
        SetData();
        UpdateUi();
    }

    public void SetPhoneData(int _girlID)
    {
        itemType = ItemType.PHONE;
        girlID = _girlID;
        SetData();
        UpdateUi();
    }

    private void SetData()
    {
        // The background is set before the config lookup, so a character with no config still gets
        // a background but keeps the empty name and hidden icon left by Clear.
        if (girlID == MyGirl.configMgr.yj.GetBase().heroineID)
        {
            bgImg.sprite = topSprite;
        }
        else
        {
            bgImg.sprite = normalSprite;
        }

        ConfigDefYJ.YJCharacter tmpCharacterConfig = MyGirl.configMgr.yj.GetCharacter(girlID);
        if (tmpCharacterConfig != null)
        {
            nameText.text = tmpCharacterConfig.name;
            icon.gameObject.SetActive(true);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(tmpCharacterConfig.icon);
        }
    }

    public int GetGirlID()
    {
        return girlID;
    }

    public float GetItemWidth()
    {
        return bgImg.rectTransform.rect.width;
    }

    /// <summary>
    /// Height of the background image; the list reads it from the prefab to space rows.
    /// </summary>
    public float GetItemHeight()
    {
        return bgImg.rectTransform.rect.height;
    }
}
