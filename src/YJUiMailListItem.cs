/*
 * One row of the mail list, showing the mail title, a read marker and a selection tick. The tick
 * is kept locally and read by the list screen through IsSelect and GetMailID. Clicking the row
 * opens the shared read page for this row's mail.
 */
using UnityEngine;
using UnityEngine.UI;


public class YJUiMailListItem : MonoBehaviour
{
    public Sprite readSprite;

    public Image bgImg;
    public Button itemBtn;

    public Text titleText;

    public Image readIcon;

    public Image selectIcon;
    public Button selectBtn;

    private bool isSelect;

    private YJDataMailItem mailData;

    /// <summary>
    /// Called once right after the row is instantiated and before SetData; it starts the row with
    /// an empty title and no tick.
    /// </summary>
    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);
        selectBtn.onClick.AddListener(SelectBtnClick);

        titleText.text = "";
        readIcon.gameObject.SetActive(false);
        selectIcon.gameObject.SetActive(false);
        isSelect = false;
    }

    private void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (mailData != null)
        {
            // Open must come before SetData because Open clears the page; in the other order, the
            // data just set would be wiped.
            MyGirl.sceneMgr.yj.ui.mail.readPage.Open();
            MyGirl.sceneMgr.yj.ui.mail.readPage.SetData(mailData);
        }
    }

    private void SelectBtnClick()
    {
        if (isSelect == false)
        {
            isSelect = true;
        }
        else
        {
            isSelect = false;
        }

        selectIcon.gameObject.SetActive(isSelect);
    }

    public void UpdateUi()
    {
        if (mailData != null)
        {
            sbyte mailState = MyGirl.sceneMgr.yj.data.mail.GetMailState(mailData.ID);
            // States 1 and 2 both show the read background and marker. State 0 hides the marker
            // but leaves the background sprite unchanged, and any other value changes nothing.
            if (mailState == 2)
            {
                bgImg.sprite = readSprite;
                readIcon.gameObject.SetActive(true);
            }
            else if (mailState == 1)
            {
				bgImg.sprite = readSprite;
                readIcon.gameObject.SetActive(true);
            }
            else if (mailState == 0)
            {
                readIcon.gameObject.SetActive(false);
            }
        }
        else
        {
            titleText.text = "";
            readIcon.gameObject.SetActive(false);
        }
    }

    public void SetData(YJDataMailItem _mailData)
    {
        mailData = _mailData;

        if (mailData != null)
        {
            titleText.text = mailData.title;
        }

        UpdateUi();
    }

    /// <summary>
    /// The background rect gives the row size, which the list screen reads from the prefab for its
    /// layout.
    /// </summary>
    public float GetWidth()
    {
        return bgImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return bgImg.rectTransform.rect.height;
    }

    public bool IsSelect()
    {
        return isSelect;
    }

    /// <summary>
    /// Returns 0 when the row has no mail data.
    /// </summary>
    public int GetMailID()
    {
        if (mailData != null)
        {
            return mailData.ID;
        }

        return 0;
    }
}
