/*
 * Container for the message screen. It owns the tab bar, girl list, chat and phone pages, and the
 * video and audio players, and it initializes and clears them together. Opening picks a tab
 * through the bar, and the bar then switches the girl list.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiMessage : MonoBehaviour
{
    public YJUiMyInfo myInfo;
    public Button backBtn;  // 返回按钮
    public YJUiMessageBtnBar btnBar;    // 切换消息列表类型按钮条
    public YJUiMessageGirlList girlList;  // 姑娘列表
    public YJUiMessageChatPage chatPage;    // 聊天界面
	public YJUiMessagePhonePage phonePage;    // 电话界面
	public YJUiMessageVideo video;
	public YJUiMessageAudio audio;

    // 初始化
    public void Init()
    {
        myInfo.Init();
        myInfo.SetData(YJUiMyInfo.MyInfoItemType.NULL, YJUiMyInfo.MyInfoItemType.NULL, YJUiMyInfo.MyInfoItemType.NULL);

        backBtn.onClick.AddListener(BackBtnClick);

        btnBar.Init();
        girlList.Init();
        chatPage.Init();
		phonePage.Init();
		video.Init();
		audio.Init();

        Close();
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);

        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.MESSAGE);
    }

	// 运行
	public void Run(float _time)
	{

	}

    // 清除
    public void Clear()
    {
        btnBar.Clear();
        girlList.Clear();
        chatPage.Clear();
		phonePage.Clear();
		video.Clear();
		audio.Clear();
    }

    // 打开，默认打开微信界面
    public void Open()
    {
        // The WeChat-style tab is the default.
        OpenWeiXin();
    }

    // 打开微信界面
    public void OpenWeiXin()
    {
        // Clear resets the bar's selection to NULL first, so the bar's "already selected" check
        // does not skip the switch when the screen is reopened.
        Clear();
        btnBar.SelectWeiXin();

        gameObject.SetActive(true);
    }

    // 打开电话界面
    public void OpenPhone()
    {
        Clear();
        btnBar.SelectPhone();

        gameObject.SetActive(true);
    }  

    // 关闭
    public void Close()
    {
        Clear();
		// Beyond Clear, Close also closes the chat and phone pages and stops any video.
		chatPage.Close();
		phonePage.Close();
		video.EndPlayVideo();
        gameObject.SetActive(false);
    }

    // 数据发生变化，更新界面
    public void UpdateUi()
    {
        UpdateRoleInfo();
    }

    // 更新个人信息
    public void UpdateRoleInfo()
    {
        myInfo.UpdateUi();
    }
}
