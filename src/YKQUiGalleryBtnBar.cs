/*
 * Category button bar for the gallery: each button asks the gallery to switch category and moves
 * the highlight only when the switch happens. Show marks the categories that have new entries and
 * then opens the first category. Its bar width is used by the gallery to pad the scroll content.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGalleryBtnBar : MonoBehaviour
{
    public Image barImg;

    public Button hyBtn;
    public Button flBtn;
    public Button zcBtn;

    public Image hySelectImg;
    public Image flSelectImg;
    public Image zcSelectImg;

    public Image hyTipImg;
    public Image flTipImg;
    public Image zcTipImg;

    public void Init()
    {
        hyBtn.onClick.AddListener(HyBtnClick);
        flBtn.onClick.AddListener(FlBtnClick);
        zcBtn.onClick.AddListener(ZcBtnClick);

        Clear();
    }

    private void HyBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // SelectGalleryHY returns false when this category is already open, so the highlights stay
        // as they are.
        if (MyGirl.sceneMgr.ykq.ui.gallery.SelectGalleryHY())
        {
            hySelectImg.gameObject.SetActive(true);
            flSelectImg.gameObject.SetActive(false);
            zcSelectImg.gameObject.SetActive(false);
        }
    }

    private void FlBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.sceneMgr.ykq.ui.gallery.SelectGalleryFL())
        {
            hySelectImg.gameObject.SetActive(false);
            flSelectImg.gameObject.SetActive(true);
            zcSelectImg.gameObject.SetActive(false);
        }
    }

    private void ZcBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (MyGirl.sceneMgr.ykq.ui.gallery.SelectGalleryZC())
        {
            hySelectImg.gameObject.SetActive(false);
            flSelectImg.gameObject.SetActive(false);
            zcSelectImg.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Clear is the only place the new-entry tips are turned off; CheckNewType only turns them on.
    /// </summary>
    public void Clear()
    {
        hySelectImg.gameObject.SetActive(false);
        flSelectImg.gameObject.SetActive(false);
        zcSelectImg.gameObject.SetActive(false);

        hyTipImg.gameObject.SetActive(false);
        flTipImg.gameObject.SetActive(false);
        zcTipImg.gameObject.SetActive(false);
    }

    public void UpdateUi()
    {

    }

    public void Show()
    {
        CheckNewType();
        // Goes through the normal click path, so it also plays the button sound and builds the
        // first category's list.
        HyBtnClick();
    }

    public float GetBarWidth()
    {
        return barImg.rectTransform.rect.width;
    }

    private void CheckNewType()
    {
        if (MyGirl.sceneMgr.ykq.data.viedo.IsNewType((int)ConfigDefYKQ.YKQVideoType.HY))
        {
            hyTipImg.gameObject.SetActive(true);
        }
        if (MyGirl.sceneMgr.ykq.data.viedo.IsNewType((int)ConfigDefYKQ.YKQVideoType.FL))
        {
            flTipImg.gameObject.SetActive(true);
        }
        if (MyGirl.sceneMgr.ykq.data.viedo.IsNewType((int)ConfigDefYKQ.YKQVideoType.ZC))
        {
            zcTipImg.gameObject.SetActive(true);
        }
    }
}
