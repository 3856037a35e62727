/*
 * One reward amount slot. Open and Close blank its text, and each Set method writes the number and
 * picks the icon sprite by a fixed name key through the scene resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroySettlementValue : MonoBehaviour
{
    public Text valueText;
    public Image icon;

    public void Init()
    {
        Close();
    }

    private void Clear()
    {
        valueText.text = "";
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

    public void SetDiamond(int _diamond)
    {
        valueText.text = _diamond.ToString();
        icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("钻石");
    }

    public void SetMoney(int _money)
    {
        valueText.text = _money.ToString();
        icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("金币");
    }

    public void SetFavor(int _favor)
    {
        valueText.text = _favor.ToString();
        icon.sprite = MyGirl.sceneMgr.yj.resources.GetIcon("好感度");
    }
}
