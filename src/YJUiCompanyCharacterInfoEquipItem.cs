/*
 * Displays one equipment slot in the character detail panel. SetData with a runtime equip record
 * shows its config name, icon and level and enables the button. SetData with null shows the "not
 * obtained" text and disables the button. Clicks are forwarded to the detail panel's EquipClick,
 * which reads the ID, level and exp back through the getters.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterInfoEquipItem : MonoBehaviour
{
    public Button itemBtn;
    public RawImage icon;
    public Text nameText;
    public Text noText;
    public Text levelText;

    private int ID;
    private int level;
    private int exp;

    public void Init()
    {
        this.itemBtn.onClick.AddListener(ItemBtnClick);

        this.icon.gameObject.SetActive(false);
        this.nameText.gameObject.SetActive(false);

        // Init hides every part. The "not obtained" text appears only once SetData receives null.
        this.noText.text = "未獲取";
        this.noText.gameObject.SetActive(false);

        this.levelText.gameObject.SetActive(false);
    }

    void ItemBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.company.characterInfo.EquipClick(this);
    }

    public void Clear()
    {
        // Clear disables the button and zeroes the stored values. The visible widgets keep their
        // state until the next SetData.
        itemBtn.enabled = false;
        this.ID = 0;
        this.level = 0;
        this.exp = 0;
    }

    public void UpdateUi()
    {
    }

    public void SetData(YJDataCharacterItemEquip _data)
    {
        if (_data != null)
        {
            this.ID = _data.ID;
            this.level = _data.level;
            this.exp = _data.exp;

            this.itemBtn.enabled = true;
            noText.gameObject.SetActive(false);

            this.nameText.gameObject.SetActive(true);
            ConfigDefYJ.YJGirlEquip girlEquip = MyGirl.configMgr.yj.GetGirlEquip(_data.ID);
            // With no config entry, the name text is shown with its previous content and the icon
            // keeps its previous state.
            if (girlEquip != null)
            {
                this.nameText.text = girlEquip.name;
                icon.gameObject.SetActive(true);
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(girlEquip.icon);
                icon.SetNativeSize();
            }

            this.levelText.gameObject.SetActive(true);
            // Level is shown from the record as given, even though only levels above 0 are passed
            // in by the panel.
            this.levelText.text = "Lv:" + _data.level.ToString();
        }
        else
        {
            this.itemBtn.enabled = false;
            this.noText.gameObject.SetActive(true);
            this.icon.gameObject.SetActive(false);
            this.nameText.gameObject.SetActive(false);
            this.levelText.gameObject.SetActive(false);
        }
    }

    public int GetID()
    {
        return this.ID;
    }

    public int GetLevel()
    {
        return this.level;
    }

    public int GetExp()
    {
        return this.exp;
    }
}
