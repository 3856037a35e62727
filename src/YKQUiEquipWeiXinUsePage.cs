/*
 * Variant of the equipment use dialog that also asks for a text entry typed twice. Besides
 * choosing an amount between 1 and the owned count, the player fills two input fields whose titles
 * and placeholders come from localized texts set in Init. Use goes through only when the amount is
 * positive, both fields are non-empty and the two match exactly. In that case UseWeiXinEquip
 * receives the item ID, the amount and the entered text, and the page closes. Each failed check
 * shows its own tip and leaves the page open.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEquipWeiXinUsePage : MonoBehaviour
{
    public Text inputWeiXinTitleText;
    public Text againInputWeiXinTitleText;
    public Text nameText;
    public Text countText;
    public Text descText;
    public InputField useInput;
    public Button closeBtn;
    public Button useBtn;
    public Button addBtn;
    public Button reduceBtn;
    public InputField weiXinText;
    public InputField weiXinAgainText;
    public Text tipText;

    //点击关闭按钮
    public delegate void PageBtnClick();
    public PageBtnClick closeClickFun;

    YKQUiEquipItem equipItem;
    Vector3 equipScale = new Vector3(0.8f, 0.8f, 0);
    const float EQUIP_X = -216f;
    const float EQUIP_Y = 203f;

    int useCount;

    YKQDataEquipItem data;

    public void Init()
    {
        nameText.text = "";
        countText.text = "";
        descText.text = "";
        useInput.text = "";
        weiXinText.text = "";
        // The same localized text is used as the placeholder and as the title above each field, so
        // the two always read alike.
        weiXinText.placeholder.GetComponent<Text>().text = MyGirl.language.ykq.Equip(7);
        weiXinAgainText.text = "";
        weiXinAgainText.placeholder.GetComponent<Text>().text = MyGirl.language.ykq.Equip(8);

        inputWeiXinTitleText.text = MyGirl.language.ykq.Equip(7);
        againInputWeiXinTitleText.text = MyGirl.language.ykq.Equip(8);
        // The tip line is set once here; SetData does not change it.
        tipText.text = MyGirl.language.ykq.Equip(3);

        useInput.onValueChanged.AddListener(UseInpuChange);
        closeBtn.onClick.AddListener(CloseBtnClick);
        useBtn.onClick.AddListener(UseBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);

        useCount = 1;
    }

    /// <summary>
    /// Same clamping as the plain use page. With 4 owned, "10" becomes 4, and text that isn't a
    /// number, or an empty field, resets the amount to 1. With nothing owned, the field is forced
    /// to 0.
    /// </summary>
    void UseInpuChange(string _input)
    {
        if (!string.IsNullOrEmpty(_input))
        {
            if (data.count > 0)
            {
                int theInput = 0;
                if (Int32.TryParse(_input, out theInput))
                {
                    if (theInput > data.count)
                    {
                        useCount = data.count;
                    }
                    else
                    {
                        useCount = theInput;
                    }

                    useInput.text = useCount.ToString();
                }
                else
                {
                    if (data.count > 0)
                    {
                        useCount = 1;
                        useInput.text = useCount.ToString();
                    }
                    else
                    {
                        useInput.text = data.count.ToString();
                    }
                }
            }
            else
            {
                useInput.text = data.count.ToString();
            }
        }
        else
        {
            if (data.count > 0)
            {
                useCount = 1;
                useInput.text = useCount.ToString();
            }
            else
            {
                useInput.text = data.count.ToString();
            }
        }
    }

    void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (closeClickFun != null)
        {
            closeClickFun();
        }
    }

    void UseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // The checks run in order: empty first field, empty second field, then mismatch, each with
        // its own tip. Unlike the plain use page, a zero useCount does nothing here, not even
        // closing the page.
        if (useCount > 0)
        {
            if (string.IsNullOrEmpty(weiXinText.text))
            {
                MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Equip(4), true);
            }
            else
            {
                if (string.IsNullOrEmpty(weiXinAgainText.text))
                {
                    MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Equip(5), true);
                }
                else
                {
                    // Uses exact ordinal string equality, so different letter case or a trailing
                    // space counts as a mismatch.
                    if (weiXinText.text != weiXinAgainText.text)
                    {
                        MyGirl.sceneMgr.tip.OpenTip(MyGirl.language.ykq.Equip(6), true);
                    }
                    else
                    {
                        // The page closes only after a successful send; every refusal above keeps
                        // it open so the fields can be corrected.
                        MyGirl.commandMgr.ykq.UseWeiXinEquip(data.ID, useCount, weiXinText.text);
                        if (closeClickFun != null)
                        {
                            closeClickFun();
                        }
                    }
                }
            }
        }
    }

    void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (data.count > 0)
        {
            // Add stops at the owned count and reduce stops at 1, so useCount stays within
            // 1..count whenever something is owned.
            if ((useCount + 1) <= data.count)
            {
                useCount++;
                useInput.text = useCount.ToString();
            }
        }
    }

    void ReduceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (data.count > 0)
        {
            if ((useCount - 1) >= 1)
            {
                useCount--;
                useInput.text = useCount.ToString();
            }
        }
    }

    public void SetData(YKQDataEquipItem _data)
    {
        // Keeps the caller's object rather than a copy, so the clamping reads whatever count that
        // object currently holds.
        data = _data;

        ConfigDefYKQ.YKQEquip configEquip = MyGirl.configMgr.ykq.GetEquip(_data.ID);
        if (configEquip != null)
        {
            nameText.text = configEquip.name;
            descText.text = configEquip.des;
        }

        List<string> param = new List<string>();
        param.Add(_data.count.ToString());
        countText.text = MyGirl.language.ykq.Equip(2, param);

        if (data.count > 0)
        {
            useInput.text = useCount.ToString();
        }
        else
        {
            useInput.text = data.count.ToString();
        }

        // A fresh slot is spawned under this page on each SetData, at local Y 203 rather than the
        // plain page's 113. It hides its count, so only the icon and name show.
        if (MyGirl.sceneMgr.ykq.resources.equipItem != null)
        {
            GameObject obj = GameObject.Instantiate(MyGirl.sceneMgr.ykq.resources.equipItem, transform);
            obj.transform.localScale = equipScale;
            obj.transform.localPosition = new Vector3(EQUIP_X, EQUIP_Y, 0);
            equipItem = obj.GetComponent<YKQUiEquipItem>();
            equipItem.Init();
            equipItem.SetIsShowCount(false);
            equipItem.SetData(_data);
        }
    }
}
