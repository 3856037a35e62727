/*
 * Drives the monthly card panel. Init fills the description, price and reward slots from the
 * current moon card config once and then hides the panel. Buying goes through a confirm tip whose
 * OK starts either an SDK charge or a shop buy. BuyComplete and BuyGiftBagFail close the panel
 * only for this card's shop ID. UpdateUi shows the day count and the claim button, which sends the
 * reward command. Clicking a reward slot toggles a single description tip, which Open, Close and
 * Clear destroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiMoonCard : MonoBehaviour
{
    public YJUiEquipTip equipTipPrefab;
    public Button closeBtn;
    public Button buyBtn;
    public Button getBtn;
    public Text descText;
    public Text dayText;
    public Text priceText;
    /// <summary>
    /// Fixed reward slots from the scene; config rewards are mapped onto them by index.
    /// </summary>
    public List<YJUiMoonCardEquipItem> itemList;
    /// <summary>
    /// At most one tip exists at a time; OpenEquipTip replaces or toggles it.
    /// </summary>
    private YJUiEquipTip equipTip;
    private ConfigDefYJ.YJMoonCard moonCardConfig;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        buyBtn.onClick.AddListener(BuyBtnClick);
        getBtn.onClick.AddListener(GetBtnClick);
        // Hidden until UpdateUi finds the reward unclaimed.
        getBtn.gameObject.SetActive(false);
        descText.text = "";
        dayText.text = "0";
        priceText.text = "";
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                // Each slot hides itself here and reappears only when SetData finds its equip
                // config.
                itemList[i].Init();
            }
        }
        moonCardConfig = MyGirl.configMgr.yj.GetMoonCardCurrent();
        if (moonCardConfig != null)
        {
            descText.text = moonCardConfig.desc;
            string priceStr = "";
            // Two login channels put a dollar sign before the configured price and every other
            // channel the yuan sign.
            if (MyGirl.dataMgr.login.IsJQDaLuChannel())
            {
                priceStr += "$";
            }
            else if (MyGirl.dataMgr.login.IsKCDaLuChannel())
            {
                priceStr += "$";
            }
            else
            {
                priceStr += "￥";
            }
            priceStr += moonCardConfig.price.ToString();
            priceText.text = priceStr;
            if (moonCardConfig.itemList != null)
            {
                for (int i = 0; i < moonCardConfig.itemList.Count; i++)
                {
                    // Rewards beyond the slot count are dropped, and slots beyond the reward count
                    // stay hidden.
                    if (i < itemList.Count)
                    {
                        itemList[i].SetData(moonCardConfig.itemList[i].equipID, moonCardConfig.itemList[i].count);
                    }
                }
            }
        }
        // The panel starts hidden; Open shows it without re-reading the config.
        Close();
    }
    
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    private void BuyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        BuyTip();
    }

    private void GetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //领取月卡
        MyGirl.commandMgr.yj.MoonCardReward();
    }

    private void BuyTip()
    {
        if (moonCardConfig != null)
        {
            string content = "是否愿意花费";
            content += "¥" + moonCardConfig.price.ToString();
            content += "购买月卡？";
            // The OK callback is registered on the shared tip before opening it; BuyTip only opens
            // when moonCardConfig is set, which BuyTipOkBtnClick relies on.
            MyGirl.sceneMgr.yj.ui.tip.okBtnClickFun = BuyTipOkBtnClick;
            MyGirl.sceneMgr.yj.ui.tip.Open2(content, true, true);
        }
    }

    private void BuyTipOkBtnClick()
    {
        ConfigDefYJ.YJShop shopConfig = MyGirl.configMgr.yj.GetShopItem(moonCardConfig.shopid);
        if (shopConfig != null)
        {
            // Subtype 1 is paid through the SDK charge with the shop item's pay ID, both prices,
            // title and ID; other subtypes go through the in-game shop purchase of one unit.
            if (shopConfig.subtype == 1)
            {
                MyGirl.sdkMgr.Charge(shopConfig.payid,
                                     shopConfig.price,
                                     shopConfig.priceUSD,
                                     shopConfig.title,
                                     shopConfig.id,
                                     0,
                                     0);
            }
            else
            {
                //购买
                MyGirl.commandMgr.yj.ShopBuy(shopConfig.id, 1);
            }
        }
    }

    public void Run(float _time)
    {
    }

    public void Clear()
    {
        if (equipTip != null)
        {
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
    }

    public void UpdateUi()
    {
        // Day count and claim state are read from the moon card data on each call, so UpdateUi
        // must run after that data changes.
        dayText.text = MyGirl.sceneMgr.yj.data.moonCard.GetDay().ToString();
        if (!MyGirl.sceneMgr.yj.data.moonCard.IsGetEquip())
        {
            getBtn.gameObject.SetActive(true);
        }
        else
        {
            getBtn.gameObject.SetActive(false);
        }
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

    public void OpenEquipTip(YJUiMoonCardEquipItem _item, int _equipID, string _tip)
    {
        // Clicking the slot whose tip is shown closes it; clicking another slot replaces it.
        if (equipTip != null)
        {
            if (equipTip.GetEquipID() == _equipID)
            {
                DestroyImmediate(equipTip.gameObject);
                equipTip = null;
            }
            else
            {
                DestroyImmediate(equipTip.gameObject);
                equipTip = null;
                CreateEquipTip(_item, _equipID, _tip);
            }
        }
        else
        {
            CreateEquipTip(_item, _equipID, _tip);
        }
    }

    private void CreateEquipTip(YJUiMoonCardEquipItem _item, int _equipID, string _tip)
    {
        // An empty description produces no tip, so clicking such a slot only removes any open one.
        if (equipTipPrefab != null && _item != null && !string.IsNullOrEmpty(_tip))
        {
            // Parented beside the slot so the slot's local position is in the same space as the
            // tip.
            GameObject tipObj = Instantiate(equipTipPrefab.gameObject, _item.transform.parent);
            tipObj.transform.localScale = Vector3.one;
            equipTip = tipObj.GetComponent<YJUiEquipTip>();
            equipTip.Init();
            equipTip.Open();
            equipTip.SetData(_equipID, _tip);
            Vector3 equipTipPos = _item.transform.localPosition;
            // Raised by tip height plus half the scaled icon height plus 5; for example, slot y 0,
            // tip height 80 and icon height 100 at scale 0.8 give y 125.
            equipTipPos.y += equipTip.GetHeight() + _item.equipItem.GetHeight() / 2f * _item.equipItem.GetScale().y + 5f;
            equipTip.transform.localPosition = equipTipPos;
        }
    }

    public void GetEquipComplete()
    {
        MyGirl.sceneMgr.yj.ui.tip.Open1("领取成功", true, true);
    }

    public void GetEquipFail(int _failRes)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.MoonCardGetEquipFail(_failRes);
    }

    public void BuyComplete(int _shopID, string _giftBagName)
    {
        if (moonCardConfig != null)
        {
            // Purchase results for other shop items are ignored here.
            if (_shopID == moonCardConfig.shopid)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("月卡购买成功", true, true);
                Close();
            }
        }
    }

    public void BuyGiftBagFail(int _shopID, int _failRes)
    {
        if (moonCardConfig != null)
        {
            if (_shopID == moonCardConfig.shopid)
            {
                MyGirl.sceneMgr.yj.ui.tip.Open1("月卡购买失败", true, true);
                Close();
            }
        }
    }
}
