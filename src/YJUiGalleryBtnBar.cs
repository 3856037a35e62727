/*
 * Holds the gallery's tab buttons. Init assigns each scene button a tab type in order and hides
 * the rest. BtnSelect marks the button whose type matches and unmarks the others, and marking a
 * button rebuilds the video list. GetBarWidth feeds the list's width padding.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class YJUiGalleryBtnBar : MonoBehaviour{
    public enum BtnType
    {
        NULL = 0,
        HY,//回忆
        FL,//福利
        ZC,//珍藏
        DH,//电话
    }
    public Image bgImg;
    public List<YJUiGalleryBtnBarBtn> btnList;
    public void Init()
    {
        if(this.btnList!=null){
            // Types are paired with btnList by index, so the scene's button order sets the tab
            // order; in app mode only btnList[0] gets HY and every other button is hidden.
            List<BtnType> btnArr = new List<BtnType>(){BtnType.HY,BtnType.FL,BtnType.ZC,BtnType.DH};
            if(MyGirl.dataMgr.net.isapp){
                btnArr = new List<BtnType>{BtnType.HY};
            }
            for(int i = 0;i<btnList.Count;i++){
                btnList[i].Init();
                if(i<btnArr.Count){
                    btnList[i].SetData(btnArr[i]);
                    if(btnArr[i] == BtnType.DH){
                        // A DH button hidden here keeps its type, so BtnSelect with DH, as
                        // OpenPhone calls it, still selects it and builds its list.
                        if (MyGirl.dataMgr.stroy.IsYKQ())
                        {
                            btnList[i].gameObject.SetActive(false);
                        }
                    }
                } else {
                    btnList[i].gameObject.SetActive(false);
                }
            }
        }
    }
    public void Clear()
    {
    }
    public void UpdateUi()
    {
    }
    public void BtnSelect(BtnType _btnType)
    {
        if(this.btnList!=null){
            for(int i = 0;i<btnList.Count;i++){
                if(btnList[i].GetBtnType()==_btnType){
                    btnList[i].Select();
                } else {
                    btnList[i].Unselect();
                }
            }
        }
    }
    public float GetBarWidth()
    {
        return this.bgImg.rectTransform.rect.width;
    }
}
