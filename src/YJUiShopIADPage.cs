/*
 * Hosts the free-ad page. It has a button that asks the SDK for a free ad, two banner buttons, and
 * a horizontal scroll of ad-activity reward items. Init wires the buttons, shows the activity area
 * when the network flag allows, saves the scroll content's position and size, and hides the page.
 * UpdateUi fetches the ad activity list and either refreshes the existing items in place or
 * rebuilds them all. Open and Close only toggle visibility and never call UpdateUi.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YJUiShopIADPage : MonoBehaviour
{
    public YJUiShopIADItem rewordPrefab;
    public GameObject viewParent;
    public GameObject iadActParent;

    public Button btn15;
    public Button btnShowBan;
    public Button btnHideBan;

    public ScrollRect actScroll;
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;

    private enum PageType
    {
        NULL,
        FIFTEEN,
        THIRTY,
    }
    private PageType pageType;

    private List<YJDataActivityItem> itemList = new List<YJDataActivityItem>();
    private List<YJUiShopIADItem> itemObj = new List<YJUiShopIADItem>();

    private Vector3 _initPos = new Vector3(-110, 28, 0);
    private float _spaceX = 10;

    public void Init()
    {
        btn15.onClick.AddListener(GetFreeIAD);
        btnShowBan.onClick.AddListener(ShowBannerIad);
        btnHideBan.onClick.AddListener(HideBannerIad);

        if (MyGirl.dataMgr.net.iadActShow)
        {
            // The activity area is only ever shown here. When the flag is off, it keeps its state
            // from the scene.
            iadActParent.SetActive(true);
        }
        
        actScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width, actScroll.content.rect.height);
        scrollPos = actScroll.content.localPosition;
        scrollWidth = actScroll.content.rect.width;
        scrollHeight = actScroll.content.rect.height;

        Close();
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        pageType = PageType.NULL;
    }

    public void UpdateUi()
    {
        //获得iad活动列表
        itemList.Clear();
        itemList = MyGirl.sceneMgr.yj.data.activity.GetIadList();
        Debug.Log("iad page : "+itemList.Count);

        //更新显示
        if (itemObj.Count == itemList.Count)
        {
            // If the count is unchanged, each item looks up its own ID in the new list. An item
            // whose ID is missing keeps its old record.
            for (int i = 0; i < itemList.Count; ++i)
            {
                itemObj[i].SetData(itemList);
            }
        }
        else
        {
            if (itemObj.Count > 0)
            {
                for (int i = itemObj.Count - 1; i >= 0; --i)
                {
                    // If the count differs, every item is destroyed at once, before new ones are
                    // parented to the same content.
                    GameObject.DestroyImmediate(itemObj[i].gameObject);
                }
                itemObj.Clear();
            }

            //创建列表项
            float w = rewordPrefab.GetWidth();
            float h = rewordPrefab.GetHeight();
            float space = 10;
            float initX = 0 + space;
            float _lWidth = 0;

            foreach (var item in itemList)
            {
                //初始化
                GameObject go = GameObject.Instantiate(rewordPrefab.gameObject, actScroll.content.transform);
                go.transform.localScale = Vector3.one;
                // x is the item's centre. Example: width 200 with a gap of 10 gives 110, 320 and
                // 530. y sits at minus half the saved content height.
                go.transform.localPosition = new Vector3(initX + w / 2, -scrollHeight / 2, 0);

                initX += (w + space);
                _lWidth += (w + space);

                YJUiShopIADItem script = go.GetComponent<YJUiShopIADItem>();
                script.Init(item);

                itemObj.Add(script);
            }


            // 如果计算的左右间距超过一个屏幕 则按最多屏幕宽度计算滚动距离 否则按计算值计算
            if (_lWidth > actScroll.content.rect.width)
            {
                // The content only grows here. A shorter list after a longer one keeps the larger
                // width.
                actScroll.content.sizeDelta = new Vector2(_lWidth, scrollHeight);
            }
        }
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void GetFreeIAD()
    {
        // The request is handed to MyGirl.sdkMgr.fb. Nothing on this page is redrawn by this call.
        MyGirl.sdkMgr.fb.GetFreeIAD();
    }
    public void ShowBannerIad()
    {
    }
    public void HideBannerIad()
    {
    }

}
