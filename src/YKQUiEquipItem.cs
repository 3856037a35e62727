/*
 * A clickable equipment slot that shows one item's icon, name and optional count, looked up by ID
 * in the equipment config. Init must run before anything else: it caches the Image, wires the
 * button and creates the slot's own data object, which SetData later fills. A click plays the
 * button sound and passes the slot itself to itemClickFun, but only when a handler is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEquipItem : MonoBehaviour
{
    public delegate void EquipItemClick(YKQUiEquipItem _item);
    public EquipItemClick itemClickFun;

    public Button itemBtn;
    public RawImage icon;
    public Text nameText;
    public Text countText;

    Image itemImg;

    YKQDataEquipItem data;

    private bool isShowCount;

    public void Init()
    {
        itemImg = GetComponent<Image>();

        itemBtn.onClick.AddListener(ItemClick);
        icon.gameObject.SetActive(false);
        nameText.text = "";
        countText.text = "";

        data = new YKQDataEquipItem();

        isShowCount = true;
    }

    void ItemClick()
    {
        if (itemClickFun != null)
        {
            MyGirl.sound.PlayBtnSound();

            itemClickFun(this);
        }
    }

    /// <summary>
    /// Copies the ID and count into the slot's own object instead of keeping _data, so later
    /// changes to the caller's object don't show here. A count of 3 shows as "x 3". If the config
    /// has no entry for the ID, the icon and name keep their previous state, which is hidden and
    /// blank right after Init.
    /// </summary>
    public void SetData(YKQDataEquipItem _data)
    {
        data.ID = _data.ID;
        data.count = _data.count;

        if (isShowCount)
        {
            countText.text = "x " + data.count.ToString();
        }
        else
        {
            countText.text = "";
        }

        ConfigDefYKQ.YKQEquip equip = MyGirl.configMgr.ykq.GetEquip(data.ID);
        if (equip != null)
        {
            icon.gameObject.SetActive(true);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(equip.icon);
            nameText.text = equip.name;
        }
    }

    public YKQDataEquipItem GetEquipItemData()
    {
        return data;
    }

    /// <summary>
    /// Reads the size of the cached Image's rect, so Init must have run first.
    /// </summary>
    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return itemImg.rectTransform.rect.height;
    }

    /// <summary>
    /// Takes effect on the next SetData call, so the use pages call it before SetData to hide the
    /// count.
    /// </summary>
    public void SetIsShowCount(bool _isShowCount)
    {
        isShowCount = _isShowCount;
    }
}
