/*
 * Runs a carousel that shows one girl entry at a time through a mask. Init shows the entry whose
 * index is 1, hides the rest and records the largest index. The left and right buttons pick the
 * next index with wraparound and start two slides: the old entry leaves past one edge of the mask,
 * and the new one enters from the other edge and stops at the mask's position. isMoving blocks
 * further clicks until Run, called every frame, finds that no entry is still moving.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneStroyListGirlList : MonoBehaviour
{
    /// <summary>
    /// Where Init places the index-1 entry, in the parent's local space.
    /// </summary>
    private Vector3 GIRL_ITEM_POS = Vector3.zero;

    public Image maskImg;
    public Button rightBtn;
    public Button leftBtn;
    public List<SceneStroyListGirlListItem> itemList;

    /// <summary>
    /// Index of the visible entry; it stays 0 when no entry has index 1, and both buttons then do
    /// nothing.
    /// </summary>
    private int currentIndex;
    private int maxIndex;
    private bool isMoving;

    public void Init()
    {
        rightBtn.onClick.AddListener(RightBtnClick);
        leftBtn.onClick.AddListener(LeftBtnClick);

        currentIndex = 0;
        maxIndex = 0;
        isMoving = false;
        if (itemList != null)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].Init();
                if (itemList[i].index == 1)
                {
                    currentIndex = itemList[i].index;
                    itemList[i].transform.localPosition = GIRL_ITEM_POS;
                    itemList[i].gameObject.SetActive(true);
                }
                else
                {
                    itemList[i].gameObject.SetActive(false);
                }
                if (itemList[i].index > maxIndex)
                {
                    maxIndex = itemList[i].index;
                }
            }
        }
    }

    private void RightBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (isMoving == false && itemList != null && maskImg != null && currentIndex > 0)
        {
            isMoving = true;
            int oldIndex = currentIndex;
            // Steps to the lower index, wrapping from 1 to maxIndex; with maxIndex 3, index 1 goes
            // to 3 and index 3 goes to 2.
            if (currentIndex - 1 == 0)
            {
                currentIndex = maxIndex;
            }
            else
            {
                currentIndex--;
            }
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].index == oldIndex)
                {
                    Vector3 moveToPos = maskImg.transform.localPosition;
                    // The exit point is just past the mask's right edge: mask x plus half the mask
                    // width plus half the entry width. For example, a 600-wide mask and a 400-wide
                    // entry give mask x + 500, so the entry ends fully outside.
                    moveToPos.x += maskImg.rectTransform.rect.width / 2 + itemList[i].GetWidth() / 2;
                    itemList[i].MoveRight(moveToPos, true);
                }
                else if (itemList[i].index == currentIndex)
                {
                    itemList[i].gameObject.SetActive(true);
                    Vector3 startPos = maskImg.transform.localPosition;
                    // The entering entry is placed the same distance past the left edge, then
                    // slides to the mask position and stays visible there.
                    startPos.x -= maskImg.rectTransform.rect.width / 2 + itemList[i].GetWidth() / 2;
                    itemList[i].transform.localPosition = startPos;
                    itemList[i].MoveRight(maskImg.transform.localPosition, false);
                }
            }
        }
    }

    private void LeftBtnClick()
    {
        MyGirl.sound.PlayBtnSound();
        if (isMoving == false && itemList != null && maskImg != null && currentIndex > 0)
        {
            isMoving = true;
            int oldIndex = currentIndex;
            // Steps to the higher index, wrapping from maxIndex back to 1; this mirrors
            // RightBtnClick with the directions swapped.
            if (currentIndex + 1 > maxIndex)
            {
                currentIndex = 1;
            }
            else
            {
                currentIndex++;
            }
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].index == oldIndex)
                {
                    Vector3 moveToPos = maskImg.transform.localPosition;
                    moveToPos.x -= maskImg.rectTransform.rect.width / 2 + itemList[i].GetWidth() / 2;
                    itemList[i].MoveLeft(moveToPos, true);
                }
                else if (itemList[i].index == currentIndex)
                {
                    itemList[i].gameObject.SetActive(true);
                    Vector3 startPos = maskImg.transform.localPosition;
                    startPos.x += maskImg.rectTransform.rect.width / 2 + itemList[i].GetWidth() / 2;
                    itemList[i].transform.localPosition = startPos;
                    itemList[i].MoveLeft(maskImg.transform.localPosition, false);
                }
            }
        }
    }

    public void Run(float _time)
    {
        if (itemList != null)
        {
            if (isMoving)
            {
                // Set to true while any entry still reports movement; isMoving is cleared only on
                // a call in which every entry has stopped.
                bool isMovingOver = false;
                for (int i = 0; i < itemList.Count; i++)
                {
                    itemList[i].Run(_time);
                    if (itemList[i].IsMoving())
                    {
                        isMovingOver = true;
                    }
                }
                if (isMovingOver == false)
                {
                    isMoving = false;
                }
            }
        }
    }

    public void UpdateUi()
    {

        if (itemList != null)
        {

            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].UpdateUi();
            }
        }

    }
}
