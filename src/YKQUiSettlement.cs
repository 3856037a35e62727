/*
 * Shows the result of a finished event: a category icon, title and duration, one row per nonzero
 * stat change, and the reward equipment, where clicking an item opens a description tip. Init
 * prepares the child rows and hooks OK. A caller then fills the panel through SetEventData and
 * SetRewardData and calls Show. Clear returns everything to the empty state and destroys any open
 * tip, and OK also tells a still active story line that settlement is finished.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiSettlement : MonoBehaviour
{
    public Text tipTimeText;
    public Text tipRoleInfoText;
    public Text tipEquipText;

    public List<YKQUiSettlementItem> roleItemList;

    public List<YKQUiEquipItem> equipItemList;

    public Image jobImg;
    public Image lifeImg;
    public Image loveImg;
    public Text nameText;
    public Text timeText;
    public Button okBtn;

    //装备 详情
    private YKQUiEquipTip equipTip;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        tipTimeText.text = MyGirl.language.ykq.Settlement(1, null);
        tipRoleInfoText.text = MyGirl.language.ykq.Settlement(2, null);
        tipEquipText.text = MyGirl.language.ykq.Settlement(3, null);

        if (roleItemList != null)
        {
            for (int i = 0; i < roleItemList.Count; i++)
            {
                roleItemList[i].Init();
            }
        }

        if (equipItemList != null)
        {
            for (int i = 0; i < equipItemList.Count; i++)
            {
                equipItemList[i].Init();
            }
        }


        okBtn.onClick.AddListener(OkBtnClick);

        // Clear runs before the first Show so icons, texts, rows and equipment slots all start
        // hidden.
        Clear();
        Hide();
    }
    /// <summary>
    /// 清空
    /// </summary>
    public void Clear()
    {
        jobImg.gameObject.SetActive(false);
        lifeImg.gameObject.SetActive(false);
        loveImg.gameObject.SetActive(false);
        nameText.text = "";
        timeText.text = "";

        if (roleItemList != null)
        {
            for (int i = 0; i < roleItemList.Count; i++)
            {
                roleItemList[i].Hide();
            }
        }

        if (equipItemList != null)
        {
            for (int i = 0; i < equipItemList.Count; i++)
            {
                // Click callbacks are dropped together with hiding, so a reused slot reacts only
                // after SetRewardData assigns it again.
                equipItemList[i].itemClickFun = null;
                equipItemList[i].gameObject.SetActive(false);
            }
        }

        //关闭提示
        if (equipTip != null)
        {
            // The tip is an instance spawned in EquipItemClick, so it is destroyed rather than
            // hidden, and the reference is cleared.
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }
    }
    private void OkBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Clear runs before Hide so the next settlement starts empty, and SettlementFinish is
        // called only when the story line panel is still active.
        Clear();
        Hide();

        //关闭剧情界面
        if (MyGirl.sceneMgr.ykq.ui.stroyLine.gameObject.activeSelf)
        {
            MyGirl.sceneMgr.ykq.ui.stroyLine.SettlementFinish();
        }
    }
    /// <summary>
    /// 显示界面
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);

        //新手引导
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// 更新界面
    /// </summary>
    public void UpdateUi()
    {

    }
    /// <summary>
    /// Looks the event up by id in the config; an unknown id leaves the previous icon and texts as
    /// they were.
    /// </summary>
    public void SetEventData(int _ID)
    {
        ConfigDefYKQ.YKQAffairInfo info = MyGirl.configMgr.ykq.GetEventInfo(_ID);
        if (info != null)
        {
            // All three icons are switched off first so at most one shows: types 2 and 5 use
            // jobImg, types 3, 6, 7 and 8 use lifeImg, types 1 and 4 use loveImg, and any other
            // type shows none.
            jobImg.gameObject.SetActive(false);
            lifeImg.gameObject.SetActive(false);
            loveImg.gameObject.SetActive(false);

            //工作
            if (info.type == 2 || info.type == 5)
            {
                jobImg.gameObject.SetActive(true);
            }
            //生活
            else if (info.type == 3 || info.type == 7 || info.type == 6 || info.type == 8)
            {
                lifeImg.gameObject.SetActive(true);
            }
            //爱情
            else if (info.type == 4 || info.type == 1)
            {
                loveImg.gameObject.SetActive(true);
            }

            nameText.text = info.tile;
            // The duration is info.time followed by the General text with id 26.
            timeText.text = info.time.ToString() + MyGirl.language.General(26, null);
        }
    }
    public void SetRewardData(TalsaTo.Reward _reward, TalsaTo.ItemInfo[] _equip)
    {
        if (_reward != null && roleItemList != null)
        {
            // Rows are filled in a fixed order (money, health, charm, heart, girl heart, hot,
            // favor, talent), skipping zero values and stopping once the rows run out. E.g. money
            // 0, health 5 and heart -2 put "+5" health in row 0 and "-2" heart in row 1, and later
            // rows stay as Clear left them.
            int index = 0;
            if (_reward.money != 0 && index < roleItemList.Count)
            {
                roleItemList[index].Money(_reward.money);
                roleItemList[index].Show();
                index++;
            }

            if (_reward.health != 0 && index < roleItemList.Count)
            {
                roleItemList[index].Health(_reward.health);
                roleItemList[index].Show();
                index++;
            }

            if (_reward.gCharm != 0 && index < roleItemList.Count)
            {
                roleItemList[index].Charm(_reward.gCharm);
                roleItemList[index].Show();
                index++;
            }

            if (_reward.heart != 0 && index < roleItemList.Count)
            {
                roleItemList[index].Heart(_reward.heart);
                roleItemList[index].Show();
                index++;
            }

            if (_reward.gHeart != 0 && index < roleItemList.Count)
            {
                roleItemList[index].GirlHeart(_reward.gHeart);
                roleItemList[index].Show();
                index++;
            }

            if (_reward.gHot != 0 && index < roleItemList.Count)
            {
                roleItemList[index].Hot(_reward.gHot);
                roleItemList[index].Show();
                index++;
            }

            if (_reward.favor != 0 && index < roleItemList.Count)
            {
                roleItemList[index].Favor(_reward.favor);
                roleItemList[index].Show();
                index++;
            }

            if (_reward.talent != 0 && index < roleItemList.Count)
            {
                roleItemList[index].Talent(_reward.talent);
                roleItemList[index].Show();
                index++;
            }
        }

        if (_equip != null && equipItemList != null)
        {
            // Slots follow the order of _equip, and items past equipItemList.Count are ignored;
            // each slot is re-initialised before SetData, gets EquipItemClick as its handler and
            // is shown.
            int index = 0;
            for (int i = 0; i < _equip.Length; i++)
            {
                if (index < equipItemList.Count)
                {
                    YKQDataEquipItem item = new YKQDataEquipItem();
                    item.ID = _equip[i].itemid;
                    item.count = _equip[i].itemcount;
                    equipItemList[index].Init();
                    equipItemList[index].SetData(item);
                    equipItemList[index].itemClickFun = EquipItemClick;
                    equipItemList[index].gameObject.SetActive(true);
                    index++;
                }
            }
        }
    }
    private void EquipItemClick(YKQUiEquipItem _equip)
    {
        //关闭提示
        if (equipTip != null)
        {
            DestroyImmediate(equipTip.gameObject);
            equipTip = null;
        }

        if (MyGirl.sceneMgr.ykq.resources.equipTip != null)
        {
            // The anchor starts at the slot's local position, moved left by half its scaled width
            // and up by half its scaled height: a slot at (100, 50) that is 80 by 60 at scale 1
            // gives (60, 80).
            Vector3 localPos = _equip.transform.localPosition;
            localPos.x -= _equip.GetWidth() * _equip.transform.localScale.x / 2;
            localPos.y += _equip.GetHeight() * _equip.transform.localScale.y / 2;

            // Parenting to the slot's parent puts the tip in the same local space as the slot
            // position used above.
            GameObject tipObj = Instantiate(MyGirl.sceneMgr.ykq.resources.equipTip, _equip.transform.parent);
            tipObj.transform.localScale = Vector3.one;

            equipTip = tipObj.GetComponent<YKQUiEquipTip>();
            equipTip.Init();
            // The text comes from the equipment config by the slot's item id; with no entry, the
            // tip keeps what Init gave it.
            ConfigDefYKQ.YKQEquip equip = MyGirl.configMgr.ykq.GetEquip(_equip.GetEquipItemData().ID);
            if (equip != null)
            {
                equipTip.SetDesc(equip.des);
            }

            // The tip then moves right by half its own width and up by half its height times the
            // slot's y scale; a 200 by 100 tip takes the example above to (160, 130).
            localPos.x += equipTip.tipImg.rectTransform.rect.width / 2;
            localPos.y += equipTip.tipImg.rectTransform.rect.height * _equip.transform.localScale.y / 2;
            tipObj.transform.localPosition = localPos;
        }
    }
}
