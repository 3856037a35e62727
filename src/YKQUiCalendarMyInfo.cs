/*
 * Runs the calendar's player resource bar: it shows power, money and diamonds, and opens the shop
 * or the power purchase flow. It owns a YKQUiBuyPowerTip created in Init, so Init must run before
 * the power button is used. It also toggles a small tip that shows the power refresh interval, and
 * offers a shop shortcut when a power purchase fails for lack of funds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiCalendarMyInfo : MonoBehaviour
{
    public Text powerText;
    public Button powerBtn;
    public Button powerTipBtn;
    public GameObject powerTip;
    public Text powerTipText;
    public Text moneyText;
    public Button moneyBtn;
    public Text diamondText;
    public Button diamondBtn;
    public Button backBtn;

    /// <summary>
    /// A plain object rather than a component, so it exists only after Init creates it.
    /// </summary>
    public YKQUiBuyPowerTip buyPowerTip;

    public void Init()
    {
        powerText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";
        powerBtn.onClick.AddListener(PowerBtnClick);
        powerTipBtn.onClick.AddListener(PowerTipBtnClick);
        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);
        powerTip.SetActive(false);
        powerTipText.text = "";

        buyPowerTip = new YKQUiBuyPowerTip();
        buyPowerTip.Init();
    }

    public void UpdateUi()
    {
        powerText.text = MyGirl.sceneMgr.ykq.data.role.myPower.ToString();
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }

    private void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        buyPowerTip.Open();
    }

    private void PowerTipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        OpenRefreshTimeTip();
    }

    private void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(false, true, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();

        MyGirl.sceneMgr.ykq.ui.calendar.Close();
    }

    public void OpenBuyPowerFailTip(int _result)
    {
        // Only result codes -3 and -6 get this prompt; any other failure code shows nothing from
        // here.
        if (_result == -3 || _result == -6)
        {
            string _con = MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(_result, false);
            _con += "，" + MyGirl.language.General(33);
            MyGirl.sceneMgr.tip.OpenTip1(_con, true);
            // Confirming the prompt opens the shop with the same arguments as the diamond button.
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyPowerFailTipOkBtnClick;
        }
    }

    private void BuyPowerFailTipOkBtnClick()
    {
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    private void OpenRefreshTimeTip()
    {
        if (!powerTip.activeSelf)
        {
            // The refresh value is divided by 60 with integer truncation, so 90 shows as 1 and
            // values under 60 show as 0.
            int _max = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID()).refreshPower;
            int _time = _max / 60;
            // A refresh value of zero or less leaves the tip closed.
            if (_max > 0)
            {
                powerTip.SetActive(true);
                List<string> _temp = new List<string>();
                _temp.Add(_time.ToString());
                powerTipText.text = MyGirl.language.General(1, _temp);
            }
        }
        else
        {
            // The power tip button toggles the tip: a second click closes it.
            powerTip.SetActive(false);
        }
    }

    public void CloseRefreshTimeTip()
    {
        powerTip.gameObject.SetActive(false);
    }
}
