/*
 * Renders one character card from a character ID. SetData stores the ID and the show flags, then
 * UpdateUi reads the config and scene data for that ID and picks the static or video icon, the
 * quality frame and icons, the label icons, the lock mask with piece count, and the level-up
 * arrow. Init must run first: it hooks the button, resets the visuals and records the base scale
 * that ReduceScale and IsSameScale compare against. UpdateUi gathers label IDs that
 * CheckSameLabelTypeAndSet later reorders by type. Clicks go to the clickFun delegate with the
 * card itself.
 */
using UnityEngine;
using UnityEngine.UI;

//角色卡片
public class YJUiCard : MonoBehaviour
{
    /// <summary>
    /// Sprites come in S, A, B and C sets, which UpdateUi picks by quality 1 to 4; the C frame and
    /// piece sprites also cover any other quality value.
    /// </summary>
    public Sprite frameS;
    public Sprite frameA;
    public Sprite frameB;
    public Sprite frameC;
    public Sprite qualityS;
    public Sprite qualityA;
    public Sprite qualityB;
    public Sprite qualityC;
    public Sprite pieceS;
    public Sprite pieceA;
    public Sprite pieceB;
    public Sprite pieceC;

    /// <summary>
    /// CardBtnClick calls this with the card; when it is null, a click only plays the button sound.
    /// </summary>
    public CardClick clickFun;
    public Button cardBtn;
    public Image frameImg;
    public Image maskImg;
    public Image qualityIcon;
    public Text nameText;
    public Text levelText;
    public Image levelUpArrowImg;
    public RawImage icon;
    public MyRawImgVideoPlayer videoIcon;
    public Image pieceIcon;
    public Text pieceText;
    /// <summary>
    /// Label slots are filled in order, and labels beyond the slot count are dropped; the list
    /// itself may be null, which every use except CheckSameLabelTypeAndSet tests for.
    /// </summary>
    public System.Collections.Generic.List<Image> labelIconList;

    /// <summary>
    /// Local scale captured in Init; it is the floor for ReduceScale and the reference for
    /// IsSameScale.
    /// </summary>
    private Vector3 cardScale;
    /// <summary>
    /// Set by SetData; UpdateUi, GetQuality and the unlock check all look the character up by it.
    /// </summary>
    private int ID;
    //是否显示标签图标
    private bool isShowLabelIcon;
    //是否显示品质图标
    private bool isShowQualityIcon;
    //是否显示碎片图标
    private bool isShowPieceIcon;
    //是否显示蒙版
    private bool isShowMask;
    //是否显示等级
    private bool isShowLevel;
    //是否显示升级箭头
    private bool isShowLevelUpArrow;

    public void Init()
    {
        cardBtn.onClick.AddListener(CardBtnClick);
        icon.gameObject.SetActive(false);
        maskImg.gameObject.SetActive(false);
        qualityIcon.gameObject.SetActive(false);
        // The video element is prepared for URL sources, stopped and hidden until a video skin is
        // applied.
        videoIcon.Init(UnityEngine.Video.VideoSource.Url);
        videoIcon.SetIsUpdateCheckEnd(false);
        videoIcon.Stop();
        videoIcon.gameObject.SetActive(false);
        videoIcon.SetAutoPlay(true);
        nameText.text = "";
        levelText.text = "";
        levelUpArrowImg.gameObject.SetActive(false);
        pieceIcon.gameObject.SetActive(false);
        pieceText.text = "";
        if (labelIconList != null)
        {
            for (int i = 0; i < labelIconList.Count; i++)
            {
                labelIconList[i].sprite = null;
                labelIconList[i].gameObject.SetActive(false);
            }
        }
        // Captured here, so Init must run before any AddScale; otherwise the floor for ReduceScale
        // would be the enlarged scale.
        cardScale = this.transform.localScale;
        // These flags default to true until SetData overrides them; isShowLevel is not set here
        // and keeps false until then.
        isShowLabelIcon = true;
        isShowQualityIcon = true;
        isShowPieceIcon = true;
        isShowMask = true;
        isShowLevelUpArrow = true;
    }

