/*
 * Represents one skin entry in a character's wardrobe list and switches the character to that skin
 * when clicked. Init must run first to hook up the button and hide every indicator. SetData then
 * stores the character and skin, fills the name, lock text and icon from the skin's config and the
 * parent list's sprites, and refreshes through UpdateUi. A click passes the parent
 * characterWardrobe's selection gate and the unlock level check. ChangeSkin then marks this item
 * selected in the parent and issues the skin command, loading the resource first for video skins.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiCompanyCharacterWardrobeItem : MonoBehaviour
{
    public Image itemImg;
    public Button itemBtn;
    public Image icon;
    public Image videoIcon;
    public Text nameText;
    public Text lockText;
    public Image usingIcon;

    //私有变量
    private int characterID;//角色ID
    private int characterLevel;//角色等级
    private string iconName;//皮肤名字
    private int unlockLevel;//解锁等级
    /// <summary>
    /// SetData sets this to true when the skin config type is TYPE_VIDEO; only Init puts it back to
    /// false.
    /// </summary>
    private bool isVideoSkin;//是不是视频皮肤

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //按钮点击事件
        itemBtn.onClick.AddListener(ItemBtnClick);
        icon.gameObject.SetActive(false);
        videoIcon.gameObject.SetActive(false);
        lockText.gameObject.SetActive(false);
        usingIcon.gameObject.SetActive(false);
        isVideoSkin = false;
    }
    /// <summary>
    /// 点击事件
    /// </summary>
    private void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        //是否可以选择皮肤
        if (MyGirl.sceneMgr.yj.ui.company.characterWardrobe.IsCanSelectItem())
        {
            // An unlock level of zero or less means the skin can always be chosen. Otherwise the
            // character level must reach it: level 4 against unlock level 5 shows the lock message
            // built in SetData as a tip instead of changing skin.
            if (unlockLevel > 0)
            {
                if (characterLevel >= unlockLevel)
                {
                    ChangeSkin();
                }
                else
                {
                    MyGirl.sceneMgr.yj.ui.tip.Open1(lockText.text, true, true);
                }
            }
            else
            {
                ChangeSkin();
            }
        }
    }
    /// <summary>
    /// 换装
    /// </summary>
    private void ChangeSkin()
    {
        MyGirl.sceneMgr.yj.ui.company.characterWardrobe.SelectItem(this);
        if (isVideoSkin)
        {
            // Video skins need their resource loaded before the command is sent. The completion
            // callback is assigned before LoadingRes, so it replaces any callback another caller
            // left on the loading UI.
            System.Collections.Generic.List<string> resouresList = new System.Collections.Generic.List<string>();
            resouresList.Add(iconName);
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadingSkinComplete;
            MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(resouresList, null, null, true);
        }
        else
        {
            // Plain skins switch at once, with no loading step.
            MyGirl.commandMgr.yj.ChangeCharacterSkin(characterID, iconName);
        }
    }
    /// <summary>
    /// 加载皮肤完成
    /// </summary>
    private void LoadingSkinComplete()
    {
        MyGirl.commandMgr.yj.ChangeCharacterVideoSkin(characterID, iconName);
    }
    /// <summary>
    /// 更新UI
    /// </summary>
    public void UpdateUi()
    {
        //角色所有的皮肤
        ConfigDefYJ.YJCharacterWardrobe wardrobe = MyGirl.configMgr.yj.GetCharacterWardrobe(iconName);
        //是否需要解锁
        if(wardrobe != null && unlockLevel > 0)
        {
            //是否满级
            if (characterLevel < unlockLevel)//没有满级
            {
                // The lock message is shown while the character level is below the unlock level
                // and hidden once it is reached. When the config is missing or no lock level is
                // set, its visibility stays as Init or an earlier call left it.
                lockText.gameObject.SetActive(true);
            }
            else//满级
            {
                lockText.gameObject.SetActive(false);
            }
        }
        //角色的数据
        YJDataCharacterItem character = MyGirl.sceneMgr.yj.data.character.GetCharacter(characterID);
        // The in-use marker compares a different field of the character data depending on the skin
        // kind: skin for plain skins, videoSkin for video skins. With no character data or no
        // config, the marker is hidden.
        if(character != null && wardrobe != null)
        {
            if (!isVideoSkin)//不是视频皮肤
            {
                if(character.skin == iconName)//是角色正在使用的皮肤
                {
                    usingIcon.gameObject.SetActive(true);
                }
                else
                {
                    usingIcon.gameObject.SetActive(false);
                }
            }
            else//是视频皮肤
            {
                if(character.videoSkin == iconName)//是角色的视频皮肤
                {
                    usingIcon.gameObject.SetActive(true);
                }
                else
                {
                    usingIcon.gameObject.SetActive(false);
                }
            }
            
        }
        else
        {
            usingIcon.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_characterID">角色ID</param>
    /// <param name="_characterLevel">角色等级</param>
    /// <param name="_icon">皮肤名字</param>
    /// <param name="_unlockLevel">解锁等级</param>
    public void SetData(int _characterID,int _characterLevel,string _icon,int _unlockLevel)
    {
        characterID = _characterID;
        characterLevel = _characterLevel;
        iconName = _icon;
        unlockLevel = _unlockLevel;
        //查找配置表角色皮肤
        ConfigDefYJ.YJCharacterWardrobe wardrobeConfig = MyGirl.configMgr.yj.GetCharacterWardrobe(iconName);
        // Name, lock text and icon are filled only when both the skin config and the parent's
        // sprite list exist; UpdateUi still runs either way.
        if(wardrobeConfig != null && MyGirl.sceneMgr.yj.ui.company.characterWardrobe.itemIconSpriteList != null)
        {
            //皮肤名字
            nameText.text = wardrobeConfig.name;
            //是否显示解锁等级
            if (unlockLevel > 0)
            {
                lockText.text = "卡牌需要" + unlockLevel.ToString() + "级解锁";
            }
            //皮肤图标
            for(int i = 0; i < MyGirl.sceneMgr.yj.ui.company.characterWardrobe.itemIconSpriteList.Count; i++)
            {
                // The sprite is matched by its asset name against the config's icon field. The
                // first match wins and the loop stops; with no match, this call does not show the
                // icon.
                if(MyGirl.sceneMgr.yj.ui.company.characterWardrobe.itemIconSpriteList[i].name == wardrobeConfig.icon)
                {
                    icon.gameObject.SetActive(true);
                    icon.sprite = MyGirl.sceneMgr.yj.ui.company.characterWardrobe.itemIconSpriteList[i];
                    icon.SetNativeSize();

                    // The video marker and flag are set only inside the sprite match, so a video
                    // skin whose icon sprite is not found is handled as a plain skin.
                    if(wardrobeConfig.type == YJDataCharacterWardrobeDef.TYPE_VIDEO)
                    {
                        videoIcon.gameObject.SetActive(true);
                        isVideoSkin = true;
                    }
                    break;
                }
            }
        }
        //更新UI
        UpdateUi();
    }
    /// <summary>
    /// item的宽度
    /// </summary>
    public float GetWidth()
    {
        return itemImg.rectTransform.rect.width;
    }
    /// <summary>
    /// item的高度
    /// </summary>
    public float GetHeight()
    {
        // Returns the background image height plus a fixed 65 units, so the reported height is
        // larger than the image's own.
        return (itemImg.rectTransform.rect.height + 65f);
    }
}
