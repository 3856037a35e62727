/*
 * Shows the equipment count, money and diamonds, and opens the shop on the matching page when one
 * of them is tapped, also hiding the live tip. Init zeroes the texts and hides the equipment
 * button, and UpdateUi refreshes them from the role and equipment data.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiWardrobeMyInfo : MonoBehaviour
{
    public Text equipText;                          // 道具数量
    public Button equipBtn;                         // 道具按钮

    public Text moneyText;                          // 金钱
    public Button moneyBtn;                         // 金钱按钮

    public Text diamondText;                        // 钻石
    public Button diamondBtn;                       // 钻石按钮

    /// <summary>
    /// ID of the equipment item whose count is shown in equipText.
    /// </summary>
    private const int BUY_EQUIP_ID = 603001;

    // 初始化
    public void Init()
    {
        equipText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";

        equipBtn.onClick.AddListener(EquipBtnClick);
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);

        // The equipment button is hidden from the start, but UpdateUi still updates its count
        // text.
        equipBtn.gameObject.SetActive(false);
    }

    // 道具按钮点击
    private void EquipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.shop.Show(false, false, true);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    // 金钱按钮点击
    private void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true,false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    // 钻石按钮点击
    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false,false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    // 刷新主角信息
    public void UpdateUi()
    {
        YKQDataEquipItem _equipItem = MyGirl.sceneMgr.ykq.data.equip.GetEquip(BUY_EQUIP_ID);
        if (_equipItem != null)
        {
            equipText.text = _equipItem.count.ToString();
        }
        else
        {
            // A missing equipment entry is shown as a count of 0.
            equipText.text = "0";
        }
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }
}
