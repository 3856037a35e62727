/*
 * One chat bubble holding either text or audio. SetData picks the type, with text taking
 * precedence when both are given. For text, it estimates the bubble height from the character
 * count and resizes the text and background. Clicking an audio bubble plays its clip through the
 * message screen's audio player.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessageChatItem : MonoBehaviour
{
    private enum ItemType
    {
        NULL,
        TEXT,
        AUDIO,
    }

    public Image itemImg;   // 背景图片
    public Button itemBtn;  // 背景按钮
    public RawImage icon;   // 头像
    public Text contentText;    // 文字内容

    private ItemType itemType;  // 项类型
    private string audioName;

    // 初始化
    public void Init()
    {
        if (itemBtn != null)
        {
            itemBtn.onClick.AddListener(ItemBtnClick);
        }

        if (contentText != null)
        {
            contentText.text = "";
        }

        itemType = ItemType.NULL;
        audioName = "";
    }

    private void ItemBtnClick()
	{
		// Text bubbles and bubbles without an audio name ignore clicks.
		if (itemType == ItemType.AUDIO && string.IsNullOrEmpty(audioName) == false)
		{
			MyGirl.sceneMgr.yj.ui.message.audio.PlayAudio(audioName);
		}
	}

    // 设置数据
    public void SetData(string _context, string _audio)
    {
		if (string.IsNullOrEmpty(_context) == false)
		{
			itemType = ItemType.TEXT;

			if (contentText != null)
			{
				contentText.text = _context;

				// Characters per line are the rect width divided by the font size, in integer
				// steps. With width 300 and fontSize 30, that is 10 per line, so 25 characters
				// give 2 full lines plus 1 for the remainder, making 3 lines. The height is then 3
				// times the current rect height.
				int width = (int)contentText.rectTransform.rect.width / contentText.fontSize;
				int line = _context.Length / width;
				if (_context.Length % width > 0)
				{
					line += 1;
				}
				float height = line * contentText.rectTransform.rect.height;
				contentText.rectTransform.sizeDelta = new Vector2(contentText.rectTransform.rect.width, height);

				// The background keeps its width and takes the new text height.
				itemImg.rectTransform.sizeDelta = new Vector2(itemImg.rectTransform.rect.width, contentText.rectTransform.rect.height);
			}
		}
		else if (string.IsNullOrEmpty(_audio) == false)
		{
			itemType = ItemType.AUDIO;

			audioName = _audio;
		}
    }

    // 设置头像
    public void SetIcon(Texture _texture)
    {
        if (icon != null)
        {
            icon.texture = _texture;
        }
    }

    // 获取高度
    public float GetHeight()
    {
        // Returns the taller of the bubble and the avatar, or the bubble's height when there is no
        // avatar.
        if (icon != null)
        {
            if (itemImg.rectTransform.rect.height < icon.rectTransform.rect.height)
            {
                return icon.rectTransform.rect.height;
            }
            else
            {
                return itemImg.rectTransform.rect.height;
            }
        }
        else
        {
            return itemImg.rectTransform.rect.height;
        }
    }
    
    // 获取头像宽度
    public float GetIconWidth()
    {
        if (icon != null)
        {
            return icon.rectTransform.rect.width;
        }
        else
        {
            return 0;   // 没有头像时返回0
        }
    }
}
