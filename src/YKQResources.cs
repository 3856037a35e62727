/*
 * A Unity component whose public fields Unity serializes, so they can be assigned in the
 * Inspector; it holds prefabs, sprites, textures and audio in one place. Each name lookup searches
 * its list front to back for an exact, case-sensitive name match and returns the first hit. It
 * returns null when the list is null, the name is null or empty, or nothing matches.
 * GetShopMoneyNumberSprite first maps "." to the sprite name dian. GetLoadingBgTexture picks a
 * random background instead of searching.
 */
using System.Collections.Generic;
using UnityEngine;

public class YKQResources : MonoBehaviour
{
    public GameObject backBtn;
    public GameObject eventListItem;
    public GameObject eventBtn1;
    public GameObject eventBtn2;
    public GameObject eventBtn4;
    public GameObject stroyDialogueBtn;
    public GameObject weiXinSelectBtn;
    public GameObject weiXinGirlChat;
    public GameObject weiXinMyChat;
    public GameObject phoneSelectBtn;
    public GameObject phoneGirlChat;
    public GameObject phoneMyChat;
    public GameObject recordBtn;
    public GameObject prizeTipItem;
    /// <summary>
    /// Typed as YKQUiBagGrid rather than GameObject, so the assigned object must carry that
    /// component.
    /// </summary>
    public YKQUiBagGrid bagGrid;
    public GameObject equipItem;
    public GameObject equipUsePage;
    public GameObject equipWeiXinUsePage;
    public GameObject equipBuyPage;
    public GameObject equipTip;
    public GameObject galleryItem;
    public GameObject signWeek;
    public Sprite signedSprite;
    public GameObject rawImgObj;
    public GameObject imgObj;
    public AudioClip bgMusic;
    public GameObject loadingPage;
    public GameObject loadingWardrobePage;
    public GameObject shopEquipListItem;
    public GameObject activityBtnItem;
    public GameObject liveTip;
    public GameObject wardrobeListItem;
    public GameObject wardrobeChangeEffect;
    public GameObject guidePage;
    public GameObject guideTip;
    public GameObject stroyLineItem;
    /// <summary>
    /// The Get methods below search these lists by object name, so renaming an asset changes which
    /// lookups succeed.
    /// </summary>
    public List<GameObject> guideEffectList;
    public List<Sprite> guideRoleSpriteList;
    public List<Sprite> myInfoIcon;
    public List<Sprite> dayNumberSpriteList;
    public List<Sprite> eventDescIconSpriteList;
    public List<Sprite> girlInfoIconSpriteList;
    public List<Sprite> prizeNumberSpriteList;
    public List<Texture> loadingBgTextureList;
    public List<Sprite> shopMoneyNumberSpriteList;

    public void Init()
    {

    }

    public Sprite GetShopMoneyNumberSprite(string _name)
    {
        // A "." is renamed to dian before the search; every other name is matched as given.
        if (_name == ".")
        {
            _name = "dian";
        }
        // A null list or a null or empty name returns null without searching.
        if (shopMoneyNumberSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < shopMoneyNumberSpriteList.Count; i++)
            {
                if (shopMoneyNumberSpriteList[i].name == _name)
                {
                    return shopMoneyNumberSpriteList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns null only when the list reference is null; otherwise each call picks an element at
    /// random, so repeated calls can differ.
    /// </summary>
    public Texture GetLoadingBgTexture()
    {
        if (loadingBgTextureList != null)
        {
            // With integer arguments Random.Range excludes the upper bound, so for three textures
            // the index is 0, 1 or 2.
            int index = Random.Range(0, loadingBgTextureList.Count);
            return loadingBgTextureList[index];
        }
        return null;
    }

    /// <summary>
    /// Linear scan by exact sprite name; if several sprites share a name, the first one wins.
    /// </summary>
    public Sprite GetMyInfoIconSprite(string _name)
    {
        if (myInfoIcon != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < myInfoIcon.Count; i++)
            {
                if (myInfoIcon[i].name == _name)
                {
                    return myInfoIcon[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// An unknown name gives null rather than an error, so callers must handle a missing sprite.
    /// </summary>
    public Sprite GetPrizeNumberSprite(string _name)
    {
        if (prizeNumberSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < prizeNumberSpriteList.Count; i++)
            {
                if (prizeNumberSpriteList[i].name == _name)
                {
                    return prizeNumberSpriteList[i];
                }
            }
        }
        return null;
    }

    public Sprite GetEventDescIconSprite(string _name)
    {
        if (eventDescIconSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < eventDescIconSpriteList.Count; i++)
            {
                if (eventDescIconSpriteList[i].name == _name)
                {
                    return eventDescIconSpriteList[i];
                }
            }
        }
        return null;
    }

    public Sprite GetGirlInfoIconSprite(string _name)
    {
        if (girlInfoIconSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < girlInfoIconSpriteList.Count; i++)
            {
                if (girlInfoIconSpriteList[i].name == _name)
                {
                    return girlInfoIconSpriteList[i];
                }
            }
        }
        return null;
    }

    public Sprite GetDayNumberSprite(string _name)
    {
        if (dayNumberSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < dayNumberSpriteList.Count; i++)
            {
                if (dayNumberSpriteList[i].name == _name)
                {
                    return dayNumberSpriteList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Same name scan as the sprite getters but over GameObjects, returning the stored object
    /// itself rather than a new instance.
    /// </summary>
    public GameObject GetGuideEffect(string _name)
    {
        if (guideEffectList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < guideEffectList.Count; i++)
            {
                if (guideEffectList[i].name == _name)
                {
                    return guideEffectList[i];
                }
            }
        }
        return null;
    }

    public Sprite GetGuideRoleSprite(string _name)
    {
        if (guideRoleSpriteList != null && !string.IsNullOrEmpty(_name))
        {
            for (int i = 0; i < guideRoleSpriteList.Count; i++)
            {
                if (guideRoleSpriteList[i].name == _name)
                {
                    return guideRoleSpriteList[i];
                }
            }
        }
        return null;
    }
}
