/*
 * Tab bar that switches between the WeChat-style chat list and the phone list. selectType records
 * the current tab. Each switch closes the other tab's page, swaps the button sprites and tells the
 * girl list which list to show. The phone button is hidden when the story data reports IsYKQ.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessageBtnBar : MonoBehaviour
{
    // 消息列表类型
    private enum SelectType
    {
        /// <summary>
        /// NULL means no tab is selected, which is the state after Clear.
        /// </summary>
        NULL,
        WEIXIN, // 微信
        PHONE   // 电话
    }

    public Sprite weiXinSelectSprite;
    public Sprite weiXinNormalSprite;
    public Sprite phoneSelectSprite;
    public Sprite phoneNormalSprite;

    public Button weiXinBtn;
    public Image weiXinBtnImg;
    public Button phoneBtn;
    public Image phoneBtnImg;

    private SelectType selectType;

    // 初始化
    public void Init()
    {
        weiXinBtn.onClick.AddListener(WeiXinBtnClick);
        phoneBtn.onClick.AddListener(PhoneBtnClick);

		if (MyGirl.dataMgr.stroy.IsYKQ())
		{
			phoneBtn.gameObject.SetActive(false);
		}
		else
		{
			phoneBtn.gameObject.SetActive(true);
		}

        Clear();
    }

    // 微信按钮响应
    private void WeiXinBtnClick()
    {
        // A click on the tab already selected does nothing, so Clear is needed before the same tab
        // can be re-entered.
        if (selectType != SelectType.WEIXIN)
        {
            // The phone page is closed before switching, so it does not stay on top of the WeChat
            // list.
            MyGirl.sceneMgr.yj.ui.message.phonePage.Close();

            selectType = SelectType.WEIXIN;
            UpdateUi();
            MyGirl.sceneMgr.yj.ui.message.girlList.SelectWeiXin();
        }
    }

    // 电话按钮响应
    private void PhoneBtnClick()
    {
        if (selectType != SelectType.PHONE)
        {
            MyGirl.sceneMgr.yj.ui.message.chatPage.Close();

            selectType = SelectType.PHONE;
            UpdateUi();
            MyGirl.sceneMgr.yj.ui.message.girlList.SelectPhone();
        }
    }

    // 更新界面
    private void UpdateUi()
    {
        if (selectType == SelectType.WEIXIN)
        {
            weiXinBtnImg.sprite = weiXinSelectSprite;
            phoneBtnImg.sprite = phoneNormalSprite;
        }
        else if (selectType == SelectType.PHONE)
        {
            weiXinBtnImg.sprite = weiXinNormalSprite;
            phoneBtnImg.sprite = phoneSelectSprite;
        }
    }

    public void Clear()
    {
        selectType = SelectType.NULL;
        UpdateUi();
    }
	
	/// <summary>
	/// Public entry points that YJUiMessage uses to select a tab as if the button had been clicked.
	/// </summary>
	public void SelectWeiXin()
	{
		WeiXinBtnClick();
	}

	public void SelectPhone()
	{
		PhoneBtnClick();
	}

    // 当前选择的是否是微信
    public bool IsSelectWeiXin()
    {
        if (selectType == SelectType.WEIXIN)
        {
            return true;
        }

        return false;
    }
    
    // 当前选择的是否是电话
    public bool IsSelectPhone()
    {
        if (selectType == SelectType.PHONE)
        {
            return true;
        }

        return false;
    }
}
