using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//福利兑换
/// <summary>
/// Activity screen: a scroll list of buttons, one per activity, made from
/// YKQResources.activityBtnItem, and the page of the selected activity. A button shows the
/// activity's picture from its address, downloaded once into the activity data, and its title
/// text. The page's reward items open their tip here.
/// </summary>
public class YKQUiActivity : MonoBehaviour
{
    public Button closeBtn;
    public ScrollRect btnList;
    public YKQUiActivityPage activityPage;

    private List<GameObject> btnItemList = new List<GameObject>();
    private List<int> btnIDList = new List<int>();
    private int selectID;

    private Vector3 listPos;
    private float listWidth;
    private float listHeight;

    private YKQUiEquipTip equipTip;

    /// <summary>
    /// Addresses whose picture failed to download are not tried again while the screen lives.
    /// </summary>
    private List<string> failUrlList = new List<string>();
    private string loadingUrl;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);

        // The content's starting position and size are kept so Clear can restore them.
        listPos = btnList.content.localPosition;
        listWidth = btnList.content.rect.width;
        listHeight = btnList.content.rect.height;

        activityPage.Init();

        selectID = 0;
        loadingUrl = null;
        equipTip = null;

        // The screen starts hidden and cleared; the main screen's effects are not touched here.
        Clear();
        gameObject.SetActive(false);
    }

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        // Claimed rewards are shown by the prize tip on this screen.
        MyGirl.sceneMgr.waitMask.SetData(transform, 0f);
        MyGirl.sceneMgr.waitMask.Clear();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform, 0f);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();

        // Every opening starts on the first activity.
        selectID = 0;
        gameObject.SetActive(true);
        UpdateUi();
    }

    /// <summary>
    /// Also used by the activity page before it opens another screen. The main screen's effects
    /// come back here; a screen opened next turns them off again in its own Show.
    /// </summary>
    public void Hide()
    {
        Clear();
        gameObject.SetActive(false);

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    /// <summary>
    /// Runs when the activity list arrives. While hidden it does nothing, because Show rebuilds the
    /// list. The selected activity stays selected if it is still in the list.
    /// </summary>
    public void UpdateUi()
    {
        if (gameObject.activeSelf)
        {
            CreateList();

            if (btnIDList.Count > 0)
            {
                if (!btnIDList.Contains(selectID))
                {
                    selectID = btnIDList[0];
                }
                SelectActivity(selectID);
            }
            else
            {
                selectID = 0;
                activityPage.Clear();
            }

            CheckUrlImg();
        }
    }

    /// <summary>
    /// Replaces any open tip with one for this reward item, placed above its top-left corner under
    /// the item's parent, as the settlement screen does.
    /// </summary>
    public void OpenEquipTip(YKQUiEquipItem _equip)
    {
        CloseEquipTip();

        if (MyGirl.sceneMgr.ykq.resources.equipTip != null)
        {
            Vector3 localPos = _equip.transform.localPosition;
            localPos.x -= _equip.GetWidth() * _equip.transform.localScale.x / 2;
            localPos.y += _equip.GetHeight() * _equip.transform.localScale.y / 2;

            GameObject tipObj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipTip, _equip.transform.parent);
            tipObj.transform.localScale = Vector3.one;

            equipTip = tipObj.GetComponent<YKQUiEquipTip>();
            equipTip.Init();
            ConfigDefYKQ.YKQEquip equip = MyGirl.configMgr.ykq.GetEquip(_equip.GetEquipItemData().ID);
            if (equip != null)
            {
                equipTip.SetDesc(equip.des);
            }

            localPos.x += equipTip.tipImg.rectTransform.rect.width / 2;
            localPos.y += equipTip.tipImg.rectTransform.rect.height * _equip.transform.localScale.y / 2;
            tipObj.transform.localPosition = localPos;
        }
    }

    private void CloseEquipTip()
    {
        if (equipTip != null)
        {
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
    }

    private void Clear()
    {
        CloseEquipTip();

        for (int i = 0; i < btnItemList.Count; i++)
        {
            // DestroyImmediate removes the old buttons at once, because the list is rebuilt in the
            // same call.
            DestroyImmediate(btnItemList[i]);
        }
        btnItemList.Clear();
        btnIDList.Clear();

        btnList.content.localPosition = listPos;
        btnList.content.sizeDelta = new Vector2(listWidth, listHeight);

        activityPage.Clear();
    }

    /// <summary>
    /// Buttons stack downward from y = -space, one step of height + space each. With height 100 and
    /// space 10 they sit at -10, -120 and -230, and the content height is 10 + 3 x 110 = 340.
    /// </summary>
    private void CreateList()
    {
        Clear();

        List<YKQDataActivityItem> _list = MyGirl.sceneMgr.ykq.data.activity.GetActivityList();
        GameObject _prefab = MyGirl.sceneMgr.ykq.resources.activityBtnItem;
        if (_list != null && _prefab != null)
        {
            float _height = _prefab.GetComponent<RectTransform>().rect.height;
            float _space = 10;
            float _posY = 0 - _space;
            float _contentHeight = _space;

            for (int i = 0; i < _list.Count; i++)
            {
                GameObject _itemObj = Instantiate(_prefab, btnList.content.transform);
                _itemObj.transform.localScale = Vector3.one;
                _itemObj.transform.localPosition = new Vector3(_prefab.transform.localPosition.x, _posY, 0);

                int _ID = _list[i].ID;
                _itemObj.GetComponent<Button>().onClick.AddListener(() => BtnItemClick(_ID));

                Transform _nameObj = _itemObj.transform.Find("NameText");
                if (_nameObj != null)
                {
                    _nameObj.GetComponent<Text>().text = MyGirl.language.ykq.Activity(_list[i].descID, null);
                }

                btnItemList.Add(_itemObj);
                btnIDList.Add(_ID);
                SetBtnImg(i, _list[i]);

                _posY -= (_height + _space);
                _contentHeight += _height + _space;
            }

            // The content only grows. A short list keeps the size restored in Clear.
            if (_contentHeight > btnList.content.rect.height)
            {
                btnList.content.sizeDelta = new Vector2(listWidth, _contentHeight);
            }
        }
    }

    // The button's own picture shows the activity's downloaded picture once it is there.
    private void SetBtnImg(int _index, YKQDataActivityItem _data)
    {
        if (_data.imgTexture != null)
        {
            RawImage _img = btnItemList[_index].GetComponent<RawImage>();
            _img.texture = _data.imgTexture;
        }
    }

    private void BtnItemClick(int _ID)
    {
        MyGirl.sound.PlayBtnSound();
        SelectActivity(_ID);
    }

    private void SelectActivity(int _ID)
    {
        CloseEquipTip();
        selectID = _ID;
        activityPage.SetData(_ID);
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Hide();
    }

    //---------- image url ----------

    /// <summary>
    /// Downloads the pictures one at a time on the shared loader: the next one starts when the last
    /// one ends. Nothing starts while the loader is busy with another request.
    /// </summary>
    private void CheckUrlImg()
    {
        if (loadingUrl != null || MyGirl.loadingMgr.loadingUrl.IsLoading())
        {
            return;
        }

        List<YKQDataActivityItem> _list = MyGirl.sceneMgr.ykq.data.activity.GetActivityList();
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].imgTexture == null && !string.IsNullOrEmpty(_list[i].imgUrl) && !failUrlList.Contains(_list[i].imgUrl))
            {
                loadingUrl = _list[i].imgUrl;
                MyGirl.loadingMgr.loadingUrl.loadingComplete = new LoadingUrl.LoadingFunction(UrlLoadingComplete);
                MyGirl.loadingMgr.loadingUrl.loadingFail = new LoadingUrl.LoadingFunction(UrlLoadingFail);
                MyGirl.loadingMgr.loadingUrl.StartLoadingTexture(loadingUrl);
                return;
            }
        }
    }

    private void UrlLoadingComplete(Texture _texture, string _url)
    {
        MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
        MyGirl.loadingMgr.loadingUrl.loadingFail = null;
        loadingUrl = null;

        // Every activity with this address gets the picture.
        List<YKQDataActivityItem> _list = MyGirl.sceneMgr.ykq.data.activity.GetActivityList();
        for (int i = 0; i < _list.Count; i++)
        {
            if (_list[i].imgUrl == _url)
            {
                MyGirl.sceneMgr.ykq.data.activity.SaveUrlImg(_texture, _list[i].ID);
            }
        }

        if (gameObject.activeSelf)
        {
            for (int i = 0; i < btnIDList.Count; i++)
            {
                YKQDataActivityItem _data = MyGirl.sceneMgr.ykq.data.activity.GetActivity(btnIDList[i]);
                if (_data != null)
                {
                    SetBtnImg(i, _data);
                }
            }
            CheckUrlImg();
        }
    }

    private void UrlLoadingFail(Texture _texture, string _url)
    {
        MyGirl.loadingMgr.loadingUrl.loadingComplete = null;
        MyGirl.loadingMgr.loadingUrl.loadingFail = null;

        if (!string.IsNullOrEmpty(loadingUrl))
        {
            failUrlList.Add(loadingUrl);
        }
        loadingUrl = null;

        if (gameObject.activeSelf)
        {
            CheckUrlImg();
        }
    }
}
