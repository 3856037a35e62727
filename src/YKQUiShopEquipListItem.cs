/*
 * Shows one equipment offer in the shop list and hands it to the shop's equipment buy page when
 * clicked. Init creates the buyItemData record and must run before SetData, which stores the ID
 * and shop type and then calls UpdateUi. UpdateUi refreshes the purchase history, copies the
 * pricing fields from config, and fills the name, icon, description and price. It also parses the
 * equipment ID, which the buy page receives through the shared record.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShopEquipListItem : MonoBehaviour {
    public Image bgImg;
    public Button itemBtn;
    public RawImage iconImg;
    public Text nameText;
    public Text descText;
    public Text priceText;
    public Image firstImg;
    public Image rmbIcon;
    public Image moneyIcon;
    public Image diamondIcon;

    /// <summary>
    /// This same instance is passed to OpenEquipBuyPage, so later UpdateUi calls change the object
    /// the buy page was given.
    /// </summary>
    private YKQDataShopBuyItem buyItemData;
    private List<Image> priceNumberList = new List<Image>();

    public void Init() {
        itemBtn.onClick.AddListener(ItemClick);

        buyItemData = new YKQDataShopBuyItem();
        Clear();
    }

    /// <summary>
    /// Unlike the buy-page item, Clear leaves the GameObject active, so list entries stay visible
    /// between redraws.
    /// </summary>
    public void Clear() {
        for(int i = 0; i < priceNumberList.Count; i++) {
            DestroyImmediate(priceNumberList[i].gameObject);
        }
        priceNumberList.Clear();

        iconImg.texture = null;
        nameText.text = "";
        descText.text = "";
        priceText.text = "";
        firstImg.gameObject.SetActive(false);
        rmbIcon.gameObject.SetActive(false);
        moneyIcon.gameObject.SetActive(false);
        diamondIcon.gameObject.SetActive(false);
    }

    private void ItemClick() {
        MyGirl.sceneMgr.ykq.ui.shop.OpenEquipBuyPage(buyItemData);
    }

    public void UpdateUi() {
        if(buyItemData != null) {
            Clear();

            buyItemData.isFirst = MyGirl.sceneMgr.ykq.data.shop.IsFirst(buyItemData.ID);
            buyItemData.buyCount = MyGirl.sceneMgr.ykq.data.shop.GetBuyCount(buyItemData.ID);

            ConfigDefYKQ.YKQShop equipData = MyGirl.configMgr.ykq.GetShopItem(buyItemData.ID);
            if(equipData != null) {
                buyItemData.payID = equipData.payid;
                buyItemData.addPrice = equipData.addprice;
                buyItemData.addPriceMax = equipData.addmaxnum;
                buyItemData.priceType = equipData.subtype;
                buyItemData.price = equipData.price;
                buyItemData.priceUSD = equipData.priceUSD;
                buyItemData.addPriceUSD = equipData.addpriceUSD;

                nameText.text = equipData.title;
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(equipData.icon);
                iconImg.SetNativeSize();
                if(buyItemData.isFirst && equipData.firstblood > 0) {
                    descText.text = equipData.desc;
                    firstImg.gameObject.SetActive(true);
                } else {
                    descText.text = equipData.desc2;
                    firstImg.gameObject.SetActive(false);
                }

                // Subtypes 2 and 3 show the rising price beside the diamond or money icon; subtype
                // 1 leaves the price text and the icons empty.
                if(equipData.subtype == 2) {
                    diamondIcon.gameObject.SetActive(true);
                    priceText.text = GetPrice().ToString();
                } else if(equipData.subtype == 1) {
                } else if(equipData.subtype == 3) {
                    moneyIcon.gameObject.SetActive(true);
                    priceText.text = GetPrice().ToString();
                }

                // The first comma-separated field of items is taken as the equipment ID; a
                // non-numeric value falls back to 0.
                if(!string.IsNullOrEmpty(equipData.items)) {
                    List<string> itemList = MyGirl.utilString.CutString(equipData.items, ',');
                    if(itemList != null) {
                        if(!int.TryParse(itemList[0], out buyItemData.equipID)) {
                            buyItemData.equipID = 0;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Base price plus addPrice for each past purchase, up to addPriceMax steps; with price 50,
    /// addPrice 5 and a max of 4, it is 60 after 2 buys and 70 after 6.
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
    /// Unlike the buy page's version, digits are laid left to right starting at _pos.x, so for 125
    /// the 1 sits leftmost. Each digit moves the cursor by half its width before and after
    /// placement, so the digits sit edge to edge.
    /// </summary>
    private void CreatePriceNum(Vector3 _pos, int _price) {
        string priceStr = _price.ToString();
        if(MyGirl.sceneMgr.ykq.resources.imgObj != null) {
            for(int i = 0; i < priceStr.Length; i++) {
                GameObject priceObj = Instantiate(MyGirl.sceneMgr.ykq.resources.imgObj, transform);
                priceObj.transform.localScale = Vector3.one;
                Image priceImg = priceObj.GetComponent<Image>();
                priceImg.sprite = MyGirl.sceneMgr.ykq.resources.GetShopMoneyNumberSprite(priceStr.Substring(i, 1));
                priceImg.SetNativeSize();
                _pos.x = _pos.x + priceImg.rectTransform.rect.width / 2;
                priceImg.transform.localPosition = _pos;
                _pos.x = _pos.x + priceImg.rectTransform.rect.width / 2;
                priceNumberList.Add(priceImg);
            }
        }
    }

    public void SetData(ConfigDefYKQ.YKQShop _data) {
        if(_data != null) {
            buyItemData.ID = _data.id;
            buyItemData.shopType = _data.type;

            UpdateUi();
        }
    }
}
