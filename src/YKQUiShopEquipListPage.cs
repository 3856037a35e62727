/*
 * Builds a horizontal scroll list of equipment items for one shop type and keeps the content size
 * in step with them. Init sizes the scroll view to the canvas width and records the content's
 * start position. Clear restores that position when SetShopType rebuilds the list, while UpdateUi
 * only refreshes the existing items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiShopEquipListPage : MonoBehaviour {
    public ScrollRect equipList;

    private List<YKQUiShopEquipListItem> equipItemList = new List<YKQUiShopEquipListItem>();

    /// <summary>
    /// The visible width, taken from the canvas root; the content widens only once the items exceed
    /// it.
    /// </summary>
    private float scrollWidth;
    private float scrollHeight;

    private Vector3 scrollPos;

    public void Init() {
        scrollWidth = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width;
        scrollHeight = equipList.content.rect.height;

        // Init must run before Clear or SetShopType, since both use the scrollHeight and scrollPos
        // set here.
        equipList.GetComponent<RectTransform>().sizeDelta = new Vector2(scrollWidth, scrollHeight);
        scrollPos = equipList.content.localPosition;
    }

    public void Clear() {
        for(int i = 0; i < equipItemList.Count; i++) {
            DestroyImmediate(equipItemList[i].gameObject);
        }
        equipItemList.Clear();
        equipList.content.localPosition = scrollPos;
        // A zero width resets the scroll extent until SetShopType measures the items.
        equipList.content.sizeDelta = new Vector2(0, scrollHeight);
    }

    public void UpdateUi() {
        for(int i = 0; i < equipItemList.Count; i++) {
            equipItemList[i].UpdateUi();
        }
    }

    public void SetShopType(int _shopType) {
        if(equipList != null) {
            Clear();
            float width = 0;
            List<ConfigDefYKQ.YKQShop> list = MyGirl.configMgr.ykq.GetShopList(_shopType);
            if(list != null && MyGirl.sceneMgr.ykq.resources.shopEquipListItem != null) {
                Vector3 pos = Vector3.zero;
                // Items are bottom-aligned: y starts at the lower edge, and each item is raised by
                // half its height.
                pos.y = pos.y - scrollHeight / 2;
                for(int i = 0; i < list.Count; i++) {
                    GameObject obj = Instantiate(MyGirl.sceneMgr.ykq.resources.shopEquipListItem, equipList.content.transform);
                    obj.transform.localScale = Vector3.one;
                    YKQUiShopEquipListItem item = obj.GetComponent<YKQUiShopEquipListItem>();
                    item.Init();
                    obj.transform.localPosition = new Vector3(pos.x, pos.y + item.bgImg.rectTransform.rect.height / 2, pos.z);
                    // Items sit 10 units apart; three items 200 wide are placed at x 0, 210 and
                    // 420, and the width totals 630.
                    pos.x = pos.x + item.bgImg.rectTransform.rect.width + 10;

                    item.SetData(list[i]);

                    equipItemList.Add(item);

                    width += item.bgImg.rectTransform.rect.width + 10;
                    // The content grows only once it passes the visible width, so short lists keep
                    // zero width and do not scroll.
                    if(width > scrollWidth) {
                        equipList.content.sizeDelta = new Vector2(width, scrollHeight);
                    }
                }
                // When the items reach under the button bar, content takes their width plus the bar
                // width so the last items can scroll out from behind it.
                if(width > scrollWidth - MyGirl.sceneMgr.ykq.ui.shop.btnBar.GetBarWidth()) {
                    equipList.content.sizeDelta = new Vector2(width + MyGirl.sceneMgr.ykq.ui.shop.btnBar.GetBarWidth(), scrollHeight);
                }
            }
        }
    }
}
