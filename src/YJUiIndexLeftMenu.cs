/*
 * Vertical column of buttons on the left side of the index page. Init wires the sign, activity,
 * rank and bind buttons and hides the first three along with their badges. InitBtn then shows and
 * stacks downward only the buttons chosen by the stroy checks. Each click plays the button sound
 * and opens a sub-panel of the index UI. Show reactivates the panel and refreshes the sign badge.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class YJUiIndexLeftMenu : MonoBehaviour
{
    public Button signBtn;
    public Image signBtnTipImg;
    public Button activityBtn;
    public Image activityBtnTipImg;
    public Button rankBtn;
    public Image rankBtnTipImg;
    public Button bindBtn;

    /// <summary>
    /// Local position of the topmost button. Every stacked button shares this x and z.
    /// </summary>
    private Vector3 BTN_START_POS = new Vector3(-558, 179, 0);
    private const float BTN_SPACE_Y = 50;

    public void Init()
    {
        signBtn.onClick.AddListener(SignBtnClick);
        signBtn.gameObject.SetActive(false);
        signBtnTipImg.gameObject.SetActive(false);

        activityBtn.onClick.AddListener(ActivityBtnClick);
        activityBtn.gameObject.SetActive(false);
        activityBtnTipImg.gameObject.SetActive(false);

        rankBtn.onClick.AddListener(RankBtnClick);
        rankBtn.gameObject.SetActive(false);
        rankBtnTipImg.gameObject.SetActive(false);

        // bindBtn is never hidden or positioned here, so its visibility and placement come from
        // the scene.
        bindBtn.onClick.AddListener(BindBtnClick);

        // If neither IsYJ nor IsYKQ holds, sign, activity and rank all stay hidden.
        if (MyGirl.dataMgr.stroy.IsYJ())
        {
            List<GameObject> btnList = new List<GameObject>() {
                signBtn.gameObject,
                activityBtn.gameObject,
                rankBtn.gameObject,
            };
            InitBtn(btnList);
        }
        else if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            List<GameObject> btnList = new List<GameObject>() {
                signBtn.gameObject,
                activityBtn.gameObject,
            };
            InitBtn(btnList);
        }
    }

    private void InitBtn(List<GameObject> _btnList)
    {
        if (_btnList != null && _btnList.Count > 0)
        {
            float offsetY = BTN_START_POS.y;
            for (int i = 0; i < _btnList.Count; i++)
            {
                _btnList[i].SetActive(true);
                _btnList[i].transform.localPosition = new Vector3(BTN_START_POS.x, offsetY, BTN_START_POS.z);
                // Moves down by half the button's Image rect height plus BTN_SPACE_Y. With 80-high
                // buttons, the first sits at y = 179 and the second at 179 - (40 + 50) = 89.
                offsetY -= _btnList[i].GetComponent<Image>().rectTransform.rect.height / 2 + BTN_SPACE_Y;
            }
        }
    }

    private void SignBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.sign.Open();
    }

    private void ActivityBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.activity.Open();
    }

    private void RankBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.rank.Open();
    }

    public void Run(float _time)
    {

    }

    public void Clear()
    {

    }

    public void UpdateUi()
    {
        // A sign value of 0 shows the badge; any other value hides it.
        if (MyGirl.sceneMgr.yj.data.sign.GetType() == 0)
        {
            signBtnTipImg.gameObject.SetActive(true);
        }
        else
        {
            signBtnTipImg.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Refreshes the badge on every show, so it reflects sign data from when the panel became
    /// visible.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
        UpdateUi();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void BindBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.index.bindAcc.Open();
    }
}
