/*
 * Shows one row of a ranking list: the rank badge or number, the character, the top name and the
 * points. On the current list, it also lets the player choose how many favors to spend on that
 * character. The owning list calls Init, SetRank and SetIsLastItem once, then UpdateCurrentUi or
 * UpdateLastUi whenever data changes. Both clear the row and refill it from rank data looked up by
 * rank. rank and isLastItem survive Clear, while characterID and the chosen favor count are reset
 * by it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiRankItem : MonoBehaviour
{
    public Sprite firstRankSprite;
    public Sprite secondRankSprite;
    public Sprite thirdRankSprite;
    public Image bgImg;
    public Image rankIcon;
    public Text rankText;
    public Text totalPoineText;
    public RawImage characterIcon;
    public Text characterNameText;
    public Text topNameText;
    public Text topPointText;
    public Text myPointText;
    public Button favorBtn;
    public Button addBtn;
    public Button reduceBtn;
    public Text equipText;

    /// <summary>
    /// These objects are hidden on rows of the last ranking.
    /// </summary>
    public List<GameObject> favorObjList;

    private int rank;
    private int characterID;
    /// <summary>
    /// This is the favor count chosen with the add and reduce buttons. It is kept between 0 and
    /// free favors plus owned favor items.
    /// </summary>
    private int useEquipCount;
    private float itemHeight;
    private bool isLastItem;

    public void Init()
    {
        favorBtn.onClick.AddListener(FavorBtnClick);
        addBtn.onClick.AddListener(AddBtnClick);
        reduceBtn.onClick.AddListener(ReduceBtnClick);
        // Height comes from the root Image's rect, and the list uses it to stack rows.
        itemHeight = GetComponent<Image>().rectTransform.rect.height;

        Clear();
    }

    private void FavorBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        // With a count chosen, the request is sent and the counter drops to 0 at once, without
        // waiting for a reply. With no count chosen, the shop tip opens only when free favors plus
        // favor items sum to 0; otherwise the click does nothing.
        if (useEquipCount > 0)
        {
            MyGirl.commandMgr.yj.RankListFavor(characterID, useEquipCount);
            useEquipCount = 0;
            equipText.text = useEquipCount.ToString();
        }
        else
        {
            Int32 itemNum = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().rankFavorItemID);

            if(itemNum + MyGirl.sceneMgr.yj.data.role.rankFavorFree == 0)
            {
                string content = "点赞失败：点赞次数不夠";
                MyGirl.sceneMgr.yj.ui.tip.OpenShopEquip(content, true, true);
            }
        }
    }

    private void AddBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Int32 itemNum = MyGirl.sceneMgr.yj.data.bag.GetItemCount(MyGirl.configMgr.yj.GetBase().rankFavorItemID);

        // Caps the count at free favors plus items, so with 2 free and 1 item it stops at 3.
        if (useEquipCount + 1 <= MyGirl.sceneMgr.yj.data.role.rankFavorFree + itemNum)
        {
            useEquipCount = useEquipCount + 1;
            equipText.text = useEquipCount.ToString();
        }
    }

    private void ReduceBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Keeps the count from going below 0.
        if (useEquipCount - 1 >= 0)
        {
            useEquipCount = useEquipCount - 1;
            equipText.text = useEquipCount.ToString();
        }
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {
        bgImg.gameObject.SetActive(false);
        totalPoineText.text = "";
        characterIcon.gameObject.SetActive(false);
        characterNameText.text = "";
        topNameText.text = "";
        topPointText.text = "";
        myPointText.text = "";
        equipText.text = "0";

        // A characterID of 0 marks an unfilled row, and the list's UpdateCurrentItem matches rows
        // on this ID.
        characterID = 0;
        useEquipCount = 0;
        equipText.text = useEquipCount.ToString();
    }

    public void UpdateCurrentUi()
    {
        Clear();

        // Data is fetched by the rank stored in SetRank, so SetRank has to run first.
        YJDataRankItem data = MyGirl.sceneMgr.yj.data.rank.GetCurrentItem(rank);
       
        UpdateUi(data);
    }

    public void UpdateLastUi()
    {
        Clear();

        YJDataRankItem data = MyGirl.sceneMgr.yj.data.rank.GetLastItem(rank);

        UpdateUi(data);
    }

    private void UpdateUi(YJDataRankItem _data)
    {
        // Odd ranks show the background: rows 1, 3 and 5 get it, and rows 2 and 4 do not.
        if (rank % 2 == 0)
        {
            bgImg.gameObject.SetActive(false);
        }
        else
        {
            bgImg.gameObject.SetActive(true);
        }

        // Favor controls are only hidden here; this method never turns them back on.
        if (isLastItem)
        {
            if(favorObjList != null)
            {
                for(int i = 0; i < favorObjList.Count; i++)
                {
                    favorObjList[i].SetActive(false);
                }
            }
        }

        // With null data the row stays cleared. If the character config is missing, the icon and
        // name stay blank but the points are still shown.
        if (_data != null)
        {
            characterID = _data.characterID;

            ConfigDefYJ.YJCharacter config = MyGirl.configMgr.yj.GetCharacter(_data.characterID);

            if (config != null)
            {
                characterIcon.texture = MyGirl.resourcesMgr.load.GetIconResources(config.icon);
                characterIcon.gameObject.SetActive(true);
                characterNameText.text = config.name;
            }

            totalPoineText.text = _data.totalPoint.ToString();
            topNameText.text = _data.topName;
            topPointText.text = _data.topPoint.ToString();
            myPointText.text = _data.myPoint.ToString();
        }
    }

    public void SetRank(Int32 _rank)
    {
        rank = _rank;

        // Ranks 1 to 3 get a badge sprite at native size. Any other rank shows its number as text.
        if(rank == 1)
        {
            rankIcon.gameObject.SetActive(true);
            rankText.gameObject.SetActive(false);
            rankIcon.sprite = firstRankSprite;
            rankIcon.SetNativeSize();
        }
        else if (rank == 2)
        {
            rankIcon.gameObject.SetActive(true);
            rankText.gameObject.SetActive(false);
            rankIcon.sprite = secondRankSprite;
            rankIcon.SetNativeSize();
        }
        else if (rank == 3)
        {
            rankIcon.gameObject.SetActive(true);
            rankText.gameObject.SetActive(false);
            rankIcon.sprite = thirdRankSprite;
            rankIcon.SetNativeSize();
        }
        else
        {
            rankIcon.gameObject.SetActive(false);
            rankText.gameObject.SetActive(true);

            rankText.text = rank.ToString();
        }
    }

    public Int32 GetRank()
    {
        return rank;
    }

    public void SetIsLastItem(bool _isLastItem)
    {
        isLastItem = _isLastItem;
    }

    public Int32 GetCharacterID()
    {
        return characterID;
    }

    public float GetHeight()
    {
        return itemHeight;
    }
}
