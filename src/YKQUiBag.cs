/*
 * Shows the equipment bag as pages of eight grids (two rows of four) and slides between pages.
 * Page buttons first check whether the target page exists. They then mark the current grids for
 * deletion, create the new page just off-screen and start every grid moving the same distance. The
 * outgoing grids slide out while the incoming grids slide into the resting slots. Run must be
 * called every frame: it advances the grid motion, destroys grids that have finished leaving, and
 * recomputes the moving flag that blocks further page clicks. Clicking an item selects its grid
 * and may open a use page as a child of this panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiBag : MonoBehaviour
{
    public Button nextBtn;
    public Button previousBtn;
    public Button backBtn;

    public Image gridMask;

    public Text noText;

    /// <summary>
    /// Grids currently under the mask; during a slide this holds both the outgoing and incoming
    /// pages until Run destroys the outgoing ones.
    /// </summary>
    private List<YKQUiBagGrid> gridList = new List<YKQUiBagGrid>();

    /// <summary>
    /// Bag index shown in the top-left grid; page changes, Clear and UpdateUi only move it by whole
    /// pages of GRID_NUM, so it stays 0, 8, 16 and so on.
    /// </summary>
    private int startIndex = 0;

    private const int COL = 4;
    private const int ROW = 2;
    private const int GRID_NUM = ROW * COL;
    /// <summary>
    /// Gap between neighbouring grids in local units, used both for the layout and for the slide
    /// distance.
    /// </summary>
    private const float GRID_SPACE = 10f;

    /// <summary>
    /// Local position of the top-left grid on a resting page; with a 100-wide grid the four columns
    /// sit at -165, -55, 55 and 165, centred on the mask.
    /// </summary>
    private float gridStartX;
    private float gridStartY;

    /// <summary>
    /// While true, page clicks are ignored; set true on rebuilds and recomputed by Run from the
    /// grids' own motion state.
    /// </summary>
    private bool isGridMoving;

    /// <summary>
    /// Grid whose selection highlight is on; it is unselected and cleared whenever the page changes
    /// or is rebuilt.
    /// </summary>
    private YKQUiBagGrid currentGrid;

    public YKQUiEquipUsePage equipUsePage;
    private YKQUiEquipWeiXinUsePage equipWeiXinUsePage;

    public void Init()
    {
        nextBtn.onClick.AddListener(NextBtnClick);
        previousBtn.onClick.AddListener(PreviousBtnClick);
        backBtn.onClick.AddListener(BackBtnClick);
        noText.text = MyGirl.language.ykq.Bag(1);
        noText.gameObject.SetActive(false);
        startIndex = 0;
        // Without the grid prefab the start position stays at zero, and CreateGrid builds nothing
        // anyway.
        if (MyGirl.sceneMgr.ykq.resources.bagGrid != null)
        {
            // -(10 + w) * 1.5 puts the first of four columns one and a half steps left of centre,
            // for example -165 when w is 100.
            gridStartX = -(GRID_SPACE + MyGirl.sceneMgr.ykq.resources.bagGrid.GetWidth()) * 1.5f;
            // Centres the two rows on the previous button's height: row 0 sits half a step above
            // it and row 1 half a step below.
            gridStartY = previousBtn.transform.localPosition.y + (GRID_SPACE + MyGirl.sceneMgr.ykq.resources.bagGrid.GetHeight()) * 0.5f;
        }
        Hide();
    }

    private void NextBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        int _equipCount = MyGirl.sceneMgr.ykq.data.equip.GetEquipListCount();
        if(_equipCount > 0)
        {
            // Pages only forward if the next page holds at least one item: with 9 items and
            // startIndex 0, 8 <= 8 passes; with 8 items it fails.
            if(startIndex + GRID_NUM <= _equipCount - 1)
            {
                if(!isGridMoving)
                {
                    if (currentGrid != null)
                    {
                        currentGrid.UnSelect();
                    }
                    currentGrid = null;
                    isGridMoving = true;
                    startIndex += GRID_NUM;
                    // COL / 2 is integer division, giving 2.5 steps to the right; with a step of
                    // 110 the new page starts at 275, which is 440 (one page width) right of the
                    // resting -165.
                    float _createGridStartX = (GRID_SPACE + MyGirl.sceneMgr.ykq.resources.bagGrid.GetWidth()) * (COL / 2 + 0.5f);
                    // Old grids must be flagged before CreateGrid, because the new grids are
                    // appended to the same list and must not be deleted when they arrive.
                    for (int i = 0; i < gridList.Count; i++)
                    {
                        gridList[i].SetIsMoveDel(true);
                    }
                    CreateGrid(_createGridStartX);
                    for (int i = 0; i < gridList.Count; i++)
                    {
                        // The same shift is applied to the old and new grids, so the new page
                        // lands exactly on the resting slots and the old page leaves to the left.
                        gridList[i].MoveLeft(_createGridStartX - gridStartX);
                    }
                }
            }
        }
    }

    private void PreviousBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        int _equipCount = MyGirl.sceneMgr.ykq.data.equip.GetEquipListCount();
        if (_equipCount > 0)
        {
            // Going back needs a full page before the current one, so startIndex 0 cannot page
            // backwards.
            if (startIndex - GRID_NUM >= 0)
            {
                if (!isGridMoving)
                {
                    if (currentGrid != null)
                    {
                        currentGrid.UnSelect();
                    }
                    currentGrid = null;
                    isGridMoving = true;
                    startIndex -= GRID_NUM;
                    // GRID_NUM / 2 is four steps, so with a step of 110 the new page starts 440
                    // left of gridStartX and slides right by that same amount.
                    float _createGridStartX = gridStartX - ((GRID_SPACE + MyGirl.sceneMgr.ykq.resources.bagGrid.GetWidth()) * GRID_NUM / 2);
                    for (int i = 0; i < gridList.Count; i++)
                    {
                        gridList[i].SetIsMoveDel(true);
                    }
                    CreateGrid(_createGridStartX);
                    for (int i = 0; i < gridList.Count; i++)
                    {
                        gridList[i].MoveRight(Mathf.Abs(_createGridStartX - gridStartX));
                    }
                }
            }
        }
    }

    private void BackBtnClick()
    {
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();

        Hide();
        Clear();
        MyGirl.sceneMgr.ykq.ui.live.CheckData();
        MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);
    }

    public void Run(float _time)
    {
        if(gridList != null)
        {
            bool _isGridMoving = false;
            // Walks backwards so that RemoveAt does not shift grids that have not yet been visited
            // in this pass.
            for(int i = gridList.Count - 1; i >= 0; i--)
            {
                gridList[i].Run(_time);
                if(gridList[i].IsDel())
                {
                    DestroyImmediate(gridList[i].gameObject);
                    gridList.RemoveAt(i);
                }
                if(gridList[i].IsMoving())
                {
                    _isGridMoving = true;
                }
            }
            // Clicks unblock only on the first Run in which no grid reports motion; rebuilds set
            // the flag true so at least one Run must pass first.
            isGridMoving = _isGridMoving;
        }
    }

    public void Show()
    {
        MyGirl.sceneMgr.ykq.ui.index.menu.CloseLoveBtnEffect();
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.ClosePowerBtnEffect();
        MyGirl.sceneMgr.ykq.ui.prizeTip.SetData(transform);
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        // Clear resets to the first page before showing; the panel is activated before UpdateUi
        // because UpdateUi does nothing while inactive.
        Clear();
        gameObject.SetActive(true);
        UpdateUi();
    }

    public void Hide()
    {
        MyGirl.sceneMgr.ykq.ui.prizeTip.Clear();
        if(equipUsePage != null)
        {
            // Only the chat use page is destroyed here; BackBtnClick follows Hide with Clear,
            // which also closes the WeiXin page.
            DestroyImmediate(equipUsePage.gameObject);
            equipUsePage = null;
        }
        gameObject.SetActive(false);
    }

    public void UpdateUi()
    {
        if(gameObject.activeSelf)
        {
            // Blocks page clicks during the rebuild until the next Run confirms that no grid is
            // moving.
            isGridMoving = true;
            if (currentGrid != null)
            {
                currentGrid.UnSelect();
            }
            currentGrid = null;
            for (int i = 0; i < gridList.Count; i++)
            {
                DestroyImmediate(gridList[i].gameObject);
            }
            gridList.Clear();
            
            int _equipCount = MyGirl.sceneMgr.ykq.data.equip.GetEquipListCount();
            if (_equipCount > 0)
            {
                nextBtn.gameObject.SetActive(true);
                previousBtn.gameObject.SetActive(true);
                noText.gameObject.SetActive(false);
                if (startIndex > 0)
                {
                    // If items were removed and the current page is now past the last item, it
                    // steps back one page: with startIndex 8 and 8 items left, it returns to 0.
                    if (startIndex > _equipCount - 1)
                    {
                        startIndex -= GRID_NUM;
                    }
                }
            }
            else
            {
                nextBtn.gameObject.SetActive(false);
                previousBtn.gameObject.SetActive(false);
                noText.gameObject.SetActive(true);
            }
            // Grids are always built for a full page; grids whose index holds no item deactivate
            // themselves.
            CreateGrid(gridStartX);
        }
    }

    public void Clear()
    {
        startIndex = 0;
        isGridMoving = true;
        for (int i = 0; i < gridList.Count; i++)
        {
            DestroyImmediate(gridList[i].gameObject);
        }
        gridList.Clear();
        if (currentGrid != null)
        {
            currentGrid.UnSelect();
        }
        currentGrid = null;
        // Closing both use pages here means a later Show starts with no leftover page open.
        CloseEquipUsePage();
        CloseEquipWeiXinUsePage();
    }

    public void GridSelect(YKQUiBagGrid _grid)
    {
        if(_grid != null)
        {
            if (currentGrid == null)
            {
                currentGrid = _grid;
                currentGrid.Select();
            }
            else if (currentGrid != _grid)
            {
                currentGrid.UnSelect();
                currentGrid = _grid;
                currentGrid.Select();
            }
            MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
        }
    }

    public void CreateEquipUsePage(YKQDataEquipItem _data)
    {
        ConfigDefYKQ.YKQEquip _equipConfig = MyGirl.configMgr.ykq.GetEquip(_data.ID);
        if (_equipConfig != null)
        {
            // Only chat-mode equipment with a page prefab opens a use page; any other equipment
            // just shows its description in a tip.
            if(_equipConfig.mode == (int)YKQDataEquipItem.UseMode.CHAT && MyGirl.sceneMgr.ykq.resources.equipUsePage != null)
            {
                GameObject _equipUsePage = Instantiate(MyGirl.sceneMgr.ykq.resources.equipUsePage, transform);
                _equipUsePage.transform.localScale = Vector3.one;
                _equipUsePage.transform.localPosition = Vector3.zero;
                equipUsePage = _equipUsePage.GetComponent<YKQUiEquipUsePage>();
                equipUsePage.Init();
                // The page's close callback destroys the page and clears the reference, so a later
                // Hide does not destroy it twice.
                equipUsePage.closeClickFun = CloseEquipUsePage;
                equipUsePage.SetData(_data);
                MyGirl.sceneMgr.ykq.ui.guide.CheckGuide();
            }
            else
            {
                MyGirl.sceneMgr.tip.OpenTip(_equipConfig.des);
            }
        }
    }

    private void CloseEquipUsePage()
    {
        if (equipUsePage != null)
        {
            DestroyImmediate(equipUsePage.gameObject);
            equipUsePage = null;
        }
    }

    public YKQUiEquipUsePage GetEquipUsePage()
    {
        return equipUsePage;
    }

    public void CreateEquipWeiXinUsePage(YKQDataEquipItem _data)
    {
        ConfigDefYKQ.YKQEquip _equipConfig = MyGirl.configMgr.ykq.GetEquip(_data.ID);
        if (_equipConfig != null)
        {
            if (_equipConfig.mode == (int)YKQDataEquipItem.UseMode.CHAT && MyGirl.sceneMgr.ykq.resources.equipWeiXinUsePage != null)
            {
                GameObject _equipWeiXinUsePage = Instantiate(MyGirl.sceneMgr.ykq.resources.equipWeiXinUsePage, transform);
                _equipWeiXinUsePage.transform.localScale = Vector3.one;
                _equipWeiXinUsePage.transform.localPosition = Vector3.zero;
                equipWeiXinUsePage = _equipWeiXinUsePage.GetComponent<YKQUiEquipWeiXinUsePage>();
                equipWeiXinUsePage.Init();
                equipWeiXinUsePage.closeClickFun = CloseEquipWeiXinUsePage;
                equipWeiXinUsePage.SetData(_data);
            }
            else
            {
                MyGirl.sceneMgr.tip.OpenTip(_equipConfig.des);
            }
        }
    }

    private void CloseEquipWeiXinUsePage()
    {
        if (equipWeiXinUsePage != null)
        {
            DestroyImmediate(equipWeiXinUsePage.gameObject);
            equipWeiXinUsePage = null;
        }
    }

    //0 1 2 3
    //4 5 6 7
    private void CreateGrid(float _gridStartX)
    {
        if(MyGirl.sceneMgr.ykq.resources.bagGrid != null)
        {
            float _startX = _gridStartX;
            float _startY = gridStartY;
            int _index = startIndex;
            for (int i = 0; i < ROW; i++)
            {
                for (int j = 0; j < COL; j++)
                {
                    // Grids are parented under the mask so that pages sliding outside its area are
                    // clipped.
                    GameObject _grid = Instantiate(MyGirl.sceneMgr.ykq.resources.bagGrid.gameObject, gridMask.transform);
                    _grid.transform.localScale = Vector3.one;
                    _grid.transform.localPosition = new Vector3(_startX, _startY, 0);
                    YKQUiBagGrid _uiGrid = _grid.GetComponent<YKQUiBagGrid>();
                    _uiGrid.Init(_index);
                    gridList.Add(_uiGrid);
                    _index++;

                    // After the last column, x returns to the page's start and y drops one row,
                    // giving the 0-3 / 4-7 layout.
                    _startX += _uiGrid.GetWidth() + GRID_SPACE;
                    if(j == COL - 1)
                    {
                        _startX = _gridStartX;
                        _startY -= _uiGrid.GetHeight() + GRID_SPACE;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the top-left grid of the list, or null when none exist; while a slide is running
    /// this is an outgoing grid.
    /// </summary>
    public YKQUiBagGrid GetFirstGrid()
    {
        if(gridList != null)
        {
            if(gridList.Count > 0)
            {
                return gridList[0];
            }
        }
        return null;
    }

}
