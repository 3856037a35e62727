/*
 * Builds the scrolling chat view for one character. Open clears the view, loads the character's
 * background and replays the stored message history, and AddChat appends single story steps as
 * they arrive. Both paths share a layout cursor, itemStartY, which moves down by each entry's
 * height plus ITEM_SPACE_Y. They also share a running total, currentScrollHeight, which enlarges
 * the content and shifts it up once entries overflow, so the newest message stays in view. Steps
 * that offer choices go to msgBar. Clear runs from both Open and Close, destroys every spawned
 * object and restores the content size and position captured by Init, so Init must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 聊天界面
/// </summary>
public class YJUiMessageChatPage : MonoBehaviour
{
    public YJUiMessageChatItem girlItemPrefab; // 主角的预制
    public YJUiMessageChatItem girlAudioItemPrefab; // 角色的语音预制
    public YJUiMessageChatItem myItemPrefab; // 自己的预制
    public Image splitBarPrefab; // 分割栏预制
    public ScrollRect itemScroll; // 列表
    public RawImage scrollBgImg; // 列表背景图片
    public YJUiMessageChatPageMsgBar msgBar; // 选择栏
    /// <summary>
    /// Every spawned bubble, kept so Clear can destroy them; DrawSplitLine also checks its count so
    /// no bar is drawn before the first bubble.
    /// </summary>
    private List<YJUiMessageChatItem> itemList = new List<YJUiMessageChatItem>();
    private List<GameObject> splitBarList = new List<GameObject>();
    /// <summary>
    /// scrollPos, scrollWidth and scrollHeight hold the content's local position and rect size as
    /// captured in Init. Clear restores them, and scrollWidth is also the x of the player's bubbles
    /// and the base for centring split bars.
    /// </summary>
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;
    /// <summary>
    /// Starts at 0 after Clear and only decreases; e.g. after two 80-high bubbles it is -200, that
    /// is 2 × (80 + 20).
    /// </summary>
    private float itemStartY; // item的开始y
    private const float ITEM_SPACE_Y = 20f; // item之间的y距离
    /// <summary>
    /// Sum of every entry's height plus spacing; it is compared with the content's rect height to
    /// decide when to grow and scroll.
    /// </summary>
    private float currentScrollHeight; // 当前整个列表的高度
    /// <summary>
    /// 0 means no character is open, and AddChat ignores all messages while it is 0.
    /// </summary>
    private int girlID;

    /// <summary>
    /// Captures the content layout before anything is spawned, since Clear restores it; ending in
    /// Close leaves the page hidden and empty.
    /// </summary>
    public void Init()
    {
        msgBar.Init();
        scrollPos = itemScroll.content.localPosition;
        scrollWidth = itemScroll.content.rect.width;
        scrollHeight = itemScroll.content.rect.height;

        Close();
    }

    /// <summary>
    /// DestroyImmediate removes the old bubbles and bars at once, so a rebuild straight after, as
    /// in Open, never mixes old and new children. Resetting girlID to 0 makes AddChat ignore input
    /// until Open sets a new character.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            DestroyImmediate(itemList[i].gameObject);
        }
        itemList.Clear();

        for (int i = 0; i < splitBarList.Count; i++)
        {
            DestroyImmediate(splitBarList[i]);
        }
        splitBarList.Clear();

        msgBar.Clear();

        scrollBgImg.texture = null;

        // Returning the content to its captured position and size undoes every growth and upward
        // shift made while entries were added.
        itemScroll.content.localPosition = scrollPos;
        itemScroll.content.sizeDelta = new Vector2(scrollWidth, scrollHeight);
        itemStartY = 0f;
        currentScrollHeight = 0f;
        girlID = 0;
    }

    public void UpdateUi()
    {
    }

    /// <summary>
    /// Clear runs first because it also resets girlID to 0; setting girlID afterwards is what lets
    /// AddChat accept messages for this character.
    /// </summary>
    public void Open(int _girlID)
    {
        Clear();
        girlID = _girlID;
        gameObject.SetActive(true);
        ConfigDefYJ.YJCharacter tmpCharacterConfig = MyGirl.configMgr.yj.GetCharacter(_girlID);
        // With no character config or no background name, the background stays empty instead of
        // showing an image.
        if (tmpCharacterConfig != null && !string.IsNullOrEmpty(tmpCharacterConfig.messagebgimage))
        {
            scrollBgImg.texture = MyGirl.resourcesMgr.load.GetIconResources(tmpCharacterConfig.messagebgimage);
        }
        else
        {
            scrollBgImg.texture = null;
        }

        CreateRecordChat();
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Replays the stored history. Each record names a story by stroyID and lists the step IDs
    /// reached, and each step ID is matched by linear search in that story's config. Nothing is
    /// drawn if the history list or any bubble prefab is missing.
    /// </summary>
    private void CreateRecordChat()
    {
        List<YJDataMessageWeiXin> list = MyGirl.sceneMgr.yj.data.message.GetWeiXinList(girlID);
        if (list != null && girlItemPrefab != null && girlAudioItemPrefab && myItemPrefab != null)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // Story configs are looked up by the ID's string form; a record whose story has no
                // config is skipped whole, including its split bar.
                ConfigDefYJ.YJStory[] tmpStoryConfig = MyGirl.configMgr.yj.GetStroyInfo(list[i].stroyID.ToString());
                if (tmpStoryConfig != null)
                {
                    // Example: three records that all have steps produce bubbles, bar, bubbles,
                    // bar, bubbles; a record with an empty stepList gets no bar.
                    if (i > 0 && list[i].stepList.Count > 0 && splitBarPrefab != null) // 第一个不创建 必须有item才创建&两段对话中间创建
                    {
                        GameObject tmpSplit = Instantiate(splitBarPrefab.gameObject, itemScroll.content.transform);
                        tmpSplit.transform.localScale = Vector3.one;
                        // Centres the bar: with a content width of 700 and a bar width of 300, x =
                        // 350 - 150 = 200.
                        tmpSplit.transform.localPosition = new Vector3(scrollWidth / 2f - splitBarPrefab.rectTransform.rect.width / 2f, itemStartY, 0f);
                        splitBarList.Add(tmpSplit);

                        itemStartY -= splitBarPrefab.rectTransform.rect.height + ITEM_SPACE_Y;
                        currentScrollHeight += splitBarPrefab.rectTransform.rect.height + ITEM_SPACE_Y;
                    }

                    for (int j = 0; j < list[i].stepList.Count; j++)
                    {
                        // The break after a match means only the first config entry with that id
                        // is used; a step ID with no match adds nothing.
                        for (int k = 0; k < tmpStoryConfig.Length; k++)
                        {
                            if (tmpStoryConfig[k].id == list[i].stepList[j])
                            {
                                // Steps with textpos 0 or less, or with neither text nor voice,
                                // draw nothing in the history; textpos values other than 1 and 2
                                // also draw nothing.
                                if (tmpStoryConfig[k].textpos > 0 && (!string.IsNullOrEmpty(tmpStoryConfig[k].text) || !string.IsNullOrEmpty(tmpStoryConfig[k].voice)))
                                {
                                    if (tmpStoryConfig[k].textpos == 1) // 角色文字
                                    {
                                        GameObject tmpGirlTextItem = null;
                                        // Text wins over voice: a step with both is shown as a
                                        // text bubble, and the audio prefab is used only for
                                        // voice-only steps.
                                        if (!string.IsNullOrEmpty(tmpStoryConfig[k].text)) // 文字
                                        {
                                            tmpGirlTextItem = Instantiate(girlItemPrefab.gameObject, itemScroll.content.transform);
                                        }
                                        else if (!string.IsNullOrEmpty(tmpStoryConfig[k].voice)) // 语音
                                        {
                                            tmpGirlTextItem = Instantiate(girlAudioItemPrefab.gameObject, itemScroll.content.transform);
                                        }
                                        if (tmpGirlTextItem == null) break;
                                        tmpGirlTextItem.transform.localScale = Vector3.one;
                                        // The x offset is the icon width read from the text
                                        // prefab, and voice bubbles use it too.
                                        tmpGirlTextItem.transform.localPosition = new Vector3(girlItemPrefab.GetIconWidth(), itemStartY, 0f);
                                        YJUiMessageChatItem tmpGirlItem = tmpGirlTextItem.GetComponent<YJUiMessageChatItem>();
                                        tmpGirlItem.Init();
                                        tmpGirlItem.SetData(tmpStoryConfig[k].text, tmpStoryConfig[k].voice);
                                        ConfigDefYJ.YJCharacter tmpCharacterConfig = MyGirl.configMgr.yj.GetCharacter(girlID);
                                        if (tmpCharacterConfig != null)
                                        {
                                            tmpGirlItem.SetIcon(MyGirl.resourcesMgr.load.GetIconResources(tmpCharacterConfig.icon));
                                        }
                                        itemList.Add(tmpGirlItem);

                                        // Cursor and total advance by the bubble's height as read
                                        // after SetData; e.g. a 120-high bubble puts the next
                                        // entry 140 lower.
                                        itemStartY -= tmpGirlItem.GetHeight() + ITEM_SPACE_Y;
                                        currentScrollHeight += tmpGirlItem.GetHeight() + ITEM_SPACE_Y;
                                    }
                                    else if (tmpStoryConfig[k].textpos == 2) // 自己的文字
                                    {
                                        GameObject tmpMyItem = Instantiate(myItemPrefab.gameObject, itemScroll.content.transform);
                                        tmpMyItem.transform.localScale = Vector3.one;
                                        // The player's bubbles sit at x = scrollWidth, the
                                        // captured content width, and get no icon.
                                        tmpMyItem.transform.localPosition = new Vector3(scrollWidth, itemStartY, 0f);
                                        YJUiMessageChatItem tmpMyItemScript = tmpMyItem.GetComponent<YJUiMessageChatItem>();
                                        tmpMyItemScript.Init();
                                        tmpMyItemScript.SetData(tmpStoryConfig[k].text, tmpStoryConfig[k].voice);
                                        itemList.Add(tmpMyItemScript);

                                        itemStartY -= tmpMyItemScript.GetHeight() + ITEM_SPACE_Y;
                                        currentScrollHeight += tmpMyItemScript.GetHeight() + ITEM_SPACE_Y;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }

            // Once the total passes the content's current height, the content is resized to the
            // total and raised by the difference to bring the latest entries into view. E.g. a
            // rect height of 600 and a total of 650 give a new height of 650 and a 50 upward
            // shift.
            if (currentScrollHeight > itemScroll.content.rect.height)
            {
                float tmpDelta = currentScrollHeight - itemScroll.content.rect.height;
                itemScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
                Vector3 tmpScrollPos = itemScroll.content.transform.localPosition;
                tmpScrollPos.y += tmpDelta;
                itemScroll.content.transform.localPosition = tmpScrollPos;
            }

            // Reached only when the history was drawn, and only after every entry is on screen.
            MyGirl.sceneMgr.yj.stroyMsg.weiXin.CheckContinueSelect(girlID);
        }
    }

    /// <summary>
    /// Appends one story step live. Messages for a character other than the open one, or any
    /// message while none is open, are dropped.
    /// </summary>
    public void AddChat(int _girlID, int _eventID, int _stroyID, int _step)
    {
        if (girlID != 0 && _girlID == girlID) // 是当前角色消息才会接受
        {
            ConfigDefYJ.YJStory[] tmpStoryConfig = MyGirl.configMgr.yj.GetStroyInfo(_stroyID.ToString());
            if (tmpStoryConfig != null && girlItemPrefab != null && girlAudioItemPrefab && myItemPrefab != null)
            {
                for (int j = 0; j < tmpStoryConfig.Length; j++)
                {
                    if (tmpStoryConfig[j].id == _step)
                    {
                        // A step that qualifies as a message is drawn. Otherwise, if it has
                        // choices in textselect, the option bar is filled instead, so a step with
                        // both displayable text and choices shows only the message.
                        if (tmpStoryConfig[j].textpos > 0 && (!string.IsNullOrEmpty(tmpStoryConfig[j].text) || !string.IsNullOrEmpty(tmpStoryConfig[j].voice)))
                        {
                            if (tmpStoryConfig[j].textpos == 1) // 角色文字
                            {
                                GameObject tmpGirlTextItem = null;
                                if (!string.IsNullOrEmpty(tmpStoryConfig[j].text)) // 文字
                                {
                                    tmpGirlTextItem = Instantiate(girlItemPrefab.gameObject, itemScroll.content.transform);
                                }
                                else if (!string.IsNullOrEmpty(tmpStoryConfig[j].voice)) // 语音
                                {
                                    tmpGirlTextItem = Instantiate(girlAudioItemPrefab.gameObject, itemScroll.content.transform);
                                }
                                if (tmpGirlTextItem != null)
                                {
                                    tmpGirlTextItem.transform.localScale = Vector3.one;
                                    // Same left offset as in the history replay, so live and
                                    // replayed bubbles line up.
                                    tmpGirlTextItem.transform.localPosition = new Vector3(girlItemPrefab.GetIconWidth(), itemStartY, 0f);
                                    YJUiMessageChatItem tmpGirlItem = tmpGirlTextItem.GetComponent<YJUiMessageChatItem>();
                                    tmpGirlItem.Init();
                                    tmpGirlItem.SetData(tmpStoryConfig[j].text, tmpStoryConfig[j].voice);
                                    ConfigDefYJ.YJCharacter tmpCharacterConfig = MyGirl.configMgr.yj.GetCharacter(girlID);
                                    if (tmpCharacterConfig != null)
                                    {
                                        tmpGirlItem.SetIcon(MyGirl.resourcesMgr.load.GetIconResources(tmpCharacterConfig.icon));
                                    }
                                    itemList.Add(tmpGirlItem);

                                    itemStartY -= tmpGirlItem.GetHeight() + ITEM_SPACE_Y;
                                    currentScrollHeight += tmpGirlItem.GetHeight() + ITEM_SPACE_Y;
                                }
                            }
                            else if (tmpStoryConfig[j].textpos == 2) // 自己的文字
                            {
                                GameObject tmpMyItem = Instantiate(myItemPrefab.gameObject, itemScroll.content.transform);
                                tmpMyItem.transform.localScale = Vector3.one;
                                tmpMyItem.transform.localPosition = new Vector3(scrollWidth, itemStartY, 0f);
                                YJUiMessageChatItem tmpMyItemScript = tmpMyItem.GetComponent<YJUiMessageChatItem>();
                                tmpMyItemScript.Init();
                                tmpMyItemScript.SetData(tmpStoryConfig[j].text, tmpStoryConfig[j].voice);
                                itemList.Add(tmpMyItemScript);

                                itemStartY -= tmpMyItemScript.GetHeight() + ITEM_SPACE_Y;
                                currentScrollHeight += tmpMyItemScript.GetHeight() + ITEM_SPACE_Y;
                            }

                            // The check runs after each appended message against the content's
                            // rect height at that moment, so an overflowing list grows and shifts
                            // once for every message added.
                            if (currentScrollHeight > itemScroll.content.rect.height)
                            {
                                float tmpDelta = currentScrollHeight - itemScroll.content.rect.height;
                                itemScroll.content.sizeDelta = new Vector2(scrollWidth, currentScrollHeight);
                                Vector3 tmpScrollPos = itemScroll.content.transform.localPosition;
                                tmpScrollPos.y += tmpDelta;
                                itemScroll.content.transform.localPosition = tmpScrollPos;
                            }
                        }
                        else if (tmpStoryConfig[j].textselect != null && tmpStoryConfig[j].textselect.Count > 0)
                        {
                            msgBar.CreateSelectList(tmpStoryConfig[j], _girlID, _eventID, _stroyID);
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds a centred bar below the last entry and does nothing while no bubble exists. It advances
    /// the cursor and total but does not resize the content; that happens when the next appended
    /// message overflows.
    /// </summary>
    public void DrawSplitLine()
    {
        if (splitBarPrefab != null && itemList.Count > 0) // 画分隔线
        {
            GameObject tmpSplit = Instantiate(splitBarPrefab.gameObject, itemScroll.content.transform);
            tmpSplit.transform.localScale = Vector3.one;
            tmpSplit.transform.localPosition = new Vector3(scrollWidth / 2f - splitBarPrefab.rectTransform.rect.width / 2f, itemStartY, 0f);
            splitBarList.Add(tmpSplit);

            itemStartY -= splitBarPrefab.rectTransform.rect.height + ITEM_SPACE_Y;
            currentScrollHeight += splitBarPrefab.rectTransform.rect.height + ITEM_SPACE_Y;
        }
    }
}
