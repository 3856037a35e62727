/*
 * One reward entry on the free-ad page, tied to an activity record. Init stores the record and
 * draws it. SetData swaps in the record with the same ID from a fresh list and redraws. UpdateUi
 * shows progress as current/target for the two ad activity types, the reward's name, amount and
 * icon, and a button sprite chosen by claim state. Only the claimable state gets a click handler,
 * which sends the activity prize command.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YJUiShopIADItem : MonoBehaviour
{
    public Text day;
    public Text desc;
    public RawImage icon;
    public Image btnimg;
    public Button getReward;

    public System.Collections.Generic.List<Sprite> itemStateIcon;
    private YJDataActivityItem _actData;

    public void Init(YJDataActivityItem _data)
    {
        _actData = _data;
        UpdateUi();
    }

    public void SetData(System.Collections.Generic.List<YJDataActivityItem> _data)
    {
        foreach (var item in _data)
        {
            // Records are matched by ID. If nothing matches, the old record is kept and drawn
            // again.
            if(_actData.ID == item.ID)
            {
                // 赋值
                _actData = item;
            }
        }
        UpdateUi();
    }

    public void Run(float _time)
    {

    }

    public void UpdateUi()
    {
        //天数刷新
        if (_actData.type == (int)ConfigDefYJ.SeverActivityType.IadShow)
        {
            // Activity types other than these two leave the progress text unchanged.
            day.text = "观看次数 (" + _actData.currentVal + "/" + _actData.targetVal + ")";
        }
        else if(_actData.type == (int)ConfigDefYJ.SeverActivityType.IadAction)
        {
            day.text = "點廣告次数 (" + _actData.currentVal + "/" + _actData.targetVal + ")";
        }
        //奖励刷新
        if (!string.IsNullOrEmpty(_actData.prize))
        {
            // The prize string is split on ';' into entries, and each entry is split on ',' into
            // an equipment ID and a count. Every entry writes to the same text and icon, so only
            // the last entry stays visible.
            List<string> reward = MyGirl.utilString.CutString(_actData.prize, ';');

            if (reward !=null && reward.Count>0)
            {
                for(int i=0;i< reward.Count; i++)
                {
                    List<int> rewardInfo = MyGirl.utilString.CutStringToInt(reward[i], ',');
                    ConfigDefYJ.YJEquip equipCfg_1 = MyGirl.configMgr.yj.GetEquip(rewardInfo[0]);
                    desc.text = equipCfg_1.name+" x"+rewardInfo[1].ToString();
                    icon.texture = MyGirl.resourcesMgr.load.GetIconResources(equipCfg_1.icon);
                }
            }
        }

        //按钮刷新
        getReward.onClick.RemoveAllListeners();
        // Listeners are removed first, so repeated redraws leave at most one claim handler. The
        // sprites are picked by index: 0 for cannot claim, 2 for claimable and 1 for claimed, so
        // itemStateIcon needs at least three entries.
        if (_actData.state == (int)YJDataActivity.ItemState.CANNOT_GET)
        {
            btnimg.sprite= itemStateIcon[0];
        }
        else if (_actData.state == (int)YJDataActivity.ItemState.CAN_GET)
        {
            btnimg.sprite = itemStateIcon[2];
            getReward.onClick.AddListener(GetIADActReward);
        }
        else if (_actData.state == (int)YJDataActivity.ItemState.GETED)
        {
            btnimg.sprite = itemStateIcon[1];
        }
    }

    //领取奖励
    public void GetIADActReward()
    {
        // Sends the claim for this item's activity ID only.
        MyGirl.commandMgr.yj.ActivityPrize(_actData.ID);
    }
    
    public int GetIADActID() {
        return _actData.ID;
    }

    public float GetWidth()
    {
        // The size comes from this object's own RectTransform. The page reads it from the prefab
        // to space its items.
        return this.GetComponent<RectTransform>().rect.width;
    }

    public float GetHeight()
    {
        return this.GetComponent<RectTransform>().rect.height;
    }
}
