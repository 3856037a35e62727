/*
 * Mail list screen. Init wires the buttons, records the scroll content's starting position and
 * size, and closes the screen. Open clears and then builds one YJUiMailListItem per mail from the
 * mail data store, stacking the items downward and growing the content when they overflow.
 * UpdateUi rebuilds the list only while the screen is active, and UpdateState only refreshes the
 * existing items. The delete, delete-all and collect-all buttons gather mail IDs and pass them to
 * the command manager without changing the list themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class YJUiMail : MonoBehaviour
{
    public YJUiMailListItem mailItemPrefab;
	public Button closeBtn;
    public Button delAllBtn;
    public Button getAllBtn;

    public Button delBtn;

    public ScrollRect itemScroll;

    public YJUiMailReadPage readPage;

	/// <summary>
	/// The content's original local position and size, captured in Init. Clear restores them so a
	/// rebuilt list starts at the top with its default height, so Init must run before Clear or
	/// Open.
	/// </summary>
	private Vector3 scrollPos;
	private float scrollWidth;
	private float scrollHeight;

    private List<YJUiMailListItem> itemList = new List<YJUiMailListItem>();

    public void Init()
    {
		closeBtn.onClick.AddListener(CloseBtnClick);
		delAllBtn.onClick.AddListener(DelAllBtnClick);
		getAllBtn.onClick.AddListener(GetAllBtnClick);

        delBtn.onClick.AddListener(DelBtnClick);

		scrollPos = itemScroll.content.localPosition;
		scrollWidth = itemScroll.content.rect.width;
		scrollHeight = itemScroll.content.rect.height;

        readPage.Init();

        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);

        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.MAIL);
    }

    /// <summary>
    /// Sends the ID of every mail in the store, whatever its state.
    /// </summary>
    private void DelAllBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        List<YJDataMailItem> list = MyGirl.sceneMgr.yj.data.mail.GetMailList();
        if (list != null && list.Count > 0)
        {
			List<int> idList = new List<int>();
			for (int i = 0; i < list.Count; i++)
			{
				idList.Add(list[i].ID);
			}

			MyGirl.commandMgr.yj.DelMail(idList);
        }
    }

    /// <summary>
    /// Only mails with state below 2 are collected. If every mail is in state 2, an empty ID list
    /// is still sent.
    /// </summary>
    private void GetAllBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

		List<YJDataMailItem> list = MyGirl.sceneMgr.yj.data.mail.GetMailList();
		if (list != null && list.Count > 0)
		{
			List<int> idList = new List<int>();
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].state < 2)
				{
					idList.Add(list[i].ID);
				}
			}

			MyGirl.commandMgr.yj.GetMail(idList);
		}
    }

    /// <summary>
    /// Collects IDs only from ticked rows. When nothing is ticked, an empty list is still passed to
    /// DelMail.
    /// </summary>
    private void DelBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        List<int> idList = new List<int>();
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].IsSelect() == true)
            {
				idList.Add(itemList[i].GetMailID());
            }
        }

		MyGirl.commandMgr.yj.DelMail(idList);
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
		itemScroll.content.localPosition = scrollPos;
		itemScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);

        for (int i = 0; i < itemList.Count; i++)
        {
            // DestroyImmediate removes the rows at once instead of at the end of the frame, so the
            // content holds only the new rows when CreateMail runs straight after.
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        readPage.Close();
    }

    /// <summary>
    /// A hidden screen is not rebuilt here; Open rebuilds it when it is shown.
    /// </summary>
    public void UpdateUi()
    {
        if (gameObject.activeSelf == true)
        {
            Clear();
            CreateMail();
        }
    }

    /// <summary>
    /// Refreshes each row's read marker from the current mail state without recreating the rows.
    /// </summary>
    public void UpdateState()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].UpdateUi();
        }
    }
		
    public void Open()
    {
        Clear();

        gameObject.SetActive(true);

        CreateMail();
    }

    public void Close()
    {
        Clear();

        gameObject.SetActive(false);
    }

    private void CreateMail()
    {
        List<YJDataMailItem> list = MyGirl.sceneMgr.yj.data.mail.GetMailList();
        if (mailItemPrefab != null && list != null && list.Count > 0)
        {
            // The prefab's background size is the row size. Rows start at y = 0 and step down by
            // height + 10: with height 100, the rows sit at 0, -110 and -220, and allH ends at
            // 330.
            float width = mailItemPrefab.GetWidth();
            float height = mailItemPrefab.GetHeight();
            float posY = 0;
            float space = 10;

			float allH = 0;

			for (int i = 0; i < list.Count; i++)
            {
                GameObject go = Instantiate(mailItemPrefab.gameObject, itemScroll.content.transform);
                go.transform.localScale = Vector3.one;
				// The x offset is half the width difference, so a 600-wide content and a 500-wide
				// row give x = 50.
				go.transform.localPosition = new Vector3(scrollWidth / 2 - width / 2, posY, 0);
                YJUiMailListItem item = go.GetComponent<YJUiMailListItem>();
                item.Init();
                item.SetData(list[i]);
                itemList.Add(item);

                posY -= height + space;

				allH += height + space;
            }

			// The content is only enlarged. When the rows fit, it keeps the default height that
			// Clear restored.
			if (allH > itemScroll.content.rect.height)
			{
				itemScroll.content.sizeDelta = new Vector2(scrollWidth, allH);
			}
        }
    }
}
