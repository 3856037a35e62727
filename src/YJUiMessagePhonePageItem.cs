/*
 * Represents one row in the phone-record list. It holds girl, event and story IDs plus a watched
 * state, shows a title from the event config and a marker image while unwatched. On click it
 * either switches to the gallery phone page or asks the message video view to play the story's
 * video.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessagePhonePageItem : MonoBehaviour
{
    public Image itemImg;
    public Button itemBtn;
    public Text titleText;
    public Image tipImg;
    private int girlID;
    private int eventID;
    private int stroyID;
    private string videoName;
    private int state;//0-未观看 1-已观看

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);

        titleText.text = "";
        tipImg.gameObject.SetActive(false);
    }

    private void ItemBtnClick()
    {
        // Rows for the configured heroine open the gallery phone page and close the message page
        // instead of playing a video.
        if (girlID == MyGirl.configMgr.yj.GetBase().heroineID)
        {
            MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.GALLERY_PHONE);

            MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.MESSAGE);
        }
        else
        {
            MyGirl.sceneMgr.yj.ui.message.video.PlayVideo(videoName, girlID, eventID, stroyID, state);
        }
    }

    public void SetData(int _girlID, int _eventID, int _stroyID, int _state)
    {
        girlID = _girlID;
        eventID = _eventID;
        stroyID = _stroyID;
        // State is applied before the config lookups, so the marker is right even when no event or
        // story config is found.
        SetState(_state);
        ConfigDefYJ.YJEventInfo eventConfig = MyGirl.configMgr.yj.GetEvent(eventID);
        if (eventConfig != null)
        {
            titleText.text = eventConfig.tile;
        }
        //视频
        ConfigDefYJ.YJStory[] stroyConfig = MyGirl.configMgr.yj.GetStroyInfo(_stroyID.ToString());
        // Only the first story entry's video is used; without a story config videoName keeps its
        // previous value, and PlayVideo ignores an empty name.
        if (stroyConfig != null && stroyConfig.Length > 0)
        {
            videoName = stroyConfig[0].video;
        }
    }

    public void SetState(int _state)
    {
        state = _state;
        // Any nonzero state hides the marker.
        if (state == 0)
        {
            tipImg.gameObject.SetActive(true);
        }
        else
        {
            tipImg.gameObject.SetActive(false);
        }
    }

    //Get

    public int GetGirlID()
    {
        return girlID;
    }

    public int GetEventID()
    {
        return eventID;
    }

    public int GetStroyID()
    {
        return stroyID;
    }

    public int GetState()
    {
        return state;
    }

    /// <summary>
    /// Read from the row image's rect; the page uses width for centring and height for vertical
    /// spacing.
    /// </summary>
    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return itemImg.rectTransform.rect.height;
    }
}
