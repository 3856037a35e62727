/*
 * Builds the horizontal scroll of video cards for one video type. Init sizes the scroll view to
 * the canvas width and records the content's start position and size. Create destroys the old
 * cards, lays out new ones from config and pads the content width. SelectItem and UnselectItem
 * enlarge and shift cards and grow or restore the content width, with currentScrollWidth as the
 * width to return to.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class YJUiGalleryVideoList : MonoBehaviour{
    public GameObject listItemPrefab;
    public ScrollRect videoScroll;
    private List<YJUiGalleryVideoListItem> itemList = new List<YJUiGalleryVideoListItem>();
    private Vector3 scrollPos;
    private float scrollWidth;
    private float scrollHeight;
    private float currentScrollWidth;
    public void Init()
    {
        // The view takes the canvas root's width and keeps the content's height.
        videoScroll.GetComponent<RectTransform>().sizeDelta = new Vector2(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>().rect.width,videoScroll.content.rect.height);
        this.scrollPos = this.videoScroll.content.localPosition;
        this.scrollWidth = this.videoScroll.content.rect.width;
        this.scrollHeight = this.videoScroll.content.rect.height;
    }
    public void Clear()
    {
        for(int i = 0;i<itemList.Count;i++){
            // DestroyImmediate removes the old cards at once, before Create instantiates the new
            // set in the same call.
            DestroyImmediate(itemList[i].gameObject);
        }
        this.itemList.Clear();
    }
    public void UpdateUi()
    {
        for(int i = 0;i<itemList.Count;i++){
            itemList[i].UpdateUi();
        }
    }
    public void Create(int _videoType)
    {
        this.Clear();
        List<ConfigDefYJ.YJVideo> videoList = MyGirl.configMgr.yj.GetVideoList(_videoType);
        // When config has no list for the type, the old cards are already gone and nothing new is
        // built.
        if(videoList!=null&&this.listItemPrefab!=null){
            this.videoScroll.content.localPosition = scrollPos;
            this.videoScroll.content.sizeDelta = new Vector2(0f,this.scrollHeight);
            this.currentScrollWidth = 0f;
            float _posx = 0f;
            float _contentWidthAdd = 0f;
            float _itemAdd = 100f;
            for(int i = 0;i<videoList.Count;i++){
                GameObject _obj = GameObject.Instantiate(this.listItemPrefab,this.videoScroll.content.transform);
                _obj.transform.localScale = Vector3.one;
                // The position is set before the card's Init, which records it as the spot
                // Unselect returns to.
                _obj.transform.localPosition = new Vector3(_posx,0,0);
                YJUiGalleryVideoListItem _item = _obj.GetComponent<YJUiGalleryVideoListItem>();
                _item.Init();
                _item.SetData(videoList[i]);
                this.itemList.Add(_item);
                // Each card advances by its width minus 100, so neighbours overlap by 100; three
                // 300-wide cards sit at x 0, 200 and 400 and add 600 to the content width.
                _posx += _item.GetItemWidth() - _itemAdd;
                _contentWidthAdd += _item.GetItemWidth() - _itemAdd;
            }
            if(this.videoScroll.content.rect.width < _contentWidthAdd){
                this.videoScroll.content.sizeDelta = new Vector2(_contentWidthAdd,this.scrollHeight);
            }
            float _barWidth = MyGirl.sceneMgr.yj.ui.gallery.btnBar.GetBarWidth();
            // If the content is wider than the scroll width minus the bar, it gets the bar width
            // plus 100 extra; e.g. scroll 1280, bar 200, content 1200 > 1080 gives 1500.
            if(this.videoScroll.content.rect.width>this.scrollWidth-_barWidth){
                this.videoScroll.content.sizeDelta = new Vector2(this.videoScroll.content.rect.width + _barWidth+_itemAdd,this.scrollHeight);
            }
            this.currentScrollWidth = this.videoScroll.content.rect.width;
        }
    }
    public void SelectItem(YJUiGalleryVideoListItem _item)
    {
        if(_item!=null&&_item!=null){
            float _addWidth = 0f;
            for(int i =0;i<this.itemList.Count;i++){
                if(this.itemList[i]==_item){
                    // Extra width from the select scale: a 300-wide card at 1.15 gives 45, so the
                    // card moves 9 and every card after it 31.5. Cards before it stay put, because
                    // _addWidth is still 0 when they are visited.
                    _addWidth = (this.itemList[i].GetItemWidth()*this.itemList[i].GetSelectScale().x) - this.itemList[i].GetItemWidth();
                    this.itemList[i].Select();
                    Vector3 _pos = this.itemList[i].transform.localPosition;
                    _pos.x += _addWidth*0.2f;
                    this.itemList[i].transform.localPosition = _pos;
                }
                if(_addWidth!=0&&this.itemList[i]!=_item){
                    Vector3 _pos = this.itemList[i].transform.localPosition;
                    _pos.x += _addWidth*0.7f;
                    this.itemList[i].transform.localPosition = _pos;
                }
            }
            // Content grows by the same 31.5, which UnselectItem undoes by restoring
            // currentScrollWidth.
            float _nWidth = this.videoScroll.content.rect.width + _addWidth*0.7f;
            this.videoScroll.content.sizeDelta = new Vector2(_nWidth,this.scrollHeight);
        }
    }
    public void UnselectItem()
    {
        for(int i =0;i<this.itemList.Count;i++){
            this.itemList[i].Unselect();
        }
        this.videoScroll.content.sizeDelta = new Vector2(this.currentScrollWidth,this.scrollHeight);
    }
}
