/*
 * Builds the shop's row of tab buttons and keeps one of them highlighted. Init gives each button a
 * fixed tab type by its position in the list, then hides or shows two of the buttons using login
 * and network flags. BtnSelect takes a type, selects the matching button and unselects the rest.
 * Selecting a button is what opens its page, so BtnSelect also drives page switching.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YJUiShopBtnBar : MonoBehaviour
{
    public Image bgImg;
    public List<YJUiShopBtnBarBtn> btnList;

    public enum BtnType
    {
        NULL,
        RMB,
        MONEY,
        EQUIP,
        CHARACTER_EQUIP,
        FREE_IAD,
    }

    public void Init()
    {
        if (btnList != null)
        {
            // Types are given out by index: btnList[0] gets RMB, btnList[1] gets MONEY, and so on.
            // NULL is never given out here, so any button past the fifth keeps the NULL type that
            // its own Init set.
            List<BtnType> list = new List<BtnType>()
            {
                BtnType.RMB,
                BtnType.MONEY,
                BtnType.EQUIP,
                BtnType.CHARACTER_EQUIP,
                BtnType.FREE_IAD
            };

            for (int i = 0; i < btnList.Count; ++i)
            {
                btnList[i].Init();
                if(i < list.Count)
                {
                    btnList[i].SetData(list[i]);
                    // 如果是游客登录   没有角色装备
                    if (MyGirl.dataMgr.stroy.IsYKQ() && btnList[i].GetBtnType() == BtnType.CHARACTER_EQUIP)
                    {
                        btnList[i].gameObject.SetActive(false);
                    }

                    // 如果iad开关开启  显示自由获得按钮
                    if (MyGirl.dataMgr.net.iadShow && btnList[i].GetBtnType() == BtnType.FREE_IAD)
                    {
                        // This is the only branch that activates the FREE_IAD button. When the
                        // flag is off, the button keeps whatever active state it has in the scene.
                        btnList[i].gameObject.SetActive(true);
                    }
                }
            }
        }
    }

    public void Clear()
    {

    }

    public void UpdateUi()
    {

    }

    public void BtnSelect(BtnType _btnType)
    {
        if (btnList != null)
        {
            for (int i = 0; i < btnList.Count; ++i)
            {
                // Every button whose type matches is selected. If two buttons shared a type, each
                // would open its page in turn.
                if(btnList[i].GetBtnType() == _btnType)
                {
                    btnList[i].Select();
                }
                else
                {
                    btnList[i].Unselect();
                }
            }
        }
    }

    /// <summary>
    /// Width of the background image. The equipment lists add it to their scroll content so the
    /// last items can scroll clear of this bar.
    /// </summary>
    public float GetWidth()
    {
        return bgImg.rectTransform.rect.width;
    }
}
