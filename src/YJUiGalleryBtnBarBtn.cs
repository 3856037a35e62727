/*
 * One tab button. A click is routed to the shared bar's BtnSelect so that its siblings are
 * unselected too. Select swaps the images and rebuilds the gallery video list for the video type
 * tied to this tab.
 */
using UnityEngine;
using UnityEngine.UI;
public class YJUiGalleryBtnBarBtn : MonoBehaviour{
    public Button btn;
    public Image unselectImg;
    public Image selectImg;
    private YJUiGalleryBtnBar.BtnType btnType;
    public void Init()
    {
        this.btn.onClick.AddListener(this.BtnClick);
        this.unselectImg.gameObject.SetActive(true);
        this.selectImg.gameObject.SetActive(false);
        this.btnType = YJUiGalleryBtnBar.BtnType.NULL;
    }
    private void BtnClick()
    {
        MyGirl.sceneMgr.yj.ui.gallery.btnBar.BtnSelect(this.btnType);
    }
    public void SetData(YJUiGalleryBtnBar.BtnType _btnType)
    {
        this.btnType = _btnType;
    }
    public void Select()
    {
        this.unselectImg.gameObject.SetActive(false);
        this.selectImg.gameObject.SetActive(true);
        // Tab to list type: HY gives 1, DH 6, FL 2, ZC 4. A button still typed NULL only swaps its
        // images.
        if(btnType == YJUiGalleryBtnBar.BtnType.HY){
            MyGirl.sceneMgr.yj.ui.gallery.videoList.Create(1);
        } else if(btnType == YJUiGalleryBtnBar.BtnType.DH){
            MyGirl.sceneMgr.yj.ui.gallery.videoList.Create(6);
        } else if(btnType == YJUiGalleryBtnBar.BtnType.FL){
            MyGirl.sceneMgr.yj.ui.gallery.videoList.Create(2);
        } else if(btnType == YJUiGalleryBtnBar.BtnType.ZC){
            MyGirl.sceneMgr.yj.ui.gallery.videoList.Create(4);
        }
    }
    public void Unselect()
    {
        // The list is left alone here; the next Select rebuilds it, because Create clears the old
        // cards first.
        this.unselectImg.gameObject.SetActive(true);
        this.selectImg.gameObject.SetActive(false);
    }
    public YJUiGalleryBtnBar.BtnType GetBtnType()
    {
        return this.btnType;
    }
}