    private void CardBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (clickFun != null)
        {
            clickFun(this);
        }
    }

    /// <summary>
    /// An empty skin leaves the card unchanged; otherwise the static icon replaces the video.
    /// </summary>
    public void SetSkin(string _skin)
    {
        if (!string.IsNullOrEmpty(_skin))
        {
            icon.gameObject.SetActive(true);
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(_skin);
            videoIcon.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An empty name changes nothing; if no video path is found, the static icon is shown with
    /// whatever texture it already holds.
    /// </summary>
    public void SetVideoSkin(string _videoSkin)
    {
        if (!string.IsNullOrEmpty(_videoSkin))
        {
            string tmpPath = MyGirl.resourcesMgr.load.GetVideo(_videoSkin);
            if (!string.IsNullOrEmpty(tmpPath))
            {
                icon.gameObject.SetActive(false);
                videoIcon.gameObject.SetActive(true);
                videoIcon.SetUrlFrame(tmpPath, true, -1L, -1L);
                videoIcon.Play();
            }
            else
            {
                icon.gameObject.SetActive(true);
                videoIcon.gameObject.SetActive(false);
            }
        }
    }

    public void UpdateUi()
    {
        ConfigDefYJ.YJCharacter tmpCharacter = MyGirl.configMgr.yj.GetCharacter(ID);
        YJDataCharacterItem tmpSceneData = MyGirl.sceneMgr.yj.data.character.GetCharacter(ID);
        // Config and scene data must both exist for the ID; if either is missing, nothing on the
        // card changes.
        if (tmpCharacter != null && tmpSceneData != null)
        {
            // Icon order: a static skin wins; then a video skin, if it is not still loading and
            // resolves to a path; otherwise the level 1 icon from levelUplist.
            if (!string.IsNullOrEmpty(tmpSceneData.skin))
            {
                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(tmpSceneData.skin);
                icon.gameObject.SetActive(true);
                videoIcon.gameObject.SetActive(false);
            }
            else if (!string.IsNullOrEmpty(tmpSceneData.videoSkin))
            {
                bool tmpIsLoading = false;
                System.Collections.Generic.List<string> tmpList = new System.Collections.Generic.List<string>();
                tmpList.Add(tmpSceneData.videoSkin);
                // A video skin that is still loading falls back to the level 1 icon in this call;
                // only a later UpdateUi can switch the card to the video.
                tmpIsLoading = MyGirl.loadingMgr.loadingRes.IsLoadingRes(tmpList, null, null);
                if (!tmpIsLoading)
                {
                    string tmpPath = MyGirl.resourcesMgr.load.GetVideo(tmpSceneData.videoSkin);
                    if (!string.IsNullOrEmpty(tmpPath))
                    {
                        icon.gameObject.SetActive(false);
                        videoIcon.gameObject.SetActive(true);
                        videoIcon.SetUrlFrame(tmpPath, true, -1L, -1L);
                        videoIcon.Play();
                    }
                    else
                    {
                        icon.gameObject.SetActive(true);
                        // The first entry with level 1 supplies the icon; if there is none, the
                        // texture keeps its previous value.
                        for (int i = 0; i < tmpCharacter.levelUplist.Count; i++)
                        {
                            if (tmpCharacter.levelUplist[i].level == 1)
                            {
                                icon.texture = MyGirl.resourcesMgr.load.GetIconResources(tmpCharacter.levelUplist[i].icon);
                                break;
                            }
                        }
                        videoIcon.gameObject.SetActive(false);
                    }
                }
                else
                {
                    icon.gameObject.SetActive(true);
                    for (int i = 0; i < tmpCharacter.levelUplist.Count; i++)
                    {
                        if (tmpCharacter.levelUplist[i].level == 1)
                        {
                            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(tmpCharacter.levelUplist[i].icon);
                            break;
                        }
                    }
                    videoIcon.gameObject.SetActive(false);
                }
            }
            else
            {
                icon.gameObject.SetActive(true);
                for (int i = 0; i < tmpCharacter.levelUplist.Count; i++)
                {
                    if (tmpCharacter.levelUplist[i].level == 1)
                    {
                        icon.texture = MyGirl.resourcesMgr.load.GetIconResources(tmpCharacter.levelUplist[i].icon);
                        break;
                    }
                }
                videoIcon.gameObject.SetActive(false);
            }

            nameText.text = tmpCharacter.name;
            // The flag affects only the text; for example, level 7 shows "LV :7", while a hidden
            // level clears the text.
            if (isShowLevel)
            {
                levelText.text = "LV :" + tmpSceneData.level.ToString();
            }
            else
            {
                levelText.text = "";
            }

            // Quality 1 to 4 maps to S, A, B and C. Any other value uses the C frame and piece
            // sprites, hides the quality icon and replaces the name with an error text.
            if (tmpCharacter.quality == 1)
            {
                frameImg.sprite = frameS;
                frameImg.SetNativeSize();
                qualityIcon.sprite = qualityS;
                qualityIcon.SetNativeSize();
                if (isShowQualityIcon)
                {
                    qualityIcon.gameObject.SetActive(true);
                }
                else
                {
                    qualityIcon.gameObject.SetActive(false);
                }
                pieceIcon.sprite = pieceS;
            }
            else if (tmpCharacter.quality == 2)
            {
                frameImg.sprite = frameA;
                frameImg.SetNativeSize();
                qualityIcon.sprite = qualityA;
                qualityIcon.SetNativeSize();
                if (isShowQualityIcon)
                {
                    qualityIcon.gameObject.SetActive(true);
                }
                else
                {
                    qualityIcon.gameObject.SetActive(false);
                }
                pieceIcon.sprite = pieceA;
            }
            else if (tmpCharacter.quality == 3)
            {
                frameImg.sprite = frameB;
                frameImg.SetNativeSize();
                qualityIcon.sprite = qualityB;
                qualityIcon.SetNativeSize();
                if (isShowQualityIcon)
                {
                    qualityIcon.gameObject.SetActive(true);
                }
                else
                {
                    qualityIcon.gameObject.SetActive(false);
                }
                pieceIcon.sprite = pieceB;
            }
            else if (tmpCharacter.quality == 4)
            {
                frameImg.sprite = frameC;
                frameImg.SetNativeSize();
                qualityIcon.sprite = qualityC;
                qualityIcon.SetNativeSize();
                if (isShowQualityIcon)
                {
                    qualityIcon.gameObject.SetActive(true);
                }
                else
                {
                    qualityIcon.gameObject.SetActive(false);
                }
                pieceIcon.sprite = pieceC;
            }
            else
            {
                frameImg.sprite = frameC;
                frameImg.SetNativeSize();
                qualityIcon.gameObject.SetActive(false);
                pieceIcon.sprite = pieceC;
                nameText.text = "品质错误";
            }

            // Labels are rebuilt only when both lists are non-empty; otherwise the slots are only
            // hidden and keep their sprites.
            if (tmpSceneData.labelList != null && tmpSceneData.labelList.Count > 0 && labelIconList != null && labelIconList.Count > 0)
            {
                int index = 0;
                for (int i = 0; i < labelIconList.Count; i++)
                {
                    labelIconList[i].sprite = null;
                    labelIconList[i].gameObject.SetActive(false);
                }
                for (int i = 0; i < tmpSceneData.labelList.Count; i++)
                {
                    // Zero IDs are skipped and take no slot; for example, labels [3, 0, 5] with
                    // two slots put 3 in slot 0 and 5 in slot 1. Each placed ID is also recorded
                    // in labelIDList for CheckSameLabelTypeAndSet.
                    if (index < labelIconList.Count && tmpSceneData.labelList[i] != 0)
                    {
                        labelIDList.Add(tmpSceneData.labelList[i]);
                        labelIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(tmpSceneData.labelList[i]);
                        labelIconList[index].SetNativeSize();
                        // When label icons are hidden the sprites are still assigned, which lets
                        // AniLabelIcon reveal them later.
                        if (isShowLabelIcon)
                        {
                            labelIconList[index].gameObject.SetActive(true);
                        }
                        else
                        {
                            labelIconList[index].gameObject.SetActive(false);
                        }
                        index++;
                    }
                }
            }
            else if (labelIconList != null)
            {
                for (int i = 0; i < labelIconList.Count; i++)
                {
                    labelIconList[i].gameObject.SetActive(false);
                }
            }

            // A locked character shows the mask and its piece progress: the bag count of item
            // tmpCharacter.broke over tmpCharacter.number. For example, 12 held against 30 reads
            // "12/30".
            if (!MyGirl.sceneMgr.yj.data.character.IsUnlockCharacter(ID))
            {
                if (isShowMask)
                {
                    maskImg.gameObject.SetActive(true);
                }
                else
                {
                    maskImg.gameObject.SetActive(false);
                }
                int tmpPieceCurCount = MyGirl.sceneMgr.yj.data.bag.GetItemCount(tmpCharacter.broke);
                pieceText.text = tmpPieceCurCount.ToString() + "/" + tmpCharacter.number.ToString();
                if (isShowPieceIcon)
                {
                    pieceIcon.gameObject.SetActive(true);
                }
                else
                {
                    pieceIcon.gameObject.SetActive(false);
                }
            }
            else
            {
                maskImg.gameObject.SetActive(false);
                pieceIcon.gameObject.SetActive(false);
            }

            if (isShowLevelUpArrow)
            {
                // If the current level has no config, the arrow keeps its previous state; so does
                // a level at or above maxlevel.
                ConfigDefYJ.YJLevel tmpCurLevel = MyGirl.configMgr.yj.GetLevel(tmpSceneData.level);
                if (tmpCurLevel != null)
                {
                    // At level 1, total exp is compared directly; for example, exp 150 against
                    // experience 100 gives 1.5, above 1, and shows the arrow, while exactly 100
                    // gives 1.0 and hides it.
                    if (tmpSceneData.level == 1)
                    {
                        int tmpCurLevelMax = tmpCurLevel.experience;
                        if ((float)tmpSceneData.exp / (float)tmpCurLevelMax > 1)
                        {
                            levelUpArrowImg.gameObject.SetActive(true);
                        }
                        else
                        {
                            levelUpArrowImg.gameObject.SetActive(false);
                        }
                    }
                    else if (tmpSceneData.level > 1 && tmpSceneData.level < tmpCharacter.maxlevel)
                    {
                        // Above level 1, exp is a running total, so the previous level's
                        // allExperience is subtracted first; for example, exp 450 minus 300 over
                        // experience 100 gives 1.5 and shows the arrow.
                        ConfigDefYJ.YJLevel tmpPrevLevel = MyGirl.configMgr.yj.GetLevel(tmpSceneData.level - 1);
                        if (tmpPrevLevel != null)
                        {
                            int tmpCurLevelMax = tmpCurLevel.experience;
                            if ((float)(tmpSceneData.exp - tmpPrevLevel.allExperience) / (float)tmpCurLevelMax > 1)
                            {
                                levelUpArrowImg.gameObject.SetActive(true);
                            }
                            else
                            {
                                levelUpArrowImg.gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            levelUpArrowImg.gameObject.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                levelUpArrowImg.gameObject.SetActive(false);
            }
        }
    }

    public void VideoIconPause()
    {
        // Pause and Play act only while the video object is active, so a card that shows a static
        // icon is left alone.
        if (videoIcon.gameObject.activeSelf)
        {
            videoIcon.Pause();
        }
    }

    public void VideoIconPlay()
    {
        if (videoIcon.gameObject.activeSelf)
        {
            videoIcon.Play();
        }
    }

    public void VideoIconStopAndClear()
    {
        // Stops and clears whether or not the video object is active.
        videoIcon.Stop();
        videoIcon.Clear();
    }

    /// <summary>
    /// Takes the ID from the config entry; clearing labelIDList before UpdateUi limits it to this
    /// character's labels.
    /// </summary>
    public void SetData(ConfigDefYJ.YJCharacter _config, bool _isShowLabelIcon, bool _isShowQualityIcon, bool _isShowPieceIcon, bool _isShowMask, bool _isShowLevel, bool _isShowLevelUpArrow)
    {
        ID = _config.id;
        isShowLabelIcon = _isShowLabelIcon;
        isShowQualityIcon = _isShowQualityIcon;
        isShowPieceIcon = _isShowPieceIcon;
        isShowMask = _isShowMask;
        isShowLevel = _isShowLevel;
        isShowLevelUpArrow = _isShowLevelUpArrow;
        labelIDList.Clear();
        UpdateUi();
    }

    /// <summary>
    /// Same work as the config overload, but with a raw ID; if the ID has no config or scene data,
    /// UpdateUi leaves the card unchanged.
    /// </summary>
    public void SetData(int _characterID, bool _isShowLabelIcon, bool _isShowQualityIcon, bool _isShowPieceIcon, bool _isShowMask, bool _isShowLevel, bool _isShowLevelUpArrow)
    {
        ID = _characterID;
        isShowLabelIcon = _isShowLabelIcon;
        isShowQualityIcon = _isShowQualityIcon;
        isShowPieceIcon = _isShowPieceIcon;
        isShowMask = _isShowMask;
        isShowLevel = _isShowLevel;
        isShowLevelUpArrow = _isShowLevelUpArrow;
        labelIDList.Clear();
        UpdateUi();
    }

    /// <summary>
    /// Filled by UpdateUi with each placed label ID, in slot order.
    /// </summary>
    System.Collections.Generic.List<int> labelIDList = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Reorders the labels by the requested type order. For each type, the first stored ID whose
    /// config type matches fills the next slot, so a type gives at most one icon; for example,
    /// types [2, 1] put the type 2 label first. Nothing changes when either list is empty, and with
    /// label icons hidden the sprites are set but the slots stay inactive.
    /// </summary>
    public void CheckSameLabelTypeAndSet(System.Collections.Generic.List<int> _labelTypeList)
    {
        if (_labelTypeList != null && _labelTypeList.Count > 0 && labelIDList != null && labelIDList.Count > 0)
        {
            for (int i = 0; i < labelIconList.Count; i++)
            {
                labelIconList[i].sprite = null;
                labelIconList[i].gameObject.SetActive(false);
            }
            int index = 0;
            for (int i = 0; i < _labelTypeList.Count; i++)
            {
                for (int j = 0; j < labelIDList.Count; j++)
                {
                    if (MyGirl.configMgr.yj.GetLabel(labelIDList[j]).type == _labelTypeList[i])
                    {
                        if (index < labelIconList.Count && labelIconList[index] != null)
                        {
                            labelIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(labelIDList[j]);
                            labelIconList[index].SetNativeSize();
                            if (isShowLabelIcon)
                            {
                                labelIconList[index].gameObject.SetActive(true);
                            }
                            index++;
                        }
                        else
                        {
                            break;
                        }
                        break;
                    }
                }
            }
        }
    }

    public void AddScale(float _value)
    {
        // The same amount goes on all three axes, with no upper limit.
        Vector3 tmpScale = this.transform.localScale;
        tmpScale.x += _value;
        tmpScale.y += _value;
        tmpScale.z += _value;
        this.transform.localScale = tmpScale;
    }

    public void ReduceScale(float _value)
    {
        Vector3 tmpScale = this.transform.localScale;
        tmpScale.x -= _value;
        tmpScale.y -= _value;
        tmpScale.z -= _value;
        // Shrinking stops at the Init scale; for example, 1.05 reduced by 0.1 gives 0.95 and snaps
        // back to 1.0. Only x and y are tested.
        if (tmpScale.x < cardScale.x || tmpScale.y < cardScale.y)
        {
            tmpScale = cardScale;
        }
        this.transform.localScale = tmpScale;
    }

    /// <summary>
    /// Each call reveals one hidden slot that has a sprite, lowest index first, and returns false
    /// once none is left, so repeated calls show the labels one at a time.
    /// </summary>
    public bool AniLabelIcon()
    {
        if (labelIconList != null)
        {
            for (int i = 0; i < labelIconList.Count; i++)
            {
                if (labelIconList[i].sprite != null && !labelIconList[i].gameObject.activeSelf)
                {
                    labelIconList[i].gameObject.SetActive(true);
                    return true;
                }
            }
        }
        return false;
    }

    public int GetID()
    {
        return ID;
    }

    /// <summary>
    /// 获得品质 1:S 2:A 3:B 4:C
    /// </summary>
    /// <returns></returns>
    public int GetQuality()
    {
        ConfigDefYJ.YJCharacter config = MyGirl.configMgr.yj.GetCharacter(ID);
        if (config != null)
        {
            return config.quality;
        }
        // An unknown ID reports 4, the C quality.
        return 4;
    }

    public float GetWidth()
    {
        // Sizes come from the static icon's rect, which the card's local scale does not change.
        return icon.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return icon.rectTransform.rect.height;
    }

    public bool IsSameScale()
    {
        // An exact float match on x and y only; a step from AddScale makes this false until
        // ReduceScale snaps back to the base scale.
        if (this.transform.localScale.x == cardScale.x && this.transform.localScale.y == cardScale.y)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Signature of the callback held in clickFun; it receives the clicked card.
    /// </summary>
    public delegate void CardClick(YJUiCard _card);
}
