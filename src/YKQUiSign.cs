/*
 * Runs the weekly sign-in panel, showing one week page at a time and sliding pages sideways to
 * browse other weeks. Show and UpdateUi rebuild from scratch: they call Clear, then CheckWeek to
 * find the current week from the sign-in day, then CreateWeek at the centre. Next and previous
 * keep the outgoing page as oldWeek, slide it off the mask and slide a new page in from the other
 * side. Run must be called each frame with the elapsed time; it advances both pages, drops the
 * outgoing one once it reports deletion, and releases the isMoving lock.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiSign : MonoBehaviour {
    public Button nextBtn;
    public Button previousBtn;
    public Button backBtn;
    public Text weekText;
    public Image weekMask;

    private YKQUiSignWeek oldWeek;
    private YKQUiSignWeek week;
    private int currentWeek; //当前签到 加载的周数
    private int showWeek; //显示的 周数（这个是中间 显示的那个）

    /// <summary>
    /// Set while either page is animating; button clicks are ignored until Run clears it.
    /// </summary>
    private bool isMoving;
    /// <summary>
    /// Must stay positive, or the week search in CheckWeek never ends.
    /// </summary>
    public int WEEK_DAY = 7;

    public void Init() {
        nextBtn.onClick.AddListener(NextBtnClick);
        previousBtn.onClick.AddListener(PreviousBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);
        isMoving = false;

        Hide();
    }

    public void Run(float _time) {
        bool state = false;
        if(oldWeek != null) {
            oldWeek.Run(_time);
            if(oldWeek.IsMoving()) {
                state = true;
            }
            if(oldWeek.IsDel()) {
                // The old page is destroyed as soon as it reports it is done, so at most two pages
                // exist at once.
                DestroyImmediate(oldWeek.gameObject);
                oldWeek = null;
            }
        }
        if(week != null) {
            week.Run(_time);
            if(week.IsMoving()) {
                state = true;
            }
        }

        isMoving = state;
    }

    private void NextBtnClick() {
        MyGirl.sound.PlayBtnSound();

        if(isMoving) return;

        // A week is reachable only if the config has sign-in entries for it, which limits browsing
        // at both ends.
        List<ConfigDefYKQ.YKQSignin> list = MyGirl.configMgr.ykq.GetSign(showWeek + 1);
        if(list != null && list.Count > 0) {
            showWeek++;
            if(week != null) {
                oldWeek = week;
                oldWeek.SetIsMoveDel(true);
                oldWeek.ClearDayEquipTip(null);
                // The old page moves to just past the mask's left edge, while the new one starts
                // just past the right edge and moves to the centre; a page 600 wide in a mask 800
                // wide gives -700 and +700.
                oldWeek.MoveLeft(0 - oldWeek.GetWidht()/2 - weekMask.rectTransform.rect.width/2);
                Vector3 pos = oldWeek.gameObject.transform.localPosition;
                pos.x = 0 + oldWeek.GetWidht() / 2 + weekMask.rectTransform.rect.width / 2;
                CreateWeek(pos);
                week.MoveLeft(0);
                isMoving = true;
            }
        }
    }

    private void PreviousBtnClick() {
        MyGirl.sound.PlayBtnSound();

        if(isMoving) return;

        List<ConfigDefYKQ.YKQSignin> list = MyGirl.configMgr.ykq.GetSign(showWeek - 1);
        if(list != null && list.Count > 0) {
            showWeek--;
            if(week != null) {
                oldWeek = week;
                oldWeek.SetIsMoveDel(true);
                oldWeek.ClearDayEquipTip(null);
                // Mirror of NextBtnClick: the old page exits to the right and the new one enters
                // from the left.
                oldWeek.MoveRight(0 + oldWeek.GetWidht()/2 + weekMask.rectTransform.rect.width/2);
                Vector3 pos = oldWeek.gameObject.transform.localPosition;
                pos.x = 0 - oldWeek.GetWidht() / 2 - weekMask.rectTransform.rect.width / 2;
                CreateWeek(pos);
                week.MoveRight(0);
                isMoving = true;
            }
        }
    }

    private void BackBtnClick() {
        MyGirl.sound.PlayBtnSound();
        Clear();
        Hide();

        // Restores the index button effects that Show turned off.
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    public void Show() {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        Clear();
        CheckWeek();
        CreateWeek(Vector3.zero);
        gameObject.SetActive(true);
    }

    public void Hide() {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Finds the zero-based week that holds the sign-in day: day 10 is at or below 14, giving week
    /// 1, and day 0 gives week 0. If the day ends a week and today is already signed, the next week
    /// is shown instead, so day 7 when signed gives week 1.
    /// </summary>
    private void CheckWeek() {
        int count = 0;
        int tmnDay = WEEK_DAY;
        while(true) {
            if(MyGirl.sceneMgr.ykq.data.sign.day <= tmnDay) {
                currentWeek = count;
                showWeek = count;
                break;
            }
            tmnDay += WEEK_DAY;
            count++;
        }
        if(MyGirl.sceneMgr.ykq.data.sign.day > 0 && MyGirl.sceneMgr.ykq.data.sign.day % WEEK_DAY == 0 && MyGirl.sceneMgr.ykq.data.sign.signType == YJDataSignDef.TYPE_ALREADY_SIGN) {
            currentWeek += 1;
            showWeek += 1;
        }
    }

    /// <summary>
    /// 创建页面
    /// </summary>
    /// <param name="_pos"></param>
    private void CreateWeek(Vector3 _pos) {
        if(MyGirl.sceneMgr.ykq.resources.signWeek != null) {
            GameObject weekObj = Instantiate(MyGirl.sceneMgr.ykq.resources.signWeek, weekMask.transform);
            weekObj.transform.localScale = Vector3.one;
            weekObj.transform.localPosition = _pos;
            // Replaces the current page reference; the button handlers move the previous page to
            // oldWeek first.
            week = weekObj.GetComponent<YKQUiSignWeek>();
            week.Init();
            week.SetIsMoveDel(false);
            week.SetData(showWeek);
            // The label counts weeks from 1, while showWeek counts from 0.
            weekText.text = MyGirl.language.General(28, new List<string>() { (showWeek + 1).ToString() });
        }
    }

    /// <summary>
    /// Destroys both pages and resets to week 0; Show and UpdateUi then call CheckWeek to restore
    /// the real week.
    /// </summary>
    public void Clear() {
        currentWeek = 0;
        showWeek = 0;
        isMoving = false;
        weekText.text = "";

        if(oldWeek != null) {
            DestroyImmediate(oldWeek.gameObject);
            oldWeek = null;
        }
        if(week != null) {
            DestroyImmediate(week.gameObject);
            week = null;
        }
    }

    public void UpdateUi() {
        // Rebuilds only while the panel is visible, which also resets browsing back to the current
        // week.
        if(gameObject.activeSelf) {
            Clear();
                CheckWeek();
                CreateWeek(Vector3.zero);
        }
    }

    public int GetCurrentWeek() {
        return currentWeek;
    }

    public YKQUiSignWeek GetCurrentWeekPage() {
        return week;
    }
}
