/*
 * One carousel entry that holds its slot index and game ID. Tapping it opens the game or a lock
 * tip, and its description button asks the story list to show the matching page. MoveLeft and
 * MoveRight only set a target; Run then steps the entry toward it on each call and can hide the
 * entry when it arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneStroyListGirlListItem : MonoBehaviour
{
    public int index;
    public int gameID;
    public Button itemBtn;
    public Button descBtn;
    public Image bgImg;

    private const float MOVE_SPEED = 50;

    private bool isMoveEndHide;
    private float moveToX;
    private MoveType moveType;

    public void Init()
    {
        itemBtn.onClick.AddListener(ItemBtnClick);
        descBtn.onClick.AddListener(DescBtnClick);

        // A gameID of 0 hides both buttons, leaving an entry with nothing to tap.
        if (gameID == 0)
        {
            this.itemBtn.gameObject.SetActive(false);
            this.descBtn.gameObject.SetActive(false);
        }

        isMoveEndHide = true;
        moveToX = 0;
        moveType = MoveType.NULL;
    }

    private void ItemBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        // An unlocked game opens through the loading scene. A locked game for which stroy.IsYKQ is
        // true shows a tip, and any other locked game does nothing.
        if (MyGirl.dataMgr.gameList.IsUnlockGame(gameID))
        {
            MyGirl.sceneMgr.OpenScene(SceneDef.SceneType.START_AND_LOADING, gameID);
        }
        else if (MyGirl.dataMgr.stroy.IsYKQ(gameID))
        {
            MyGirl.sceneMgr.tip.OpenTip("在“傲娇小秘书”中获取SSR伊可晴并解锁第40天主线剧情，即可解锁伊可晴专属剧情", true);
            return;
        }
    }

    private void DescBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        MyGirl.sceneMgr.stroyList.OpenDesc(gameID);
    }

    /// <summary>
    /// Moves a fixed 50 units per call, whatever _time is. The step that would reach or pass the
    /// target snaps to it: going from x 0 toward 120, the calls give 50, 100, then 120, and
    /// moveType returns to NULL.
    /// </summary>
    public void Run(float _time)
    {
        if (moveType != MoveType.NULL)
        {
            Vector3 pos = transform.localPosition;
            if (moveType == MoveType.RIGHT)
            {
                if (pos.x >= moveToX || (pos.x + MOVE_SPEED) >= moveToX)
                {
                    pos.x = moveToX;
                    this.transform.localPosition = pos;
                    moveType = MoveType.NULL;
                    // Only the leaving entry hides when it stops; the entering one was started
                    // with false and stays shown.
                    if (isMoveEndHide)
                    {
                        this.gameObject.SetActive(false);
                    }
                }
                else
                {
                    pos.x += MOVE_SPEED;
                    this.transform.localPosition = pos;
                }
            }
            else if (moveType == MoveType.LEFT)
            {
                if (pos.x <= moveToX || (pos.x - MOVE_SPEED) <= moveToX)
                {
                    pos.x = moveToX;
                    this.transform.localPosition = pos;
                    moveType = MoveType.NULL;
                    if (isMoveEndHide)
                    {
                        this.gameObject.SetActive(false);
                    }
                }
                else
                {
                    pos.x -= MOVE_SPEED;
                    this.transform.localPosition = pos;
                }
            }
        }
    }

    public void UpdateUi()
    {

    }

    public void MoveRight(Vector3 _movePos, bool _isMoveEndHide)
    {
        isMoveEndHide = _isMoveEndHide;
        moveType = MoveType.RIGHT;
        moveToX = _movePos.x;
    }

    public void MoveLeft(Vector3 _movePos, bool _isMoveEndHide)
    {
        isMoveEndHide = _isMoveEndHide;
        moveType = MoveType.LEFT;
        moveToX = _movePos.x;
    }

    public float GetWidth()
    {
        return bgImg.rectTransform.rect.width;
    }

    public bool IsMoving()
    {
        if (moveType != MoveType.NULL)
        {
            return true;
        }
        return false;
    }

    private enum MoveType 
    {
        NULL,
        RIGHT,
        LEFT,
    };
}
