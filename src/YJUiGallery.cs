/*
 * Builds the gallery page. Init wires the back button and sets up the role info bar, video player,
 * button bar and video list, then leaves the page hidden. Open and OpenPhone clear the children,
 * preselect a tab (which rebuilds the video list through the bar) and show the page. Close clears
 * and hides it. The last three methods turn unlock and purchase results into tips.
 */
using UnityEngine;
using UnityEngine.UI;
public class YJUiGallery : MonoBehaviour{
    public Button backBtn;          //顶部返回按钮
    public YJUiMyInfo myInfo;       //角色信息
    public YJUiGalleryVideoPlay videoPlay;//视频播放
    public YJUiGalleryBtnBar btnBar;//底部菜单条
    public YJUiGalleryVideoList videoList;//视频列表
    //*************function************//
    public void Init()
    {
        this.backBtn.onClick.AddListener(this.BackBtnClick);
        this.myInfo.Init();
        this.myInfo.SetData(YJUiMyInfo.MyInfoItemType.EQUIP,YJUiMyInfo.MyInfoItemType.MONEY,YJUiMyInfo.MyInfoItemType.DIAMOND);
        // The player is given the gallery's parent, so its player and back-button objects are
        // created beside the gallery rather than inside it.
        videoPlay.Init(this.transform.parent);
        this.videoPlay.gameObject.SetActive(false);
        this.btnBar.Init();
        this.videoList.Init();
        this.Close();
        // In app mode the role info bar is hidden, and the button bar keeps only the HY tab.
        if (MyGirl.dataMgr.net.isapp)
        {
            this.myInfo.gameObject.SetActive(false);
        }
    }
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.GALLERY);
    }
    public void Run(float _time)
    {
    }
    public void Clear()
    {
        this.videoPlay.Clear();
        this.videoList.Clear();
        this.btnBar.Clear();
    }
    public void UpdateUi()
    {
        this.UpdateRoleInfo();
        this.videoList.UpdateUi();
    }
    public void UpdateRoleInfo()
    {
        this.myInfo.UpdateUi();
    }
    public void Open()
    {
        this.Clear();
        // Selecting a tab makes its button call videoList.Create, so the list is filled before the
        // page becomes visible.
        btnBar.BtnSelect(YJUiGalleryBtnBar.BtnType.HY);
        this.gameObject.SetActive(true);
    }
    public void OpenPhone()
    {
        this.Clear();
        btnBar.BtnSelect(YJUiGalleryBtnBar.BtnType.DH);
        this.gameObject.SetActive(true);
    }
    public void Close()
    {
        this.Clear();
        this.gameObject.SetActive(false);
    }
    /// --主机命令--///
    public void UnlockHYComplete()
    {
        MyGirl.sceneMgr.yj.ui.tip.Open1("回忆解锁成功",true,true);
    }
    public void UnlockHYFail(int _result)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.GalleryHYUnlockFail(_result);
    }
    public void BuyMomeryFail(int _result)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.GalleryBuyMomeryFail(_result);
    }
}
