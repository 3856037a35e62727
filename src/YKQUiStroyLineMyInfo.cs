using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// YuanKQ ，按钮界 中的 个人信息界面  界面管理
/// </summary>
public class YKQUiStroyLineMyInfo : MonoBehaviour
{
    //ui 相关 
    public Text powerText;    //体力
    public Button powerBtn;   //体力 购买按钮
    public Button powerTipBtn;   //体力  时间提示按钮
    public GameObject powerTip;  //体力 增长 时间 提示界面
    public Text powerTipText;    //体力 增长 时间 提示



    public Text moneyText;    //金币
    public Button moneyBtn;   //金币 按钮

    public Text diamondText;  //钻石
    public Button diamondBtn; //钻石 按钮

    /// <summary>
    /// 界面 其他组件
    /// </summary>
    public YKQUiBuyPowerTip buyPowerTip;   //弹出的 购买体力 详细界面

    //  初始化 
    public void Init()
    {
        // These are placeholders until UpdateUi copies the role values in.
        powerText.text = "0";
        moneyText.text = "0";
        diamondText.text = "0";

        powerBtn.onClick.AddListener(PowerBtnClick);
        powerTipBtn.onClick.AddListener(PowerTipBtnClick);

        moneyBtn.onClick.AddListener(MoneyBtnClick);
        diamondBtn.onClick.AddListener(DiamondBtnClick);

        powerTip.SetActive(false);
        powerTipText.text = "";

        // This replaces whatever the public field held, so any reference set in the inspector is
        // discarded here.
        buyPowerTip = new YKQUiBuyPowerTip(); //  购买体力  详细界界 面初始化
        buyPowerTip.Init();
    }

    //  更新 界面
    public void UpdateUi()
    {
        powerText.text = MyGirl.sceneMgr.ykq.data.role.myPower.ToString();  //更新体力 数据
        moneyText.text = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();   //更新金币数据
        diamondText.text = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();  // 更新钻石数据

    }


    //点击 体力备界面
    private void PowerBtnClick()
    {
        MyGirl.sound.PlayBtnSound();  //播放 按钮音效
        buyPowerTip.Open();              //打开购买体力 界面
    }


    private void PowerTipBtnClick()
    {
        //购买体力 时间提醒 按钮--时间提醒--显示界面
        MyGirl.sound.PlayBtnSound();  //播放 按钮音效
        OpenRefreshTimeTip();     //打开 时间界面
    }


    //点击金币界面
    private void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();  //播放 按钮音效
        MyGirl.sceneMgr.ykq.ui.shop.Show(false,true,false);  //打开 商城 购买金币界面
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);   
    }
   
    //点击 钻石 界面
    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();  //播放 按钮音效
        MyGirl.sceneMgr.ykq.ui.shop.Show(true, false, false);  //打开  购买钻石界面
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);
    }

    //  打开 购买体力 界面失败后 提示界面
    public void OpenBuyPowerFailTip(int _result)
    {
        // Only results -3 and -6 get a prompt, and any other result shows nothing. Both add
        // general text 33 after the shop failure text.
        if (_result == -3)
        {
            string tipStr = MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(-3, false);
            tipStr = tipStr + "，" + MyGirl.language.General(33, null);
            MyGirl.sceneMgr.tip.OpenTip1(tipStr, true);
            // OK on this prompt opens the diamond page of the shop.
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyPowerFailTipOkBtnClick;
        }
        else if (_result == -6)
        {
            string tipStr = MyGirl.sceneMgr.ykq.ui.errorTip.ShopBuyFail(-6, false);
            tipStr = tipStr + "，" + MyGirl.language.General(33, null);
            MyGirl.sceneMgr.tip.OpenTip1(tipStr, true);
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyPowerFailTipOkBtnClick;
        }
    }
   
    //  购买体力界面  点击跳转到---购买钻石
    private void BuyPowerFailTipOkBtnClick()
    {
        //材料不足  跳转到 --首相商城购买
        MyGirl.sceneMgr.ykq.ui.shop.Show(true,false,false);
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true); //关闭 live 动画中 的 提示 界面
    }


    //  打开 时间提醒 界面
    private void OpenRefreshTimeTip()
    {
        // The button toggles the tip, so a second press hides it.
        if(powerTip.activeSelf == false)
        {
            int refreshTiem = MyGirl.configMgr.ykq.GetBase(MyGirl.dataMgr.stroy.GetStroyID()).refreshPower;  //获取刷新时间
            // A value of 0 or less means no refresh time is set, and the tip stays hidden.
            if(refreshTiem > 0)   // 等于0 没有时间设置 不显示界面
            {
                // Integer division drops the remainder. For example, 150 gives 2, and any value
                // from 1 to 59 gives 0.
                int setTime = refreshTiem / 60;  //设置的时间只有整数
                powerTip.SetActive(true);  //显示

                List<string> formatStr = new List<string>();
                formatStr.Add(setTime.ToString());
                powerTipText.text = MyGirl.language.General(1, formatStr); 
            }
        }
        else
        {
            powerTip.SetActive(false);
        }
    }

    /// <summary>
    /// 关闭 加体力 时间 界面
    /// </summary>
    public void CloseRefreshTimeTip()
    {
        powerTip.gameObject.SetActive(false);
    }
}
