/*
 * Shows the result panel after a story event. Init fills the titles, prepares the fixed value and
 * equip slots and hides the panel. Open clears and hides every slot, shows the panel and asks the
 * guide to check itself. SetData then opens one slot per reward, so it must follow Open, whose
 * clear would hide what SetData filled. The OK button plays the click sound and closes the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroySettlement : MonoBehaviour
{
    public Text valueTitleText;
    public Text equipTitleText;
    public Text stroyNameText;

    public Button okBtn;
    public List<YJUiStroySettlementValue> valueList;
    public List<YJUiStroySettlementEquip> equipList;

    public void Init()
    {
        valueTitleText.text = "总计：";
        equipTitleText.text = "奖励：";
        okBtn.onClick.AddListener(OkBtnClick);

        if (valueList != null)
        {
            for (int i = 0; i < valueList.Count; i++)
            {
                valueList[i].Init();
            }
        }

        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].Init();
            }
        }

        Close();
    }

    /// <summary>
    /// 按钮点击事件
    /// </summary>
    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        Close();
    }

    private void Clear()
    {
        stroyNameText.text = "";

        if (valueList != null)
        {
            for (int i = 0; i < valueList.Count; i++)
            {
                valueList[i].Close();
            }
        }

        if (equipList != null)
        {
            for (int i = 0; i < equipList.Count; i++)
            {
                equipList[i].Close();
            }
        }
    }

    public void Open()
    {
        Clear();
        gameObject.SetActive(true);

        MyGirl.sceneMgr.yj.ui.guide.CheckGuide();
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    public void SetData(TalsaTo.Reward _reward, TalsaTo.ItemInfo[] _equip, int _stroyID, int _eventID)
    {
        // Value slots fill in the order crystal, money, favor. Zero or negative amounts are
        // skipped, so the slots stay packed from index 0, and amounts beyond the slot count are
        // dropped.
        if (_reward != null && valueList != null && valueList.Count > 0)
        {
            int valueIndex = 0;

            if (_reward.crystal > 0 && valueIndex < valueList.Count)
            {
                valueList[valueIndex].Open();
                valueList[valueIndex].SetDiamond(_reward.crystal);
                valueIndex += 1;
            }

            if (_reward.money > 0 && valueIndex < valueList.Count)
            {
                valueList[valueIndex].Open();
                valueList[valueIndex].SetMoney(_reward.money);
                valueIndex += 1;
            }

            if (_reward.favor > 0 && valueIndex < valueList.Count)
            {
                valueList[valueIndex].Open();
                valueList[valueIndex].SetFavor(_reward.favor);
                valueIndex += 1;
            }
        }

        if (_equip != null && equipList != null && equipList.Count > 0)
        {
            int equipIndex = 0;

            // One slot per item in the array; items past the last slot are not shown.
            for (int i = 0; i < _equip.Length; i++)
            {
                if (equipIndex < equipList.Count)
                {
                    equipList[equipIndex].Open();
                    equipList[equipIndex].SetData(_equip[i]);
                    equipIndex += 1;
                }
            }
        }

        // The title comes from the event config; if the event is missing, the name stays empty
        // from Clear.
        ConfigDefYJ.YJEventInfo eventInfo = MyGirl.configMgr.yj.GetEvent(_eventID);
        if (eventInfo != null)
        {
            stroyNameText.text = eventInfo.tile;
        }
    }
}
