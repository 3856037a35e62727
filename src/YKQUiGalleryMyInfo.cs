/*
 * Shows the player's balances in the gallery: the count of one fixed item, money and diamonds.
 * `Init` puts "0" in every balance and hides the item button. `UpdateUi` reads the current values
 * from the player's data. Each button opens the shop on a different tab and hides the live tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGalleryMyInfo : MonoBehaviour
{
    public Text     equipText;
    public Button   equipBtn;
    public Text     moneyText;
    public Button   moneyBtn;
    public Text     diamondText;
    public Button   diamondBtn;

    /// <summary>
    /// Item id whose count appears in `equipText`; the code's comment names it as the shop's rose
    /// item.
    /// </summary>
    private const int BUY_EQUIP_ID = 603001;

    /*****************************************        初始化      ************************************/
    public void Init()
    {
        this.equipText.text     = "0";
        this.moneyText.text     = "0";
        this.diamondText.text   = "0";

        this.equipBtn.onClick.AddListener( this.EquipBtnClick );
        this.moneyBtn.onClick.AddListener( this.MoneyBtnClick );
        this.diamondBtn.onClick.AddListener( this.DiamondBtnClick );

        // The item button starts hidden and nothing in this class shows it again.
        this.equipBtn.gameObject.SetActive( false );
    }

    /************************************监听调用方法**************************************************/
    //装备
    private void EquipBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //显示商店界面，显示鲜花 ( 玫瑰鲜花 是 礼物ID：603001 )
        MyGirl.sceneMgr.ykq.ui.shop.Show( false , false , true );
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip( true );
    }

    //金钱
    private void MoneyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //显示商店界面，显示礼物
        MyGirl.sceneMgr.ykq.ui.shop.Show( false , true , false );
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip( true );
    }

    //钻石
    private void DiamondBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //显示商店界面，显示充值界面
        MyGirl.sceneMgr.ykq.ui.shop.Show( true , false , false );
        MyGirl.sceneMgr.ykq.ui.index.live.HideTip( true );
    }

    /************************************刷新界面************************************************/
    //刷新
    public void UpdateUi()
    {
        // A null entry means the player holds none of this item, so the text falls back to "0".
        YKQDataEquipItem equipItem = MyGirl.sceneMgr.ykq.data.equip.GetEquip( BUY_EQUIP_ID );
            
        if( equipItem != null )
        {
            this.equipText.text = equipItem.count.ToString();
        }
        else
        {
            this.equipText.text = "0";
        }
        //设置金钱钻石
        this.moneyText.text     = MyGirl.sceneMgr.ykq.data.role.myMoney.ToString();
        this.diamondText.text   = MyGirl.sceneMgr.ykq.data.role.myDiamond.ToString();
    }
}
