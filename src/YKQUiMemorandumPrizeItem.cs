/*
 * One reward slot in the memorandum panel: it shows an item icon with an "x"-prefixed count, and
 * clicking the icon opens a description tip beside it. Before opening a tip, it closes its own tip
 * and asks the memorandum panel to close the tips of the other slots. Init resets and hides the
 * slot, and SetData fills it and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 奖励列表项
/// </summary>
public class YKQUiMemorandumPrizeItem : MonoBehaviour 
{
    //道具数量
    public Text prizeText;

    //道具
    public YKQUiEquipItem equipItem;

    /// <summary>
    /// The tip instance created on click, parented to this slot; ClearEquipTip destroys it at once
    /// and sets this to null.
    /// </summary>
    private YKQUiEquipTip equipTip;

    public void Init()
    {
        prizeText.text = "";
        equipItem.Init();
        equipItem.itemClickFun = EquipItemClick;
        equipItem.SetIsShowCount(false);
        equipItem.gameObject.SetActive(false);

        ClearEquipTip();

        gameObject.SetActive(false);
    }

    public void SetData(int _equipID, int _count)
    {
        // Each call builds a new equip data object holding just the ID and the count, and passes
        // it to the icon.
        prizeText.text = "x" + _count.ToString();
        equipItem.gameObject.SetActive(true);

        YKQDataEquipItem data = new YKQDataEquipItem();
        data.ID = _equipID;
        data.count = _count;

        equipItem.SetData(data);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 清空提示
    /// </summary>
    public void ClearEquipTip()
    {
        if (equipTip != null)
        {
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
    }

    private void EquipItemClick(YKQUiEquipItem _equip)
    {
        ClearEquipTip();
        MyGirl.sceneMgr.ykq.ui.memorandum.ClearPrizeItemEquipTip(this);

        if (MyGirl.sceneMgr.ykq.resources.equipTip != null)
        {
            // Moves from the icon's centre to its top-left corner, using half the width and height
            // scaled by the icon's scale. Then it shifts right by half the tip width and up by
            // half the scaled tip height. For example, an icon at (0,0) sized 100×100 with scale 1
            // and a 200×80 tip goes to (-50,50) and then to (50,90).
            Vector3 pos = _equip.transform.localPosition;
            pos.x -= _equip.GetWidth() * _equip.transform.localScale.x / 2.0f;
            pos.y += _equip.GetHeight() * _equip.transform.localScale.y / 2.0f;

            GameObject tipObj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipTip, transform);
            tipObj.transform.localScale = Vector3.one;

            equipTip = tipObj.GetComponent<YKQUiEquipTip>();
            equipTip.Init();

            ConfigDefYKQ.YKQEquip config = MyGirl.configMgr.ykq.GetEquip(_equip.GetEquipItemData().ID);
            if (config != null)
            {
                //备注
                equipTip.SetDesc(config.des);
            }

            pos.x += equipTip.tipImg.rectTransform.rect.width / 2.0f;
            pos.y += equipTip.tipImg.rectTransform.rect.height * _equip.transform.localScale.y / 2.0f;
          
            tipObj.transform.localPosition = pos;
        }
    }
}
