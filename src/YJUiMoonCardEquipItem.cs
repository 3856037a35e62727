/*
 * One reward slot on the moon card panel: SetData looks up the equip config and shows its icon and
 * a name-and-count label. A click forwards this slot with its ID and description to the panel's
 * equip tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMoonCardEquipItem : MonoBehaviour
{
    public YJUiEquipItem equipItem;
    public Text equipText;
    public Button itemBtn;
    private int equipID;
    private string equipTip;

    public void Init()
    {
        equipItem.Init();
        equipText.text = "";
        itemBtn.onClick.AddListener(ItemBtnClick);
        equipID = 0;
        equipTip = "";
        // Stays hidden until SetData finds a config.
        gameObject.SetActive(false);
    }

    private void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.moonCard.OpenEquipTip(this, equipID, equipTip);
    }
    
    public void SetData(int _equipID, int _count)
    {
        ConfigDefYJ.YJEquip equipConfig = MyGirl.configMgr.yj.GetEquip(_equipID);
        if (equipConfig != null)
        {
            equipID = equipConfig.id;
            equipTip = equipConfig.des;
            equipItem.SetData(equipConfig);
            // The label is the name, " x" and the count, so a count of 3 ends in " x3".
            equipText.text = equipConfig.name + " x" + _count.ToString();
            gameObject.SetActive(true);
        }
        else
        {
            // Unknown IDs hide the slot but keep the previous ID and description.
            gameObject.SetActive(false);
        }
    }
}
