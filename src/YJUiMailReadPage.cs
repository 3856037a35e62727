/*
 * Popup that shows one mail. SetData fills in the title and the attachment slots, shows the
 * collect button while the mail's state is below 2, and sends a read command. The body text
 * arrives later through ReadMailComplete and is applied only if the same mail is still showing.
 * The collect button sends this single mail ID and closes the page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiMailReadPage : MonoBehaviour
{
    public Button closeBtn;

    public Button getBtn;

    public Text titleText;
    public Text descText;

    public List<YJUiBagItem> equipList;

    /// <summary>
    /// The ID of the mail now shown, or 0 after Clear.
    /// </summary>
    private int mailID;

    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
		getBtn.onClick.AddListener(GetBtnClick);

		if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].Init();
            }
        }

        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Close();
    }

    private void GetBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

		// The state is checked again at click time, so a mail already in state 2 just closes the
		// page.
		if (MyGirl.sceneMgr.yj.data.mail.GetMailState(mailID) < 2)
		{
			List<int> list = new List<int>();
			list.Add(mailID);
			MyGirl.commandMgr.yj.GetMail(list);
		}

		Close();
    }

    public void Clear()
    {
        titleText.text = "";
        descText.text = "";

        getBtn.gameObject.SetActive(false);

        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].Clear();
                equipList[i].gameObject.SetActive(false);
            }
        }

		mailID = 0;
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

    public void SetData(YJDataMailItem _data)
    {
        // Clearing first hides slots left over from a previous mail that had more attachments.
        Clear();

        if (_data != null)
        {
			mailID = _data.ID;
            titleText.text = _data.title;

            if (_data.equip != null && _data.equip.Count > 0)
            {
                // index counts the filled slots, and attachments beyond the slot count are
                // dropped. With 6 attachments and 4 slots, only the first 4 are shown.
                int index = 0;
                for (int i = 0; i < _data.equip.Count; i++)
                {
                    if (index < equipList.Count)
                    {
                        YJDataBagItem bagItem = new YJDataBagItem();
                        bagItem.equipID = _data.equip[i].equipID;
                        bagItem.count = _data.equip[i].equipCount;
                        equipList[index].SetData(bagItem);
                        equipList[index].gameObject.SetActive(true);
                        index++;
                    }
                }
            }

			if (MyGirl.sceneMgr.yj.data.mail.GetMailState(mailID) < 2)
			{
				getBtn.gameObject.SetActive(true);
			}
			else
			{
				getBtn.gameObject.SetActive(false);
			}

			// A read request goes out every time a mail is shown, even one already read; it is
			// what brings back the body text.
			MyGirl.commandMgr.yj.ReadMail(mailID);
        }
    }

	/// <summary>
	/// The reply is ignored if the page has since moved to another mail or been closed: the ID must
	/// match and the page must be active.
	/// </summary>
	public void ReadMailComplete(int _ID, string _desc)
	{
		if (mailID == _ID && gameObject.activeSelf == true)
		{
			descText.text = _desc;
		}
	}
}
