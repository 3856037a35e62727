/*
 * Implements the charge dialog: the player picks an area tab, taps a payment option, then confirms
 * or cancels. Each option's TipPage4Item reports its mode through SceneTip.SelectChargeMode, which
 * calls SelectMode here to store the mode and move the selection marker under the option. Confirm
 * needs a chosen mode, passes it to the SDK manager, then lets SceneTip finish as an OK press;
 * cancel goes through SceneTip as a Cancel press.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class SceneTipPage4 : MonoBehaviour
{
    public Text tipText;
    public List<Sprite> IconList;
    public TipPage4Item[] img;
    public Button BtnGoTo;
    public Button BtnCancel;

    public Button[] ChargeArea;
    public GameObject[] ChargeAreaItem;

    public GameObject SelectItem;

    private int _areaIndex = 0;
    private int _shopid;
    private string _chargeMode = string.Empty;

    private string _appid = string.Empty;

    public void Init()
    {
        for (int i = 0; i < IconList.Count; i++)
        {
            var item = img[i];
            item.Init();
        }

        BtnCancel.onClick.AddListener(CancelClick);
        this.BtnGoTo.onClick.AddListener(GoBtnClick);

        // Three area buttons are wired, each to the matching entry of ChargeAreaItem.
        ChargeArea[0].onClick.AddListener(ChangeArea0);
        ChargeArea[1].onClick.AddListener(ChangeArea1);
        ChargeArea[2].onClick.AddListener(ChangeArea2);

        // Area 0 starts selected, so its items show and the marker starts hidden.
        ChargeArea[0].Select();
        ChangeArea0();
    }

    public void SetData(int _sid, string _tip = "")
    {
        tipText.text = "充值：" + _sid + " CNY";
        Debug.Log(_shopid + " :: " + _shopid);
        Debug.Log(_tip + " :: " + tipText.text);
    }

    public void SelectMode(string _mode, Vector3 _pos)
    {
        _chargeMode = _mode;
        if (!SelectItem.activeSelf)
        {
            SelectItem.SetActive(true);
        }
        // Only x follows the tapped option; the marker keeps its own y and z.
        SelectItem.transform.localPosition = new Vector3(_pos.x, SelectItem.transform.localPosition.y, SelectItem.transform.localPosition.z);
    }

    public void GoBtnClick()
    {
        // With no mode chosen, a plain tip asks for one and this page stays open.
        if (string.IsNullOrEmpty(_chargeMode))
        {
            MyGirl.sceneMgr.tip.OpenTip("请选择支付方式", true);
            return;
        }
        MyGirl.sdkMgr.ConfirmChargeMode(this._chargeMode);
        MyGirl.sceneMgr.tip.OkBtnClick();
    }

    public void XDNABind()
    {
        if (MyGirl.sdkMgr.xdna != null)
        {
            MyGirl.sdkMgr.xdna.BindAccount();
        }
    }

    public void CancelClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.tip.CancelBtnClick();
    }

    public void ChangeArea0()
    {
        _areaIndex = 0;
        HideAreaItem();
        ChargeAreaItem[_areaIndex].SetActive(true);
        // The marker hides on a tab change, but _chargeMode keeps its last value.
        SelectItem.SetActive(false);
    }
    public void ChangeArea1()
    {
        _areaIndex = 1;
        HideAreaItem();
        ChargeAreaItem[_areaIndex].SetActive(true);
        SelectItem.SetActive(false);
    }
    public void ChangeArea2()
    {
        _areaIndex = 2;
        HideAreaItem();
        ChargeAreaItem[_areaIndex].SetActive(true);
        SelectItem.SetActive(false);
    }

    private void HideAreaItem()
    {
        foreach (var item in ChargeAreaItem)
        {
            item.SetActive(false);
        }
    }
}

/// <summary>
/// One payment option. Its mode starts as the name of its icon sprite, and SetInfo can replace the
/// icon, the mode and the minimum.
/// </summary>
public class TipPage4Item : MonoBehaviour
{
    public Image icon;
    public Button select;
    public int ChargeMin;
    bool isInit;
    string chargeMode;

    public void Init()
    {
        isInit = true;
        chargeMode = icon.sprite.name;
        select.onClick.AddListener(SelectInfo);
    }

    public void SetInfo(Sprite _icon, string _mode, int _min)
    {
        icon.sprite = _icon;
        chargeMode = _mode;
        this.ChargeMin = _min;
        
    }

    public void SelectInfo()
    {
        Debug.Log(chargeMode);
        MyGirl.sceneMgr.tip.SelectChargeMode(chargeMode, this.transform.localPosition);
    }

    public bool GetIsInit()
    {
        return isInit;
    }
}
