/*
 * Shows the player's money and diamond counts in the shop header; Init zeroes both texts and hides
 * the two buttons, and UpdateUi copies the current values from the role data.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShopMyInfo : MonoBehaviour {
    public Text moneyText;
    public Button moneyBtn;
    public Text diamondText;
    public Button diamondBtn;

    public void Init() {
        moneyText.text = "0";
        diamondText.text = "0";
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        moneyBtn.gameObject.SetActive(false);
        diamondBtn.onClick.AddListener(DiamondBtnClick);
        diamondBtn.gameObject.SetActive(false);
    }

    private void MoneyBtnClick() {

    }

    private void DiamondBtnClick() {

    }

    public void UpdateUi() {
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }
}
