/*
 * One cell of the sign-in panel. SetData fills it from a sign config entry and its equip config,
 * computes the absolute day the entry stands for, and marks it claimed once the player's signed
 * day count reaches that day. Open, Close and missing config all go through Clear, which hides the
 * prize icon and equip view and blanks both texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiSignItem : MonoBehaviour
{
    public Sprite normalSprite;
    public Sprite prizeSprite;

    public Button itemBtn;

    public Image itemImg;
    public Image prizeIcon;

    public YJUiEquipItem equipItem;

    public Text dayText;
    public Text nameText;

    private int day;

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);

        equipItem.Init();

        Clear();
        Close();
    }

    void ItemBtnClick()
    {
        // Type 0 is treated as not yet signed, matching the week-advance check in the panel's
        // Open; any other type ignores the click.
        if (MyGirl.sceneMgr.yj.data.sign.GetType() == 0)
        {
            MyGirl.commandMgr.yj.Sign();
        }
    }

    public void Clear()
    {
        prizeIcon.gameObject.SetActive(false);

        equipItem.gameObject.SetActive(false);

        dayText.text = "";

        nameText.text = "";

        day = 0;
    }

    public void UpdateUi()
    {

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

    public void SetData(ConfigDefYJ.YJSign _config)
    {
        if (_config != null)
        {
            ConfigDefYJ.YJEquip equiponfig = MyGirl.configMgr.yj.GetEquip(_config.item);
            if (equiponfig != null)
            {
                //获取已签到的天数及类型
                int _day = MyGirl.sceneMgr.yj.data.sign.GetDay();

                // Absolute day from a zero-based week and day: week 1, day 2 gives 1*7+3 = 10.
                day = _config.week * 7 + (_config.day + 1);

                equipItem.SetData(equiponfig);
                equipItem.gameObject.SetActive(true);
                nameText.text = equiponfig.name;

                nameText.text += " x";
                nameText.text += _config.num.ToString();

                dayText.text = "第" + (_config.day + 1).ToString() + "天";

                // With _day 10, every cell whose day is 1 to 10 shows prizeSprite and the prize
                // icon. With _day 0, every cell shows as normal.
                if (_day > 0 && (day <= _day))
                {
                    itemImg.sprite = prizeSprite;
                    prizeIcon.gameObject.SetActive(true);
                }
                else
                {
                    itemImg.sprite = normalSprite;
                    prizeIcon.gameObject.SetActive(false);
                }
            }
            else
            {
                Clear();
            }
        }
        else
        {
            Clear();
        }
    }
}
