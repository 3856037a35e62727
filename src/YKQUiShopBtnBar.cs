/*
 * Tab bar of the shop. Each button plays the click sound and asks MyGirl.sceneMgr.ykq.ui.shop to
 * select its tab, and only when the shop reports a change does it light that tab's highlight and
 * turn off the other two.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShopBtnBar : MonoBehaviour
{
    public Image barImg;

    public Button rmbBtn;
    public Button diamondBtn;
    public Button equipBtn;

    public Image rmbSelectImg;
    public Image diamondSelectImg;
    public Image equipSelectImg;

    public void Init()
    {
        rmbBtn.onClick.AddListener(RmbBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);
        equipBtn.onClick.AddListener(EquipBtnClick);

        Clear();
    }
    private void RmbBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //以前没选中过，显示提示
        if (MyGirl.sceneMgr.ykq.ui.shop.SelectRmb())
        {
            rmbSelectImg.gameObject.SetActive(true);
            diamondSelectImg.gameObject.SetActive(false);
            equipSelectImg.gameObject.SetActive(false);
        }
    }
    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //以前没选中过，显示提示
        if (MyGirl.sceneMgr.ykq.ui.shop.SelectDiamond())
        {
            rmbSelectImg.gameObject.SetActive(false);
            diamondSelectImg.gameObject.SetActive(true);
            equipSelectImg.gameObject.SetActive(false);
        }
    }
    private void EquipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //以前没选中过，显示提示
        if (MyGirl.sceneMgr.ykq.ui.shop.SelectEquip())
        {
            rmbSelectImg.gameObject.SetActive(false);
            diamondSelectImg.gameObject.SetActive(false);
            equipSelectImg.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Turns off every highlight but leaves the shop's selected tab as it is.
    /// </summary>
    public void Clear()
    {
        rmbSelectImg.gameObject.SetActive(false);
        diamondSelectImg.gameObject.SetActive(false);
        equipSelectImg.gameObject.SetActive(false);
    }
    public void UpdateUi()
    {

    }
    /// <summary>
    /// Picks one tab with priority RMB, then diamond, then equipment, and falls back to RMB when no
    /// flag is set; it goes through the click handlers, so the button sound plays too.
    /// </summary>
    public void Show(bool _rmb, bool _diamond, bool _equip)
    {
        if (_rmb)
        {
            RmbBtnClick();
        }
        else if (_diamond)
        {
            DiamondBtnClick();
        }
        else if (_equip)
        {
            EquipBtnClick();
        }
        else
        {
            RmbBtnClick();
        }
    }
    public float GetBarWidth()
    {
        // Returns the bar image's current rect width in its own local units.
        return barImg.rectTransform.rect.width;
    }
}
