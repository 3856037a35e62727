/*
 * Hosts the gift list and its four detail popups: plain, video, card and daily. Init initialises
 * every popup, records the scroll content's start position and size, fills the pre-placed item
 * slots from the gift config, then hides itself. Open and Close both call Clear, which scrolls
 * back to the start and closes every popup, so the list reopens at its start with no popup
 * showing. UpdateUi refreshes each filled item and each popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiGift : MonoBehaviour
{
    public YJUiGiftItem giftItemPrefab;

    public YJUiGiftItem[] giftItemLB;

    public Button closeBtn;

    public ScrollRect itemScroll;

    public YJUiGiftBag giftBag;
    public YJUiGiftVideoBag giftVideoBag;
    public YJUiGiftCardBag giftCardBag;
    public YJUiGiftDailyBag giftDailyBag;

    /// <summary>
    /// Captured once in Init so Clear can restore the scroll position and CreateGiftList can
    /// compare against the content width.
    /// </summary>
    private Vector3 itemScrollPos;
    private float itemScrollWidth;
    private float itemScrollHeight;

    /// <summary>
    /// Holds only the slots that received config data, so UpdateUi skips unused slots.
    /// </summary>
    private List<YJUiGiftItem> itemList = new List<YJUiGiftItem>();
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);

        giftBag.Init();
        giftVideoBag.Init();
        giftCardBag.Init();
        giftDailyBag.Init();

        itemScrollPos = itemScroll.content.localPosition;
        itemScrollWidth = itemScroll.content.rect.width;
        itemScrollHeight = itemScroll.content.rect.height;

        CreateGiftList();

        Close();
    }


    private void CreateGiftList()
    {
        List<ConfigDefYJ.YJGift> list = MyGirl.configMgr.yj.GetGiftList();
        if (list != null && giftItemPrefab != null)
        {
            float pos = 0;

            // Config entries map to slots by index: entry i fills giftItemLB[i], so the array
            // needs at least as many slots as there are entries.
            for (int i = 0; i < list.Count; i++)
            {
                giftItemLB[i].Init();
                giftItemLB[i].SetData(list[i]);
                itemList.Add(giftItemLB[i]);
            }

            if (pos > itemScrollWidth)
            {
                itemScroll.content.sizeDelta = new Vector2(pos, itemScrollHeight);
            }
        }
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Close();
    }


    public void Run(float _time)
    {

    }


    public void Clear()
    {
        itemScroll.content.localPosition = itemScrollPos;

        giftBag.Close();
        giftVideoBag.Close();
        giftCardBag.Close();
        giftDailyBag.Close();
    }


    public void UpdateUi()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }

        giftBag.UpdateUi();
        giftVideoBag.UpdateUi();
        giftCardBag.UpdateUi();
        giftDailyBag.UpdateUi();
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
}
