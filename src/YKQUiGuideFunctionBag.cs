/*
 * Builds the tutorial steps for the bag page. GuideFunction takes a step key from the guide
 * config, finds a public method with that name by reflection and calls it with the split parameter
 * list. It then returns the GameObjects that method added to guideGameObjList. Each step copies a
 * real bag UI element into the overlay at the same on-screen position, attaches a click handler
 * and adds up to two effects. Clicking the copy performs the real action on the original UI,
 * deletes the overlay and advances the guide.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class YKQUiGuideFunctionBag : MonoBehaviour
{
    /// <summary>
    /// Recreated on every GuideFunction call before the step method runs, so each call returns only
    /// the objects that call created. Calling a step method directly before any GuideFunction call
    /// would find this list null.
    /// </summary>
    private List<GameObject> guideGameObjList;

    private YKQUiGuidePage guidePage;

    public void Init()
    { }

    public List<GameObject> GuideFunction(string _key, string _par, YKQUiGuidePage _guidePage)
    {
        if (_guidePage != null)
        {
            guidePage = _guidePage;

            // GetMethod with only a name finds public methods only, so the private click handlers
            // cannot be reached by key. The method found must accept a single List<string>
            // argument, or Invoke throws.
            MethodInfo method = GetType().GetMethod(_key);
            if (method != null)
            {
                guideGameObjList = new List<GameObject>();
                // _par is passed to CutString with a comma separator, and the resulting list is
                // the step method's one argument.
                List<string> parList = MyGirl.utilString.CutString(_par , ',');
                object[] parameter = { parList };
                method.Invoke(this, parameter);

                return guideGameObjList;
            }
        }

        // Null when there is no overlay page or no public method with the given name.
        return null;
    }

    // 背包界面 进入后第一个道具介绍
    public void BagFirstEquip(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // The target is the item in the bag's first grid. No copy is made when that grid holds no
        // item or the canvas root has no Canvas.
        YKQUiEquipItem equipItem = MyGirl.sceneMgr.ykq.ui.bag.GetFirstGrid().GetEquipItem();

        if (equipItem != null && canvas != null)
        {
            string effectName1 = null;
            string effectName2 = null;
            // The effect names are used only when the list has at least two entries, and empty
            // names are skipped. With a single entry, no effect is created.
            if (_parList != null && _parList.Count >= 2)
            {
                effectName1 = _parList[0];
                effectName2 = _parList[1];
            }

            GameObject newEquipItem = GameObject.Instantiate(equipItem.gameObject, guidePage.transform);
            newEquipItem.transform.localScale = Vector3.one;

            // The original's world position becomes a screen point through the canvas camera and
            // then a local point in the canvas root rectangle. The overlay page sits at the root's
            // origin with scale one, so this local point puts the copy exactly over the original.
            Vector2 newPosition = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(equipItem.transform.position.x, equipItem.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), newPosition, canvas.worldCamera, out newPosition);
            newEquipItem.transform.localPosition = new Vector3(newPosition.x, newPosition.y, 0);

            YKQUiEquipItem newItem = newEquipItem.GetComponent<YKQUiEquipItem>();
            newItem.Init();
            // The copy gets a new data object with count, ID and type copied field by field, so it
            // does not share the original item's data object.
            YKQDataEquipItem newItemData = new YKQDataEquipItem();
            newItemData.count = equipItem.GetEquipItemData().count;
            newItemData.ID = equipItem.GetEquipItemData().ID;
            newItemData.type = equipItem.GetEquipItemData().type;
            newItem.SetData(newItemData);

            // The click is routed to BagFirstEquipClick, which acts on the real first-grid item
            // rather than the clicked copy.
            newItem.itemClickFun = this.BagFirstEquipClick;

            if (string.IsNullOrEmpty(effectName1) == false)
            {
                guidePage.CreateEffect(effectName1, newEquipItem.transform.localPosition, guidePage.transform, 0);
            }
            if (string.IsNullOrEmpty(effectName2) == false)
            {
                guidePage.CreateEffect(effectName2, newEquipItem.transform.localPosition, guidePage.transform, 0);
            }

            guideGameObjList.Add(newEquipItem);
        }
    }

    private void BagFirstEquipClick(YKQUiEquipItem _equip)
    {
        YKQUiBagGrid grid = MyGirl.sceneMgr.ykq.ui.bag.GetFirstGrid();
        // The click is replayed on the real item first. DelGudiePage then destroys the copy, and
        // NextGuide runs last so its CheckGuide can build a fresh overlay for the next step.
        grid.EquipItemClick(grid.GetEquipItem());
        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }

    // 背包界面 返回按钮
    public void BagBackBtn(List<string> _parList)
    {
        Canvas canvas = MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<Canvas>();
        // Uses the same copy-and-position method as BagFirstEquip, applied to the bag's back
        // button.
        GameObject btn = MyGirl.sceneMgr.ykq.ui.bag.backBtn.gameObject;

        if (btn != null && canvas != null)
        {
            string effectName1 = null;
            string effectName2 = null;
            if (_parList != null && _parList.Count >= 2)
            {
                effectName1 = _parList[0];
                effectName2 = _parList[1];
            }

            GameObject newbtn = GameObject.Instantiate(btn, guidePage.transform);
            newbtn.transform.localScale = Vector3.one;

            Vector2 newPosition = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, new Vector2(btn.transform.position.x, btn.transform.position.y));
            RectTransformUtility.ScreenPointToLocalPointInRectangle(MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform>(), newPosition, canvas.worldCamera, out newPosition);
            newbtn.transform.localPosition = new Vector3(newPosition.x, newPosition.y, 0);

            Button newUnlockBtn = newbtn.GetComponent<Button>();
            if (newUnlockBtn != null)
            {
                // The handler is added only when the copy has a Button component. Without one, the
                // copy shows but clicking it does not advance the guide.
                newUnlockBtn.onClick.AddListener(this.BagBackBtnClick);
            }

            if (string.IsNullOrEmpty(effectName1) == false)
            {
                guidePage.CreateEffect(effectName1, newbtn.transform.localPosition, guidePage.transform, 0);
            }
            if (string.IsNullOrEmpty(effectName2) == false)
            {
                // The second effect is created with -180 as its last argument, while the first
                // uses 0.
                guidePage.CreateEffect(effectName2, newbtn.transform.localPosition, guidePage.transform, -180);
            }

            guideGameObjList.Add(newbtn);
        }
    }

    private void BagBackBtnClick()
    {
        // Repeats the bag page's exit steps: the index video plays, the bag is hidden and cleared,
        // the live data is rechecked, and the love and power button effects are turned on. Only
        // after that is the overlay removed and the guide advanced.
        MyGirl.sound.PlayBtnSound();

        MyGirl.sceneMgr.ykq.ui.index.videoBg.Play();
        MyGirl.sceneMgr.ykq.ui.bag.Hide();
        MyGirl.sceneMgr.ykq.ui.bag.Clear();

        MyGirl.sceneMgr.ykq.ui.live.CheckData();

        MyGirl.sceneMgr.ykq.ui.index.menu.CheckLoveBtnEffect(true);
        MyGirl.sceneMgr.ykq.ui.index.girlInfo.OpenPowerBtnEffect(true);

        MyGirl.sceneMgr.ykq.ui.guide.DelGudiePage();
        MyGirl.sceneMgr.ykq.ui.guide.NextGuide();
    }
}
