/*
 * Represents one bag slot: Init binds it to a bag index and spawns an equipment item for that
 * index, or hides the slot when the index is empty. A click on the item selects the slot through
 * the bag and opens a use page that depends on the equipment's use type. MoveLeft and MoveRight
 * set a target x, and Run steps toward it on every call. Arriving either snaps the slot into place
 * or, when the slot was flagged for deletion, marks it for the bag to destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class YKQUiBagGrid : MonoBehaviour
{
    public Image selectImg;

    /// <summary>
    /// Absolute position in the equipment list, not a position on the page.
    /// </summary>
    public int bagIndex;

    private YKQUiEquipItem equipItem;

    /// <summary>
    /// Set once a slot flagged for deletion reaches its target; the bag destroys the slot when it
    /// sees this.
    /// </summary>
    private bool isDel;

    private enum MoveType
    {
        NULL,
        LEFT,
        RIGHT,
    }
    /// <summary>
    /// Distance moved per Run call; the time argument is not used, so the speed depends on how
    /// often Run is called.
    /// </summary>
    private const float MOVE_SPEED = 30f;

    private bool isMove;
    /// <summary>
    /// Decides what happens on arrival: destroy the slot rather than snap it to the target.
    /// </summary>
    private bool isMoveDel;
    private float moveTargetX;
    private MoveType moveType;

    public void Init(int _bagIndex)
    {
        selectImg.gameObject.SetActive(false);
        bagIndex = _bagIndex;
        isDel = false;
        isMove = false;
        isMoveDel = false;
        moveTargetX = 0f;
        moveType = MoveType.NULL;
        InitEquip();
    }

    private void InitEquip()
    {
        YKQDataEquipItem _data = MyGirl.sceneMgr.ykq.data.equip.GetEquipByIndex(bagIndex);
        if(_data != null)
        {
            if(MyGirl.sceneMgr.ykq.resources.equipItem != null)
            {
                GameObject _equipItem = Instantiate(MyGirl.sceneMgr.ykq.resources.equipItem, transform);
                _equipItem.transform.localScale = Vector3.one;
                _equipItem.transform.localPosition = Vector3.zero;
                equipItem = _equipItem.GetComponent<YKQUiEquipItem>();
                equipItem.Init();
                equipItem.itemClickFun = EquipItemClick;
                equipItem.SetData(_data);
            }
        }
        else
        {
            // An index past the end of the list leaves an inactive slot with no equipment item.
            gameObject.SetActive(false);
        }
    }

    public void EquipItemClick(YKQUiEquipItem _item)
    {
        MyGirl.sound.PlayBtnSound();

        // Selection happens before the use-type check, so equipment of any other use type is only
        // highlighted.
        MyGirl.sceneMgr.ykq.ui.bag.GridSelect(this);
        ConfigDefYKQ.YKQEquip _equipConfing = MyGirl.configMgr.ykq.GetEquip(_item.GetEquipItemData().ID);
        if(_equipConfing != null)
        {
            if(_equipConfing.useType == (int)YKQDataEquipItem.UseType.NULL)
            {
                MyGirl.sceneMgr.ykq.ui.bag.CreateEquipUsePage(_item.GetEquipItemData());
            }
            else if (_equipConfing.useType == (int)YKQDataEquipItem.UseType.WEIXIN)
            {
                MyGirl.sceneMgr.ykq.ui.bag.CreateEquipWeiXinUsePage(_item.GetEquipItemData());
            }
        }
    }

    public void Run(float _time)
    {
        if(isMove)
        {
            Vector3 _localPosition = transform.localPosition;
            if(moveType == MoveType.LEFT)
            {
                // Moves in fixed steps until it reaches or passes the target; a 440 shift takes 15
                // steps, and the last step overshoots by 10 before the snap.
                if(_localPosition.x > moveTargetX)
                {
                    _localPosition.x -= MOVE_SPEED;
                    transform.localPosition = _localPosition;
                }
                else
                {
                    isMove = false;
                    if(isMoveDel)
                    {
                        isDel = true;
                    }
                    else
                    {
                        // Kept slots are snapped back onto the exact target to remove the
                        // overshoot of the last step.
                        _localPosition.x = moveTargetX;
                        transform.localPosition = _localPosition;
                    }
                }
            }
            else if(moveType == MoveType.RIGHT)
            {
                if (_localPosition.x < moveTargetX)
                {
                    _localPosition.x += MOVE_SPEED;
                    transform.localPosition = _localPosition;
                }
                else
                {
                    isMove = false;
                    if (isMoveDel)
                    {
                        isDel = true;
                    }
                    else
                    {
                        _localPosition.x = moveTargetX;
                        transform.localPosition = _localPosition;
                    }
                }
            }
        }
    }

    public void Select()
    {
        selectImg.gameObject.SetActive(true);
    }

    public void UnSelect()
    {
        selectImg.gameObject.SetActive(false);
    }

    public void MoveLeft(float _moveX)
    {
        // The target is taken relative to the current position, so a call made mid-slide adds to
        // wherever the slot is at that moment.
        moveTargetX = transform.localPosition.x - _moveX;
        moveType = MoveType.LEFT;
        isMove = true;
    }

    public void MoveRight(float _moveX)
    {
        moveTargetX = transform.localPosition.x + _moveX;
        moveType = MoveType.RIGHT;
        isMove = true;
    }

    public void SetIsMoveDel(bool _isMoveDel)
    {
        isMoveDel = _isMoveDel;
    }

    /// <summary>
    /// The size comes from the selection image's rect, so that image must match the slot's
    /// footprint for the bag layout to line up.
    /// </summary>
    public float GetWidth()
    {
        return selectImg.rectTransform.rect.width;
    }

    public float GetHeight()
    {
        return selectImg.rectTransform.rect.height;
    }

    public bool IsDel()
    {
        return isDel;
    }

    public bool IsMoving()
    {
        return isMove;
    }

    public YKQUiEquipItem GetEquipItem()
    {
        return equipItem;
    }

}
