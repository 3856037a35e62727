/*
 * Shows one stat line: a number next to an icon that is fetched by key from the scene's resources.
 * Each stat has two overloads. The int overload also compares the value with the matching field on
 * the role data and turns the text red when the value is greater than what the role has. The
 * string overload only sets the text and the icon, and leaves the text color as it was. Every
 * setter sizes the icon to its sprite and makes it visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEventPageDescItem : MonoBehaviour
{
    public Text text;
    public Image img;

    /// <summary>
    /// Hex color string passed to StringToColor for values the role can cover; values above the
    /// role's amount use red instead.
    /// </summary>
    private const string TEXT_COLOR = "485488";

    /// <summary>
    /// Resets to a zero placeholder with the icon hidden until a setter supplies a sprite.
    /// </summary>
    public void Init()
    {
        text.text = "0";
        img.gameObject.SetActive(false);
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Empty, as is FadeIn; calling either has no effect.
    /// </summary>
    public void FadeOut(float _time)
    {
    }

    public void FadeIn(float _time)
    {
    }

    /// <summary>
    /// Example: with myMoney at 50, Money(80) shows 80 in red and Money(50) uses the normal color,
    /// since only a strictly greater value turns red.
    /// </summary>
    public void Money(int _money)
    {
        text.text = _money.ToString();
        if (_money > MyGirl.sceneMgr.ykq.data.role.myMoney)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
        // SetNativeSize matches the image to the sprite's pixel size, so icons of different shapes
        // keep their proportions.
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Takes preformatted text, so no comparison is made and the color from any earlier call stays.
    /// </summary>
    public void Money(string _money)
    {
        text.text = _money;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("金币");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares against myHeart on the role data.
    /// </summary>
    public void Heart(int _heart)
    {
        text.text = _heart.ToString();
        if (_heart > MyGirl.sceneMgr.ykq.data.role.myHeart)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    public void Heart(string _heart)
    {
        text.text = _heart;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情男");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares against girlHeart rather than myHeart and uses a different icon key from Heart.
    /// </summary>
    public void GirlHeart(int _heart)
    {
        text.text = _heart.ToString();
        if (_heart > MyGirl.sceneMgr.ykq.data.role.girlHeart)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    public void GirlHeart(string _heart)
    {
        text.text = _heart;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("心情女");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares against girlHot on the role data.
    /// </summary>
    public void GirlHot(int _girlHot)
    {
        text.text = _girlHot.ToString();
        if (_girlHot > MyGirl.sceneMgr.ykq.data.role.girlHot)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    public void GirlHot(string _girlHot)
    {
        text.text = _girlHot;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("活力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares against myPower on the role data.
    /// </summary>
    public void Power(int _power)
    {
        text.text = _power.ToString();
        if (_power > MyGirl.sceneMgr.ykq.data.role.myPower)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("体力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    public void Power(string _power)
    {
        text.text = _power;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("体力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares against myHealth on the role data.
    /// </summary>
    public void Health(int _health)
    {
        text.text = _health.ToString();
        if (_health > MyGirl.sceneMgr.ykq.data.role.myHealth)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    public void Health(string _health)
    {
        text.text = _health;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("精力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares against girlFavor on the role data.
    /// </summary>
    public void Favor(int _favor)
    {
        text.text = _favor.ToString();
        if (_favor > MyGirl.sceneMgr.ykq.data.role.girlFavor)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    public void Favor(string _favor)
    {
        text.text = _favor;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("好感度");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares against girlCharm on the role data.
    /// </summary>
    public void Charm(int _charm)
    {
        text.text = _charm.ToString();
        if (_charm > MyGirl.sceneMgr.ykq.data.role.girlCharm)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    public void Charm(string _charm)
    {
        text.text = _charm;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("魅力");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    /// <summary>
    /// Compares against myTalent on the role data.
    /// </summary>
    public void Talent(int _talent)
    {
        text.text = _talent.ToString();
        if (_talent > MyGirl.sceneMgr.ykq.data.role.myTalent)
        {
            text.color = Color.red;
        }
        else
        {
            text.color = MyGirl.utilString.StringToColor(TEXT_COLOR);
        }
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

    public void Talent(string _talent)
    {
        text.text = _talent;
        img.sprite = MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite("修养");
        img.SetNativeSize();
        img.gameObject.SetActive(true);
    }

}
