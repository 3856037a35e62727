/*
 * Equipment screen whose code only switches its own GameObject on and off; UpdateUi does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一刻钱，装备界面脚本
/// </summary>

public class YKQUiEquip : MonoBehaviour
{
    //初始化
    public void Init()
    {
        Hide();
    }

    //显示
    public void Show()
    {
        gameObject.SetActive(true);
    }

    //隐藏
    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //刷新界面
    public void UpdateUi()
    {
    }
}
