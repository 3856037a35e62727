/*
 * Shows one shop offer on a buy page and turns a click into a purchase. Init wires the button and
 * creates the buyItemData record, so it must run before SetData, which stores the offer's ID and
 * shop type and then calls UpdateUi. UpdateUi clears the widget, refreshes first-purchase and
 * buy-count state from the shop data, copies the price and payment fields from the shop config,
 * and fills the icon, description, price and reward texts. ItemClick reads the priceType that
 * UpdateUi stored and picks one of three paths: an SDK charge, a confirmation tip, or a direct
 * ShopBuy command.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShopBuyPageItem : MonoBehaviour {
    public RawImage iconImg;
    public Button itemBtn;
    public Text prizeText;
    public Text descText;
    public Image firstImg;
    public Image rmbIcon;
    public Image moneyIcon;
    public Image diamondIcon;
    public Text rmbPriceText;
    public Text priceText;

    /// <summary>
    /// Holds the ID set by SetData plus everything UpdateUi copies from config; ItemClick and the
    /// tip callback read it, so a click before UpdateUi sees only what SetData set.
    /// </summary>
    private YKQDataShopBuyItem buyItemData;
    /// <summary>
    /// Digit images made by CreatePriceNum; Clear destroys them so a redraw does not stack new
    /// digits on top of old ones.
    /// </summary>
    private List<Image> priceNumberList = new List<Image>();

    public void Init() {
        itemBtn.onClick.AddListener(ItemClick);
        buyItemData = new YKQDataShopBuyItem();
        Clear();
    }

    /// <summary>
    /// Resets every text, icon and digit image and deactivates the whole item; UpdateUi reactivates
    /// it only when buyItemData exists.
    /// </summary>
    public void Clear() {
        for(int i = 0; i < priceNumberList.Count; i++) {
            // DestroyImmediate removes the digits at once, so they are gone before new ones can be
            // created in the same frame.
            DestroyImmediate(priceNumberList[i].gameObject);
        }
        priceNumberList.Clear();

        iconImg.texture = null;
        prizeText.text = "";
        descText.text = "";
        rmbPriceText.text = "";
        priceText.text = "";
        firstImg.gameObject.SetActive(false);
        rmbIcon.gameObject.SetActive(false);
        moneyIcon.gameObject.SetActive(false);
        diamondIcon.gameObject.SetActive(false);

        gameObject.SetActive(false);
    }

    private void ItemClick() {
        MyGirl.sound.PlayBtnSound();
            // RMB goes through the platform SDK with the pay ID, prices and name taken from
            // config; DIAMOND asks for confirmation first; any other price type buys one unit
            // straight away.
            if(buyItemData.priceType == (int)YKQDataRole.PriceType.RMB) { //充值货币
                MyGirl.sdkMgr.Charge(buyItemData.payID, buyItemData.price, buyItemData.priceUSD, buyItemData.itemName, buyItemData.ID, 0, 0);
            } else if(buyItemData.priceType == (int)YKQDataRole.PriceType.DIAMOND) {
                OpenBuyMoneyTip();
            }else{
                MyGirl.commandMgr.ykq.ShopBuy(buyItemData.ID, 1);
            }
    }

    private void OpenBuyMoneyTip() {
        if(buyItemData != null) {
            // The prompt is built from localized fragments placed around the price and the money
            // amount, and it ends in a question mark.
            string tipStr = MyGirl.language.ykq.BuyPower(1) + buyItemData.price + MyGirl.language.ykq.BuyPower(2) + buyItemData.money + MyGirl.language.General(24) + "?";
            MyGirl.sceneMgr.tip.OpenTip1(tipStr);
            // The tip calls BuyMoneyTipOkBtnClick when OK is pressed, so the one-unit purchase
            // only happens after confirmation.
            MyGirl.sceneMgr.tip.okBtnClickFun = BuyMoneyTipOkBtnClick;
        }
    }

    private void BuyMoneyTipOkBtnClick() {
        if(buyItemData != null) {
            MyGirl.commandMgr.ykq.ShopBuy(buyItemData.ID, 1);
        }
    }

    public void UpdateUi() {
        if(buyItemData != null) {
            Clear();
            gameObject.SetActive(true);

            // These values are refreshed on every update, so the first-purchase bonus and the
            // rising price follow the player's buy history.
            buyItemData.isFirst = MyGirl.sceneMgr.ykq.data.shop.IsFirst(buyItemData.ID);
            buyItemData.buyCount = MyGirl.sceneMgr.ykq.data.shop.GetBuyCount(buyItemData.ID);

            ConfigDefYKQ.YKQShop equipData = MyGirl.configMgr.ykq.GetShopItem(buyItemData.ID);
            if(equipData != null) {
                buyItemData.payID = equipData.payid;
                buyItemData.googlePayID = equipData.googlepayid;
                buyItemData.money = equipData.gold;
                buyItemData.addPrice = equipData.addprice;
                buyItemData.addPriceMax = equipData.addmaxnum;
                buyItemData.priceType = equipData.subtype;
                buyItemData.price = equipData.price;
                buyItemData.itemName = equipData.title;
                buyItemData.priceUSD = equipData.priceUSD;
                buyItemData.addPriceUSD = equipData.addpriceUSD;
                buyItemData.iosID = equipData.iosID;
                buyItemData.androidID = equipData.androidID;
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(equipData.icon);
                iconImg.SetNativeSize();

                // The first-purchase description and badge appear only while the item is still a
                // first purchase and the config grants a firstblood bonus; otherwise desc2 is
                // shown.
                if(buyItemData.isFirst && equipData.firstblood > 0) {
                    descText.text = equipData.desc;
                    firstImg.gameObject.SetActive(true);
                } else {
                    descText.text = equipData.desc2;
                    firstImg.gameObject.SetActive(false);
                }

                // Subtypes 2 and 3 show the rising price from GetPrice beside the diamond or money
                // icon; subtype 1 fills rmbPriceText instead.
                if(equipData.subtype == 2) {
                    diamondIcon.gameObject.SetActive(true);
                    Vector3 pos = diamondIcon.transform.localPosition;
                    pos.x = pos.x - diamondIcon.rectTransform.rect.width / 2;
                    priceText.text = GetPrice().ToString();
                } else if(equipData.subtype == 1) {
                    if(MyGirl.dataMgr.login.GetChannel()==DataLoginDef.PLATFORM_TYPE_ALVITIA) {
                        rmbPriceText.text = buyItemData.price.ToString()+"¥";
                    }
                    else {
                        rmbPriceText.text = buyItemData.price.ToString() + " ¥";
                    }

                    rmbPriceText.text = (buyItemData.price * 10).ToString();

                } else if(equipData.subtype == 3) {
                    moneyIcon.gameObject.SetActive(true);
                    Vector3 pos = moneyIcon.transform.localPosition;
                    pos.x = pos.x - moneyIcon.rectTransform.rect.width / 2;
                    priceText.text = GetPrice().ToString();
                }

                // The reward shown is diamonds if any, else gold, else the second field of the
                // comma-separated items string. A first-purchase bonus adds firstblood to the
                // diamonds or gold, so 60 diamonds with a firstblood of 60 shows 120.
                if(equipData.diamond > 0) {
                    if(buyItemData.isFirst && equipData.firstblood > 0) {
                        prizeText.text = (equipData.diamond + equipData.firstblood).ToString();
                    } else {
                        prizeText.text = equipData.diamond.ToString();
                    }
                } else if(equipData.gold > 0) {
                    if(buyItemData.isFirst && equipData.firstblood > 0) {
                        prizeText.text = (equipData.gold + equipData.firstblood).ToString();
                    } else {
                        prizeText.text = equipData.gold.ToString();
                    }
                } else if(!string.IsNullOrEmpty(equipData.items)) {
                    List<string> itemList = MyGirl.utilString.CutString(equipData.items, ',');
                    if(itemList != null) {
                        prizeText.text = itemList[1];
                    }
                }
            }
        }
    }

    /// <summary>
    /// The price rises by addPrice for each earlier purchase, capped at addPriceMax steps. With
    /// price 100, addPrice 10 and addPriceMax 5, it is 130 after 3 buys and 150 after 8. With
    /// addPrice at 0 or less, the base price is returned.
    /// </summary>
    private int GetPrice() {
        int price = 0;
        if(buyItemData.addPrice > 0) {
            if(buyItemData.buyCount > buyItemData.addPriceMax) {
                price += buyItemData.price + buyItemData.addPrice * buyItemData.addPriceMax;
            } else {
                price += buyItemData.price + buyItemData.addPrice * buyItemData.buyCount;
            }
        } else {
            price = buyItemData.price;
        }
        return price;
    }

    /// <summary>
    /// Same capped rise as GetPrice but for the USD price, gated on addPriceUSD; the cap still uses
    /// addPriceMax.
    /// </summary>
    private float GetPriceUSD() {
        float price = 0;
        if(buyItemData.addPriceUSD > 0) {
            if(buyItemData.buyCount > buyItemData.addPriceMax) {
                price += buyItemData.priceUSD + buyItemData.addPriceUSD * buyItemData.addPriceMax;
            } else {
                price += buyItemData.priceUSD + buyItemData.addPriceUSD * buyItemData.buyCount;
            }
        } else {
            price = buyItemData.priceUSD;
        }
        return price;
    }

    /// <summary>
    /// Builds the number from digit sprites right to left, so the digits end at _pos.x and grow
    /// leftward; for 125 the 5 is placed first, then the 2, then the 1. The cursor moves half a
    /// digit before and after each placement, so digits of different widths sit edge to edge.
    /// Nothing is drawn when the digit prefab is missing.
    /// </summary>
    private void CreatePriceNum(Vector3 _pos, int _price) {
        string priceStr = _price.ToString();
        if(MyGirl.sceneMgr.ykq.resources.imgObj != null) {
            for(int i = priceStr.Length - 1; i >= 0; i--) {
                GameObject priceObj = Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform);
                priceObj.transform.localScale = Vector3.one;
                Image priceImg = priceObj.GetComponent<Image>();
                priceImg.sprite = MyGirl.sceneMgr.ykq.resources.GetShopMoneyNumberSprite(priceStr.Substring(i, 1));
                priceImg.SetNativeSize();
                _pos.x = _pos.x - priceImg.rectTransform.rect.width / 2;
                priceImg.transform.localPosition = _pos;
                _pos.x = _pos.x - priceImg.rectTransform.rect.width / 2;
                priceNumberList.Add(priceImg);
            }
        }
    }

    /// <summary>
    /// Same right-aligned layout as the int overload, for a prebuilt string whose characters each
    /// map to a number sprite.
    /// </summary>
    private void CreatePriceNum(Vector3 _pos, string _priceStr) {
        if(MyGirl.sceneMgr.ykq.resources.imgObj != null) {
            for(int i = _priceStr.Length - 1; i >= 0; i--) {
                GameObject priceObj = Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform);
                priceObj.transform.localScale = Vector3.one;
                Image priceImg = priceObj.GetComponent<Image>();
                priceImg.sprite = MyGirl.sceneMgr.ykq.resources.GetShopMoneyNumberSprite(_priceStr.Substring(i, 1));
                priceImg.SetNativeSize();
                _pos.x = _pos.x - priceImg.rectTransform.rect.width / 2;
                priceImg.transform.localPosition = _pos;
                _pos.x = _pos.x - priceImg.rectTransform.rect.width / 2;
                priceNumberList.Add(priceImg);
            }
        }
    }

    /// <summary>
    /// Null data is ignored and leaves the current display as it is.
    /// </summary>
    public void SetData(ConfigDefYKQ.YKQShop _data) {
        if(_data != null) {
            buyItemData.ID = _data.id;
            buyItemData.shopType = _data.type;

            UpdateUi();
        }
    }
}
