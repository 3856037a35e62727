/*
 * Panel for sending an invitation to the character in the current invitation config. The player
 * picks a clothe item, types a line and sets a time, and InvitationBtnClick passes these to
 * MyGirl.commandMgr.yj.Invitation. Init copies config values into fields, fills the card and item
 * lists, then closes the panel. The first Open has loadingRes fetch the video and clothe icons,
 * and LoadComplete then requests invitation info behind a wait mask; later Opens go straight to
 * that request. GetInfoComplete, InvitationComplete and the fail methods are called from outside
 * with request results.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class YJUiInvitation : MonoBehaviour
{
    public Button closeBtn;
    public Button helpBtn;

    public YJUiCard card;
    public Text descText;
    public Text myValueText;

    public Text timeText;
    public Text priceText;
    public Button invitationBtn;
    public Button timeReduceBtn;
    public Button timeAddBtn;
    public InputField lineInput;

    public List<YJUiInvitationChotheItem> chotheList;
    public List<YJUiInvitationLabelItem> labelList;
    public List<YJUiInvitationRankItem> rankList;

    public YJUiRulePage rulePage;

    /// <summary>
    /// Taken from the config in Init and sent with every invitation. It stays 0 when there is no
    /// current config.
    /// </summary>
    private int characterID = 0;
    /// <summary>
    /// Becomes true only in LoadComplete and is never reset. While false, each Open starts a
    /// resource load again, so a failed load is retried on the next Open.
    /// </summary>
    private bool isLoadingRes = false;
    /// <summary>
    /// Ensures UpdateCard applies the skin and video only once.
    /// </summary>
    private bool isInitCard = false;

    /// <summary>
    /// configEveryTime is the step per time button click, configMaxTime is the cap, and configPrice
    /// is the cost per time unit.
    /// </summary>
    private int configEveryTime = 0;
    private int configMaxTime = 0;
    private int configPrice = 0;

    /// <summary>
    /// Kept within 0..configMaxTime by the two time buttons. The shown price is always selectTime *
    /// configPrice.
    /// </summary>
    private int selectTime = 0;
    /// <summary>
    /// Reset to 0 by Clear, and set by SelectChothe from the clicked item's ID.
    /// </summary>
    private int selectChotherID = 0;

    /// <summary>
    /// With no current config, every value falls back to 0 or empty. configMaxTime is then 0, so
    /// TimeAddBtn only shows the limit tip.
    /// </summary>
    public void Init()
    {
        closeBtn.onClick.AddListener(CloseBtnClick);
        helpBtn.onClick.AddListener(HelpBtnClick);
        invitationBtn.onClick.AddListener(InvitationBtnClick);
        timeReduceBtn.onClick.AddListener(TimeReduceBtn);
        timeAddBtn.onClick.AddListener(TimeAddBtn);
        myValueText.text = "0";
        timeText.text = "0";
        priceText.text = "0";
        rulePage.Init();
        isLoadingRes = false;
        isInitCard = false;
        ConfigDefYJ.YJInvitation config = MyGirl.configMgr.yj.GetInvitationCurrent();
        if (config != null)
        {
            characterID = config.cid;
            descText.text = config.desc;
            configEveryTime = config.everytime;
            configMaxTime = config.maxtime;
            configPrice = config.price;
            InitCard(config.cid);
            InitClotheList(config.cid, config.clotheList);
            InitLabelList(config.cid, config.labelList);
            InitRankList();
        }
        else
        {
            characterID = 0;
            descText.text = "";
            configEveryTime = 0;
            configMaxTime = 0;
            configPrice = 0;
            InitCard(0);
            InitClotheList(0, null);
            InitLabelList(0, null);
            InitRankList();
        }
        // Close runs Clear, which uses card and rulePage, so those must be initialized above
        // first.
        Close();
    }

    private void CloseBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        Close();
    }

    private void HelpBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        rulePage.Open(MyGirl.configMgr.yj.GetTipInfo().invitationrule);
    }

    private void InvitationBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // Sends the current selections as they are, including a selectTime of 0 or no chosen
        // clothe.
        MyGirl.commandMgr.yj.Invitation(characterID, selectChotherID, lineInput.text, selectTime);
    }

    private void TimeReduceBtn()
    {
        MyGirl.sound.PlayBtnSound();
        // Subtracts one step but never goes below 0. With a step of 30, selectTime 40 becomes 10,
        // and 30 becomes 0.
        if (selectTime - configEveryTime > 0)
        {
            selectTime = selectTime - configEveryTime;
        }
        else
        {
            selectTime = 0;
        }
        timeText.text = selectTime.ToString();
        priceText.text = (selectTime * configPrice).ToString();
    }

    private void TimeAddBtn()
    {
        MyGirl.sound.PlayBtnSound();
        // At or above the cap, the tip shows and nothing changes.
        if (selectTime >= configMaxTime)
        {
            MyGirl.sceneMgr.yj.ui.tip.Open1("已達最大上限", true, true);
            return;
        }
        // Adds one step but clamps to the cap. With step 30 and max 100, clicks go 0, 30, 60, 90,
        // 100, and the next click shows the tip.
        if (selectTime + configEveryTime < configMaxTime)
        {
            selectTime = selectTime + configEveryTime;
        }
        else
        {
            selectTime = configMaxTime;
        }
        timeText.text = selectTime.ToString();
        priceText.text = (selectTime * configPrice).ToString();
    }

    /// <summary>
    /// The card is hidden when no character matches the ID, for example ID 0 when there is no
    /// config.
    /// </summary>
    private void InitCard(int _characterID)
    {
        card.Init();
        ConfigDefYJ.YJCharacter character = MyGirl.configMgr.yj.GetCharacter(_characterID);
        if (character != null)
        {
            card.gameObject.SetActive(true);
            card.SetData(character, false, false, false, false, false, false);
        }
        else
        {
            card.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Every slot is reset with Init, then slot i is opened and filled from config entry i. Config
    /// entries beyond the slot count are ignored, and extra slots get only Init.
    /// </summary>
    private void InitClotheList(int _characterID, List<ConfigDefYJ.YJInvitationClothe> _configList)
    {
        if (chotheList != null)
        {
            for (int i = 0; i < chotheList.Count; i++)
            {
                chotheList[i].Init();
            }
            if (_configList != null)
            {
                for (int i = 0; i < _configList.Count; i++)
                {
                    if (i < chotheList.Count)
                    {
                        chotheList[i].Open();
                        chotheList[i].SetData(_characterID, _configList[i]);
                    }
                }
            }
        }
    }

    private void InitLabelList(int _characterID, List<ConfigDefYJ.YJInvitationLabel> _configList)
    {
        if (labelList != null)
        {
            for (int i = 0; i < labelList.Count; i++)
            {
                labelList[i].Init();
            }
            if (_configList != null)
            {
                for (int i = 0; i < _configList.Count; i++)
                {
                    if (i < labelList.Count)
                    {
                        labelList[i].Open();
                        labelList[i].SetData(_characterID, _configList[i]);
                    }
                }
            }
        }
    }

    private void InitRankList()
    {
        if (rankList != null)
        {
            for (int i = 0; i < rankList.Count; i++)
            {
                // Rank items receive one-based positions: the first item gets 1.
                rankList[i].Init(i + 1);
            }
        }
    }

    /// <summary>
    /// Both loadingRes callbacks are cleared so later loads don't call back into this panel. The
    /// card skin is applied and invitation info is requested only after the resources are present.
    /// </summary>
    private void LoadComplete()
    {
        isLoadingRes = true;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;
        gameObject.SetActive(true);
        UpdateCard();
        MyGirl.sceneMgr.waitMask.SetData(MyGirl.sceneMgr.yj.resources.GetYJRoot(), 0);
        MyGirl.sceneMgr.waitMask.Open("数据加载中");
        MyGirl.commandMgr.yj.GetInvitationInfo();
    }

    /// <summary>
    /// isLoadingRes stays false here, so the next Open attempts the load again.
    /// </summary>
    private void LoadFail()
    {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;
        MyGirl.sceneMgr.yj.ui.tip.Open1("资源下載失败", true, true);
    }

    public void Run(float _time)
    {
    }

    /// <summary>
    /// Resets the input, time, price and clothe selection, and pauses the card video only if its
    /// icon is active. Open and Close both call this.
    /// </summary>
    public void Clear()
    {
        lineInput.text = "";
        timeText.text = "0";
        priceText.text = "0";
        selectTime = 0;
        selectChotherID = 0;
        if (card.videoIcon.gameObject.activeSelf == true)
        {
            card.videoIcon.Pause();
        }
        if (chotheList != null)
        {
            for (int i = 0; i < chotheList.Count; i++)
            {
                chotheList[i].Clear();
            }
        }
        rulePage.Close();
    }

    /// <summary>
    /// Card skin and video are set once per component life, after the first successful load. Repeat
    /// calls do nothing.
    /// </summary>
    public void UpdateCard()
    {
        if (isInitCard == false)
        {
            isInitCard = true;
            ConfigDefYJ.YJInvitation config = MyGirl.configMgr.yj.GetInvitationCurrent();
            if (config != null)
            {
                card.UpdateUi();
                card.SetSkin(config.cicon);
                card.SetVideoSkin(config.video);
            }
        }
    }

    /// <summary>
    /// Plays the card video if active, refreshes every clothe, label and rank item, and shows the
    /// player's value from invitation data.
    /// </summary>
    public void UpdateUi()
    {
        if (card.videoIcon.gameObject.activeSelf == true)
        {
            card.videoIcon.Play();
        }
        if (chotheList != null)
        {
            for (int i = 0; i < chotheList.Count; i++)
            {
                chotheList[i].UpdateUi();
            }
        }
        if (labelList != null)
        {
            for (int i = 0; i < labelList.Count; i++)
            {
                labelList[i].UpdateUi();
            }
        }
        if (rankList != null)
        {
            for (int i = 0; i < rankList.Count; i++)
            {
                rankList[i].UpdateUi();
            }
        }
        myValueText.text = MyGirl.sceneMgr.yj.data.invitation.GetMyValue().ToString();
    }

    /// <summary>
    /// Clear runs before either branch, so every Open starts with no time, price, line or clothe
    /// selected.
    /// </summary>
    public void Open()
    {
        Clear();
        if (isLoadingRes == false)
        {
            List<string> videoList = new List<string>();
            List<string> iconList = new List<string>();
            // No logo resources are requested, so a null list is passed.
            List<string> logoList = null;

            ConfigDefYJ.YJInvitation config = MyGirl.configMgr.yj.GetInvitationCurrent();
            if (config != null)
            {
                // Empty or missing video and icon names are skipped, so the lists can be empty.
                if (string.IsNullOrEmpty(config.video) == false)
                {
                    videoList.Add(config.video);
                }
                if (config.clotheList != null)
                {
                    for (int i = 0; i < config.clotheList.Count; i++)
                    {
                        if (string.IsNullOrEmpty(config.clotheList[i].icon) == false)
                        {
                            iconList.Add(config.clotheList[i].icon);
                        }
                    }
                }
            }

            MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = LoadComplete;
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = LoadFail;
            // The panel stays inactive until LoadComplete activates it.
            MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(videoList, logoList, iconList, true);

        }
        else
        {
            gameObject.SetActive(true);
            MyGirl.sceneMgr.waitMask.SetData(MyGirl.sceneMgr.yj.resources.GetYJRoot(), 0);
            MyGirl.sceneMgr.waitMask.Open("数据加载中");
            MyGirl.commandMgr.yj.GetInvitationInfo();
        }
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the wait mask that Open or LoadComplete put up, then refreshes the panel.
    /// </summary>
    public void GetInfoComplete()
    {
        MyGirl.sceneMgr.waitMask.Clear();
        UpdateUi();
    }

    public void GetInfoFail(int _failRes)
    {
        MyGirl.sceneMgr.waitMask.Clear();
    }

    public void AddLabelFail(int _failRes)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.InvitationLabelFail(_failRes);
    }

    /// <summary>
    /// Ignores null items and re-clicks on the already selected ID. Otherwise it records the new ID
    /// and has every item check it against its own.
    /// </summary>
    public void SelectChothe(YJUiInvitationChotheItem _chotheItem)
    {
        if (_chotheItem != null && _chotheItem.GetID() != selectChotherID)
        {
            selectChotherID = _chotheItem.GetID();
            if (chotheList != null)
            {
                for (int i = 0; i < chotheList.Count; i++)
                {
                    chotheList[i].CheckSelect(selectChotherID);
                }
            }
        }
    }

    /// <summary>
    /// Resets the line, time and price but keeps the chosen clothe, unlike Clear.
    /// </summary>
    public void InvitationComplete()
    {
        lineInput.text = "";
        timeText.text = "0";
        priceText.text = "0";
        selectTime = 0;
        MyGirl.sceneMgr.yj.ui.tip.Open1("邀请成功", true, true);
    }

    public void InvitationFail(int _failRes)
    {
        MyGirl.sceneMgr.yj.ui.errorTip.InvitationFail(_failRes);
    }
}
