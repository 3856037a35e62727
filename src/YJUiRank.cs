/*
 * Drives the ranking panel, which has two tabs: the current ranking and the last one. Each tab is
 * a ScrollRect whose rows are YJUiRankItem copies of one prefab. Init wires the buttons, caches
 * each list's starting content position and size, and closes the panel. Open clears the panel,
 * shows the current tab and asks the command manager for the current list. When the reply arrives,
 * GetCurrentRankComplete builds the current rows once and refreshes them from the rank data, and
 * later opens reuse those hidden rows. GetLastRankComplete stacks the last ranking's rows the same
 * way and fills them with last-ranking data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiRank : MonoBehaviour
{
    public YJUiRankItem rankItemPrefab;

    public Sprite currnetBtnSelectSprite;
    public Sprite currnetBtnNoSelectSprite;
    public Sprite lastBtnSelectSprite;
    public Sprite lastBtnNoSelectSprite;

    public Button closeBtn;
    public Button currentBtn;
    public Button lastBtn;
    public Button helpBtn;

    public Text freeText;
    public Text equipText;

    public ScrollRect currentList;
    public ScrollRect lastList;

    public YJUiRulePage rulePage;

    private Image currentBtnImg;
    private Image lastBtnImg;

    /// <summary>
    /// These fields hold each list's content position and size, captured in Init before any row
    /// exists. Clear puts the position back so a reopened list starts where it first was. The
    /// stored width is reused when the content is grown to fit its rows.
    /// </summary>
    private Vector3 currentListPos;
    private float currentListWidth;
    private float currentListHeight;

    private Vector3 lastListPos;
    private float lastListWidth;
    private float lastListHeight;

    /// <summary>
    /// Rows of each tab are kept between opens. Clear only hides the current rows, so
    /// CreateCurrentRank runs only while currentItemList is empty.
    /// </summary>
    private List<YJUiRankItem> currentItemList = new List<YJUiRankItem>();
    private List<YJUiRankItem> lastItemList = new List<YJUiRankItem>();

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        currentBtn.onClick.AddListener(CurrentBtnClick);
        lastBtn.onClick.AddListener(LastBtnClick);
        helpBtn.onClick.AddListener(HelpBtnClick);

        rulePage.Init();

        currentBtnImg = currentBtn.GetComponent<Image>();
        lastBtnImg = lastBtn.GetComponent<Image>();

        currentListPos = currentList.content.localPosition;
        currentListWidth = currentList.content.rect.width;
        currentListHeight = currentList.content.rect.height;

        lastListPos = lastList.content.localPosition;
        lastListWidth = lastList.content.rect.width;
        lastListHeight = lastList.content.rect.height;

        // Init leaves the panel hidden, and callers show it with Open.
        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    private void CurrentBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        currentList.gameObject.SetActive(true);
        lastList.gameObject.SetActive(false);
        // SetNativeSize after each sprite swap resizes the button image to the sprite just
        // assigned.
        currentBtnImg.sprite = currnetBtnSelectSprite;
        currentBtnImg.SetNativeSize();
        lastBtnImg.sprite = lastBtnNoSelectSprite;
        lastBtnImg.SetNativeSize();
    }

    private void LastBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        currentList.gameObject.SetActive(false);
        lastList.gameObject.SetActive(true);
        currentBtnImg.sprite = currnetBtnNoSelectSprite;
        currentBtnImg.SetNativeSize();
        lastBtnImg.sprite = lastBtnSelectSprite;
        lastBtnImg.SetNativeSize();
    }

    private void HelpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // The help text is the rankrule field from the tip config, shown in the rule page this
        // panel owns.
        rulePage.Open(MyGirl.configMgr.yj.GetTipInfo().rankrule);
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        // Rows are hidden rather than destroyed, so GetCurrentRankComplete can show and refresh
        // them again.
        for(int i = 0; i < currentItemList.Count; i++)
        {
            currentItemList[i].gameObject.SetActive(false);
        }

        currentList.content.localPosition = currentListPos;
        currentList.gameObject.SetActive(false);

        lastList.content.localPosition = lastListPos;
        lastList.gameObject.SetActive(false);

        rulePage.Close();

        freeText.text = "";
        equipText.text = "";
    }

    public void UpdateUi()
    {
        // Free favors read as free/max, so 2 of 5 shows "2/5". The next line shows how many of the
        // configured favor item the bag holds.
        freeText.text = MyGirl.sceneMgr.yj.data.role.rankFavorFree.ToString() + "/" + MyGirl.sceneMgr.yj.data.role.rankFavorMax.ToString();

        equipText.text = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().rankFavorItemID).ToString();
    }

    /// <summary>
    /// Only the first row whose character ID matches is refreshed. A row gets its ID when it is
    /// filled with data, and nothing happens if no row matches.
    /// </summary>
    public void UpdateCurrentItem(Int32 _characterID)
    {
        if(currentItemList != null)
        {
            for(int i = 0; i < currentItemList.Count; i++)
            {
                if (currentItemList[i].GetCharacterID() == _characterID)
                {
                    currentItemList[i].UpdateCurrentUi();
                    return;
                }
            }
        }
    }

    public void Open()
    {
        // Order matters here. Clear resets both lists, then CurrentBtnClick shows the current tab,
        // and the request goes out last. Its answer comes back through GetCurrentRankComplete.
        Clear();
        gameObject.SetActive(true);
        CurrentBtnClick();
        UpdateUi();
        MyGirl.commandMgr.yj.GetCurrentRankList();
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void GetCurrentRankComplete()
    {
        // Rows are created only on the first reply. Later calls only refresh the existing rows,
        // keeping their count.
        if(currentItemList.Count == 0)
        {
            CreateCurrentRank();
        }

        for(int i = 0; i < currentItemList.Count; i++)
        {
            currentItemList[i].UpdateCurrentUi();
            currentItemList[i].gameObject.SetActive(true);
        }
    }

    public void GetCurrentRankFail(Int32 _failRes)
    {

    }

    public void GetLastRankComplete()
    {
        // Each call builds one row per entry, appends it to lastItemList, and then refreshes every
        // row in that list. Nothing is built if the data is null or empty or the prefab is
        // missing.
        List<YJDataRankItem> itemList = MyGirl.sceneMgr.yj.data.rank.GetLastList();

        if (itemList != null && itemList.Count > 0 && rankItemPrefab != null)
        {
            // Rows stack downward from y 0. Three rows 100 high sit at 0, -100 and -200, and
            // listHeight reaches 300.
            float posY = 0f;
            float listHeight = 0f;
            for (int i = 0; i < itemList.Count; i++)
            {
                GameObject go = Instantiate(rankItemPrefab.gameObject, lastList.content.transform);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(0, posY, 0);

                YJUiRankItem item = go.GetComponent<YJUiRankItem>();
                item.Init();
                // Ranks are 1-based and are set before UpdateLastUi, because that method looks up
                // the row's data by rank.
                item.SetRank(i + 1);
                item.SetIsLastItem(true);
                lastItemList.Add(item);

                listHeight = listHeight + item.GetHeight();
                posY = posY - item.GetHeight();
            }

            // The content height becomes listHeight only when the rows overflow the current
            // height, keeping the width cached in Init. Nothing in this class makes it smaller
            // again.
            if (listHeight > lastList.content.rect.height)
            {
                lastList.content.sizeDelta = new Vector2(lastListWidth, listHeight);
            }

            for (int i = 0; i < lastItemList.Count; i++)
            {
                lastItemList[i].UpdateLastUi();
            }
        }
    }

    public void GetLastRankFail(Int32 _failRes)
    {

    }

    /// <summary>
    /// Uses the same stacking as GetLastRankComplete, but for the current list. Rows are not filled
    /// here; GetCurrentRankComplete refreshes them right after this returns.
    /// </summary>
    private void CreateCurrentRank()
    {
        List<YJDataRankItem> itemList = MyGirl.sceneMgr.yj.data.rank.GetCurrentList();

        if(itemList != null && itemList.Count > 0 && rankItemPrefab != null)
        {
            float posY = 0f;
            float listHeight = 0f;
            for (int i = 0; i < itemList.Count; i++)
            {
                GameObject go = Instantiate(rankItemPrefab.gameObject, currentList.content.transform);
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(0, posY, 0);

                YJUiRankItem item = go.GetComponent<YJUiRankItem>();
                item.Init();
                item.SetRank(i + 1);
                item.SetIsLastItem(false);
                currentItemList.Add(item);

                listHeight = listHeight + item.GetHeight();
                posY = posY - item.GetHeight();
            }

            if(listHeight > currentList.content.rect.height)
            {
                currentList.content.sizeDelta = new Vector2(currentListWidth, listHeight);
            }
        }
    }
}
