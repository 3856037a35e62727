/*
 * Dialog for using some number of one equipment item. SetData shows the item's name, description
 * and owned count, and spawns a smaller copy of the item slot. The chosen amount is held in
 * useCount, which the text field and the add and reduce buttons keep between 1 and the owned
 * count. Pressing use sends UseEquip with that amount when it is positive, then calls
 * closeClickFun whether or not anything was sent. Init must run before SetData so the listeners
 * are wired and useCount starts at 1.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiEquipUsePage : MonoBehaviour
{
    public Text nameText;
    public Text countText;
    public Text descText;
    public InputField useInput;
    public Button closeBtn;
    public Button useBtn;
    public Button addBtn;
    public Button reduceBtn;

    //点击关闭按钮
    public delegate void PageBtnClick();
    public PageBtnClick closeClickFun;

    YKQUiEquipItem equipItem;
    Vector3 equipScale = new Vector3(0.8f, 0.8f, 0);
    const float EQUIP_X = -216f;
    const float EQUIP_Y = 113f;

    int useCount;

    YKQDataEquipItem data;

    public void Init()
    {
        nameText.text = "";
        countText.text = "";
        descText.text = "";
        useInput.text = "";

        useInput.onValueChanged.AddListener(UseInpuChange);
        closeBtn.onClick.AddListener(CloseBtnClick);
        useBtn.onClick.AddListener(UseBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);

        useCount = 1;
    }

    /// <summary>
    /// Clamps typed text to the owned count. With 5 owned, "9" becomes 5 and "3" stays 3, while
    /// text that isn't a number, or an empty field, resets the amount to 1. When nothing is owned,
    /// the field is forced to show 0 and useCount is left as it was. Writing the corrected text
    /// back raises onValueChanged again, but the value is then already in range, so it settles.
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

    public void UseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (useCount > 0)
        {
            MyGirl.commandMgr.ykq.UseEquip(data.ID, useCount);
        }

        if (closeClickFun != null)
        {
            closeClickFun();
        }
    }

    void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        if (data.count > 0)
        {
            // Stops at the owned count: with 3 owned and useCount at 3, pressing add changes
            // nothing.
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
            // The floor is 1, so these buttons can never lower the amount to zero.
            if ((useCount - 1) >= 1)
            {
                useCount--;
                useInput.text = useCount.ToString();
            }
        }
    }

    public void SetData(YKQDataEquipItem _data)
    {
        // Keeps a reference to the caller's object rather than a copy; the clamping and the add
        // and reduce buttons read its count.
        data = _data;

        ConfigDefYKQ.YKQEquip configEquip = MyGirl.configMgr.ykq.GetEquip(_data.ID);
        if (configEquip != null)
        {
            nameText.text = configEquip.name;
            descText.text = configEquip.des;
        }

        List<string> param = new List<string>();
        param.Add(_data.count.ToString());
        // The owned count is passed as the only parameter of the localized Equip(2) text.
        countText.text = MyGirl.language.ykq.Equip(2, param);

        if (data.count > 0)
        {
            useInput.text = useCount.ToString();
        }
        else
        {
            useInput.text = data.count.ToString();
        }

        // Each SetData spawns a new slot from the scene's equipItem prefab under this page, scaled
        // to 0.8 and placed at the fixed local position. The slot is told to hide its count before
        // SetData runs, so only the icon and name appear.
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
