/*
 * One reward item slot. Open and Close both blank its texts, and SetData fills the count, name and
 * icon from the equipment config looked up by the item's id.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroySettlementEquip : MonoBehaviour
{
    public Text countText;
    public Text nameText;
    public RawImage icon;

    public void Init()
    {
        Close();
    }

    private void Clear()
    {
        countText.text = "";
        nameText.text = "";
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

    public void SetData(TalsaTo.ItemInfo _data)
    {
        if (_data != null)
        {
            ConfigDefYJ.YJEquip equip = MyGirl.configMgr.yj.GetEquip(_data.itemid);
            // With no matching config, the slot's texts stay empty.
            if (equip != null)
            {
                countText.text = " x " + _data.itemcount.ToString();
                nameText.text = equip.name;
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(equip.icon);
            }
        }
    }
}
