/*
 * Runs one story. StartStroy resets state, looks up the story's dialogue entries, snapshots
 * plot-copy data, collects the media they need and hands the lists to the shared loader with
 * completion and failure callbacks. On completion StartPlot swaps the story-line page for the
 * story page and shows the first entry. NextStroy then settles the current entry and either shows
 * the entry with the given id or, on -1, ends the story. Each ending path reopens the story-line
 * page and reports the story id with the visited entry ids. Run forwards frame time to the plot
 * view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroy : MonoBehaviour {
    public Button finishBtn;

    public YJUiStroyPlot plot;

    /// <summary>
    /// This is a plain class rather than a component, so Init creates it.
    /// </summary>
    YJUiStroyCheck check;

    private int eventID;
    private int stroyID;
    private ConfigDefYJ.YJStory[] stroyData;

    /// <summary>
    /// Ids of the entries shown, in order; they are sent with StroyLineFinish.
    /// </summary>
    List<int> dialogueIDList = new List<int>();
    public void Init() {
        finishBtn.onClick.AddListener(FinishBtnClick);
        finishBtn.gameObject.SetActive(false);

        check = new YJUiStroyCheck();
        check.Init();

        plot.Init();

        Close();
    }

    void FinishBtnClick() {
        plot.Close();

        // Ends the story early: it opens the story-line page before closing the story page and
        // reports only the entries visited so far.
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY);

        MyGirl.commandMgr.yj.StroyLineFinish(stroyID, dialogueIDList, 0, 0);
    }

    public void Run(float _time) {
        if (plot != null) {
            plot.Run(_time);
        }
    }

    public void Clear() {
        check.Clear();

        plot.Clear(true);

        eventID = 0;
        stroyID = 0;

        dialogueIDList.Clear();
        stroyData = null;
    }

    public void UpdateUi() {

    }

    public void Open() {
        gameObject.SetActive(true);
    }

    public void Close() {
        plot.Close();

        gameObject.SetActive(false);
    }

    public void StartStroyFail(int _result) {
        MyGirl.sceneMgr.yj.ui.errorTip.StartStroyFail(_result);
    }

    public void StartStroy(int _eventID, int _stroyID) {
        Debug.Log(_eventID);
        Debug.Log(_stroyID);

        // Clear runs first so a previous story's resource lists, plot view and visited ids do not
        // carry into this one.
        Clear();

        eventID = _eventID;
        stroyID = _stroyID;

        stroyData = MyGirl.configMgr.yj.GetStroyInfo(stroyID.ToString());

        Debug.Log(JsonUtility.ToJson(stroyData));

        // When config has no entries for the id, nothing loads and the pages stay as they were.
        if (stroyData != null) {
            // The copy is taken before loading, so CheckResFail can drop it with Clear if loading
            // fails.
            MyGirl.sceneMgr.yj.data.plotCopy.Copy();

            check.Check(stroyData);

            // The callbacks go on the shared loader for each story and both handlers unset them,
            // so a later load does not call back into this page.
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = CheckResComplete;
            MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = CheckResFail;
            MyGirl.sceneMgr.yj.ui.loadingRes.LoadingRes(check.GetVideoList(), check.GetAudioList(), check.GetPictureList(), true);
        }
    }

    void EndStroy() {

    }

    void CheckResComplete() {
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

        StartPlot();
    }

    void CheckResFail() {
        MyGirl.sceneMgr.yj.data.plotCopy.Clear();

        MyGirl.sceneMgr.yj.ui.loadingRes.loadingCompleteFun = null;
        MyGirl.sceneMgr.yj.ui.loadingRes.loadingFailFun = null;

        // On failure the plot never starts and only the tip is shown.
        MyGirl.sceneMgr.yj.ui.tip.Open1("剧情资源下载失败", true, true);
    }

    void StartPlot() {
        MyGirl.sound.StopBgMusic();

        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY_LINE);

        MyGirl.sceneMgr.yj.data.plotCopy.StartPlot();

        // The first entry in config order is the starting dialogue.
        dialogueIDList.Add(stroyData[0].id);

        plot.Open();
        plot.SetData(stroyData[0]);
    }

    public void NextStroy(int _dialogueID, bool _isSettlementPlotCopy = true) {
        //1、结算当前剧情
        if (_isSettlementPlotCopy) {
            MyGirl.sceneMgr.yj.data.plotCopy.Settlement();
        }

        //2、查找下一个剧情
        if (_dialogueID == -1) {//最后一个剧情结束了
            MyGirl.sceneMgr.yj.data.plotCopy.Clear();

            plot.Close();

            MyGirl.sound.PlayBgMusic();

            MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.STROY_LINE);
            MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.STROY);

            MyGirl.commandMgr.yj.StroyLineFinish(stroyID, dialogueIDList, 0, 0);
        } else {
            // An id with no matching entry changes nothing, and the current plot stays on screen.
            if (stroyData != null && stroyData.Length > 0) {
                for (int i = 0; i < stroyData.Length; ++i) {
                    if (stroyData[i].id == _dialogueID) {
                        Debug.Log("next dialogue : " + _dialogueID);
                        dialogueIDList.Add(_dialogueID);

                        MyGirl.sceneMgr.yj.data.plotCopy.StartPlot();

                        plot.Clear(stroyData[i].pausehide);
                        plot.SetData(stroyData[i]);
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Settles and records _dialogueID, then looks up that same id. If no entry matches, it falls
    /// back to _nextID through the other overload without settling again. With null or empty
    /// stroyData, nothing further happens.
    /// </summary>
    public void NextStroy(int _dialogueID, int _nextID) {
        //1、结算当前剧情
        MyGirl.sceneMgr.yj.data.plotCopy.Settlement();

        //2、保存当前剧情ID
        dialogueIDList.Add(_dialogueID);

        if (stroyData != null && stroyData.Length > 0) {
            for (int i = 0; i < stroyData.Length; ++i) {
                if (stroyData[i].id == _dialogueID) {
                    Debug.Log("next dialogue : " + _dialogueID);
                    dialogueIDList.Add(_dialogueID);

                    MyGirl.sceneMgr.yj.data.plotCopy.StartPlot();

                    plot.Clear(stroyData[i].pausehide);
                    plot.SetData(stroyData[i]);
                    return;
                }
            }

            NextStroy(_nextID, false);
        }
    }

    public int GetSceneType() {
        ConfigDefYJ.YJEventInfo eventInfo = MyGirl.configMgr.yj.GetEvent(eventID);
        if (eventInfo != null) {
            return eventInfo.scene;
        }

        // With no event config for eventID, the scene type defaults to 1.
        return 1;
    }
}
