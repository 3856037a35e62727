/*
 * One slot in the gift list. SetData copies the gift's shop ID, icon and type, loads the icon,
 * reads the shop item's purchase limit, then shows the slot. UpdateUi compares the player's total
 * purchases of that shop item against the limit; once the limit is reached, the over icon shows
 * and clicks are ignored. A click opens the gift panel's popup that matches gift type 1 to 4.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiGiftItem : MonoBehaviour
{
    public RawImage icon;
    public Button itemBtn;

    public Image overIcon;

    public Text nameText;

    private ConfigDefYJ.YJGift data;
    /// <summary>
    /// Purchase limit from the shop config. A value of 0 means no limit, because UpdateUi checks
    /// only when it is above 0. With a limit of 3, 3 purchases mark the slot sold out, while 2 keep
    /// it clickable.
    /// </summary>
    private int allBuyCount;
    private bool isCanClick;



    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);

        overIcon.gameObject.SetActive(false);

        allBuyCount = 0;
        isCanClick = true;
        // Slots start hidden and only SetData shows them, so unfilled slots stay hidden.
        gameObject.SetActive(false);
    }


    private void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (data != null && isCanClick)
        {
            // Types outside 1 to 4 do nothing on click.
            if (data.type == 1)
            {
                MyGirl.sceneMgr.yj.ui.index.gift.giftBag.Open(data.shopid);
            }
            else if (data.type == 2)
            {
                MyGirl.sceneMgr.yj.ui.index.gift.giftVideoBag.Open(data.shopid);
            }
            else if (data.type == 3)
            {
                MyGirl.sceneMgr.yj.ui.index.gift.giftCardBag.Open(data.shopid);
            }
            else if (data.type == 4)
            {
                MyGirl.sceneMgr.yj.ui.index.gift.giftDailyBag.Open(data.shopid);
            }
        }
    }

    /// <summary>
    /// 每帧运行函数
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {

    }


    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {

    }

    /// <summary>
    /// 更新ui
    /// </summary>
    public void UpdateUi()
    {
        if (data != null)
        {
            if (allBuyCount > 0 && MyGirl.sceneMgr.yj.data.shop.GetAllBuyCount(data.shopid) >= allBuyCount)
            {
                isCanClick = false;
                overIcon.gameObject.SetActive(true);
            }
            else
            {
                isCanClick = true;
                overIcon.gameObject.SetActive(false);
            }
        }
    }


    public void SetData(ConfigDefYJ.YJGift _data)
    {
        if (_data != null)
        {
            // A fresh object holds only the shop ID, icon and type; the name goes straight to the
            // label.
            data = new ConfigDefYJ.YJGift();
            data.shopid = _data.shopid;
            data.icon = _data.icon;
            data.type = _data.type;
            nameText.text = _data.name;
            if (!string.IsNullOrEmpty(data.icon))
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(data.icon);
                if (icon.texture != null)
                {
                    icon.SetNativeSize();
                }
            }

            ConfigDefYJ.YJShop shopConfig = MyGirl.configMgr.yj.GetShopItem(_data.shopid);
            // When the shop item is missing, allBuyCount keeps its earlier value, which is 0 after
            // Init.
            if (shopConfig != null)
            {
                allBuyCount = shopConfig.buycount;
            }

            gameObject.SetActive(true);

            UpdateUi();
        }
    }
}
