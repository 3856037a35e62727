/*
 * Runs one calendar event page made of a description panel, an event list and a finish panel: it
 * sets up all three and chooses which are visible. Init records the page's resting local position.
 * FadeIn and FadeOut slide the page sideways by its own width from that position with a DOTween
 * move. While a slide runs, isCanFade is false, so callers can check IsCanFade before starting
 * another; when the slide ends, the page is hidden or the guide is checked.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YKQUiEventPage : MonoBehaviour
{
    public YKQUiEventPageDesc desc;
    public YKQUiEventPageList list;
    public YKQUiEventPageFinishDesc finishDesc;
    /// <summary>
    /// Resting local position captured in Init; both fades move relative to it, so Init must run
    /// before either.
    /// </summary>
    private Vector3 pagePos;
    private bool isCanFade;

    public void Init()
    {
        desc.Init();
        list.Init();
        finishDesc.Init();
        pagePos = transform.localPosition;
        isCanFade = true;
        Hide();
    }

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        list.ShowList();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        list.HideList();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Slides the page right by its rect width from the resting position, then FadeOutComplete
    /// re-enables fading and hides it.
    /// </summary>
    public void FadeOut(float _time)
    {
        isCanFade = false;
        Vector3 _targetPos = new Vector3(pagePos.x, pagePos.y, pagePos.z);
        RectTransform trans = gameObject.GetComponent<RectTransform>();
        _targetPos.x += trans.rect.width;
        transform.DOLocalMoveX(_targetPos.x, _time).OnComplete(FadeOutComplete).Play();
    }

    private void FadeOutComplete()
    {
        isCanFade = true;
        Hide();
    }

    /// <summary>
    /// Activates the page first, jumps it one width to the right and slides it back to the resting
    /// position; the guide is checked only once it arrives.
    /// </summary>
    public void FadeIn(float _time)
    {
        Show();
        isCanFade = false;
        Vector3 _targetPos = new Vector3(pagePos.x, pagePos.y, pagePos.z);
        RectTransform trans = gameObject.GetComponent<RectTransform>(); 
        _targetPos.x += trans.rect.width;
        transform.localPosition = _targetPos;
        transform.DOLocalMoveX(pagePos.x, _time).OnComplete(FadeInComplete).Play();
    }

    private void FadeInComplete()
    {
        isCanFade = true;
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
    }

    public bool IsCanFade()
    {
        return isCanFade;
    }

    /// <summary>
    /// A state of 2 shows only the finish panel; any other value shows the description and list
    /// instead.
    /// </summary>
    public void CheckSelectBtnState(int _state)
    {
        if (_state == 2)
        {
            desc.Hide();
            list.Hide();
            finishDesc.Show();
        }
        else
        {
            desc.Show();
            list.Show();
            finishDesc.Hide();
        }
    }

    public void UpdateUi()
    {
        desc.UpdateUi();
        list.UpdateUi();
        finishDesc.UpdateUi();
    }
}
