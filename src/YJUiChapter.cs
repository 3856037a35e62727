/*
 * Groups the chapter screen's six sub-panels and drives them together. Init initializes every
 * panel and then closes the screen. Open closes all panels, reopens only the index and shows the
 * screen; Close hides all panels and the screen. Run passes frame time only to the animation
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapter : MonoBehaviour
{
    public YJUiChapterIndex index;
    public YJUiChapterNodeInfo nodeInfo;
    public YJUiChapterSelect selectPage;
    public YJUiChapterSelectCharacter selectCharacter;
    public YJUiChapterAnimation animation;
    public YJUiChapterFinish finish;

    //初始化
    public void Init()
    {
        index.Init();
        nodeInfo.Init();
        selectPage.Init();
        selectCharacter.Init();
        animation.Init();
        finish.Init();
        Close();
    }

    //运行
    public void Run(float _time)
    {
        if (animation != null)
        {
            animation.Run(_time);
        }
    }

    //清空
    public void Clear()
    {
        index.Close();
        nodeInfo.Close();
        selectPage.Close();
        selectCharacter.Close();
        animation.Close();
        finish.Close();
    }

    public void UpdateUi()
    {
        // Role info is refreshed before the index runs its own update.
        UpdateRoleInfo();
        index.UpdateUi();
    }

    public void UpdateRoleInfo()
    {
        index.UpdateRoleInfo();
    }

    public void Open()
    {
        Clear();
        index.Open();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }
}
