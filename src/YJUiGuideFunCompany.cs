using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guide actions for the company page (guide scene 5): from the company front page to the
/// performer list, the first performer's card, and that performer's wardrobe. Each public method
/// taking one List&lt;string&gt; can be picked by name through Fun.
/// </summary>
public class YJUiGuideFunCompany : YJUiGuideFunStep
{
    //引导的第一张卡牌
    private YJUiCard firstCard = null;

    /// <summary>
    /// Copies the girl button of the company front page, which opens the performer list.
    /// </summary>
    public void GirlBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.company.index.girlBtn.gameObject, _parList, GirlBtnClick);
    }
    /// <summary>
    /// Opens the performer list and closes the wardrobe and the front page, as the front page
    /// button does when the list is closed.
    /// </summary>
    private void GirlBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.company.character.Open();
        MyGirl.sceneMgr.yj.ui.company.wardrobe.Close();
        MyGirl.sceneMgr.yj.ui.company.index.Close();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the first card of the performer list, at the list's card scale. Nothing is copied
    /// while the list has no card, for example before the list page has been opened.
    /// </summary>
    public void FirstCard(List<string> _parList)
    {
        firstCard = MyGirl.sceneMgr.yj.ui.company.character.GetFirstCard();
        if (firstCard != null)
        {
            GameObject itemGameObj = CreateGuideObj(firstCard.gameObject, _parList);
            if (itemGameObj != null)
            {
                itemGameObj.transform.localScale = MyGirl.sceneMgr.yj.ui.company.character.CARD_SCALE;
                YJUiCard itemCard = itemGameObj.GetComponent<YJUiCard>();
                if (itemCard != null && itemCard.cardBtn != null)
                {
                    itemCard.cardBtn.onClick.AddListener(FirstCardClick);
                }
            }
        }
    }
    /// <summary>
    /// Acts on the real card, so the info page opens for that performer.
    /// </summary>
    private void FirstCardClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (firstCard != null)
        {
            MyGirl.sceneMgr.yj.ui.company.character.CardClick(firstCard);
        }
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the change (wardrobe) button of the performer info page.
    /// </summary>
    public void ChangeBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.company.characterInfo.changeBtn.gameObject, _parList, ChangeBtnClick);
    }
    /// <summary>
    /// The info page's own handler opens the performer's wardrobe, or shows the locked tip.
    /// </summary>
    private void ChangeBtnClick()
    {
        MyGirl.sceneMgr.yj.ui.company.characterInfo.ChangeBtnClick();
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }

    /// <summary>
    /// Copies the back button of the company front page.
    /// </summary>
    public void BackBtn(List<string> _parList)
    {
        CreateGuideBtn(MyGirl.sceneMgr.yj.ui.company.index.backBtn.gameObject, _parList, BackBtnClick);
    }
    /// <summary>
    /// Switches to the index page before advancing, so the next guide step runs with the index
    /// open.
    /// </summary>
    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.yj.ui.OpenUi(YJUi.UI_PAGE.INDEX);
        MyGirl.sceneMgr.yj.ui.CloseUi(YJUi.UI_PAGE.COMPANY);
        MyGirl.sceneMgr.yj.ui.guide.NextGuide();
    }
}
