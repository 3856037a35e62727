/*
 * One reward row of the settlement panel: a signed amount and an icon. Each stat method formats
 * the amount through CheckText, loads that stat's icon from the scene resources by key, sizes the
 * image to the sprite and shows the icon. Show and Hide only toggle the whole row.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiSettlementItem : MonoBehaviour
{
    public Text text;
    public Image img;

    public void Init()
    {
        // Init resets the text and hides both the icon and the row, so a row shows nothing until a
        // stat method and Show have both been called.
        text.text = "0";
        img.gameObject.SetActive(false);
        Hide();
    }
    public void Show()
    {
        gameObject.SetActive(true);
    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    public void Money(int _money)
    {
        this.text.text = CheckText(_money);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
        // SetNativeSize sizes the image to the new sprite, so each icon appears at its own size
        // rather than at the previous icon's size.
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    public void Heart(int _heart)
    {
        this.text.text = CheckText(_heart);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    public void GirlHeart(int _heart)
    {
        this.text.text = CheckText(_heart);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    public void Power(int _power)
    {
        this.text.text = CheckText(_power);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("体力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    public void Health(int _health)
    {
        this.text.text = CheckText(_health);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    public void Charm(int _charm)
    {
        this.text.text = CheckText(_charm);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    public void Favor(int _favor)
    {
        this.text.text = CheckText(_favor);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    public void Hot(int _hot)
    {
        this.text.text = CheckText(_hot);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    public void Talent(int _talent)
    {
        this.text.text = CheckText(_talent);
        this.img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
        this.img.SetNativeSize();
        this.img.gameObject.SetActive(true);
    }
    /// <summary>
    /// Positive values get a leading plus, e.g. 5 gives "+5"; negatives keep their own minus, e.g.
    /// -3 gives "-3"; zero gives an empty string.
    /// </summary>
    private string CheckText(int _value)
    {
        string ret = "";
        if (_value > 0)
        {
            ret = "+" + _value.ToString();
        }
        else if (_value < 0)
        {
            ret = _value.ToString();
        }

        return ret;
    }
}
