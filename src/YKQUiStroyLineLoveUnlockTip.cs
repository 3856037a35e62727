using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// YuanKQ ，  StroyLine 界 的 爱 解 提示
/// </summary>
public class YKQUiStroyLineLoveUnlockTip : MonoBehaviour
{
    //ui 相关 
    public Button closeBtn;    //关闭 按钮
    public Button dailyBtn;    //前往 交互 按钮
    public Text tipText;  //  获得路线 提示----text


    //  初始化 
    public void Init()
    {
        tipText.text = "";
        // Call Init only once. Each call adds another listener, so a later click would run the
        // handler more than once.
        closeBtn.onClick.AddListener(CloseBtnClick);
        dailyBtn.onClick.AddListener(DailyBtnClick);
    }

    //  关闭按钮 点击回调函数 
    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();    //播放  按钮音效
        Hide();  // 关闭 UI提示
    }

    //  前往 交互 按钮 点击回调 函数
    private void DailyBtnClick()
    {
        // Read the need type first. The unlock tip's Hide sets it back to 0, so it has to be taken
        // before any step that may hide that panel.
        int backType = MyGirl.sceneMgr.ykq.ui.stroyLine.unlockTip.GetNeedType();  // 获取  解锁需求 类型
        MyGirl.sound.PlayBtnSound();  // 按钮 音效播放
        MyGirl.sceneMgr.ykq.ui.stroyLine.BackBtnClick();  //模拟 返回 按钮 点击
        MyGirl.sceneMgr.ykq.ui.index.videoBg.Pause();     //  主界面 初步关闭 背景视频 播放
        // 0 means nothing listed was unmet, so the activity screen opens with its default page.
        if (backType != 0)
        {
            MyGirl.sceneMgr.ykq.ui.daily.Show(backType);  //打开 交互界面 同时 让该界面 停留 在 已取得的爱的总类别
        }
        else
        {
            MyGirl.sceneMgr.ykq.ui.daily.Show();  //自动填充 模式 -默认打开交互 --自动填充 模式
        }

        MyGirl.sceneMgr.ykq.ui.index.live.HideTip(true);   // 隐藏 主界面live 动画 中的 tip 界
    }

    //  显示
    public void Show()
    {
        this.gameObject.SetActive(true);
    }

    //  隐藏 界 面
    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
    //  设置 数据 
    public void SetData(string _tip)
    {
        tipText.text = _tip;
    }
}
