/*
 * Drives one node of a story-line chart. It shows an event's icon, tip, day label and up to two
 * reward badges, draws connector lines back to the nodes listed as its predecessors, and lights
 * the node and those lines once the event is unlocked. SetData fills a node from one config row,
 * while SetLastData makes it a combined finale node that stands for a list of ending event IDs.
 * The expected order is Init, then SetData or SetLastData, then UpdateUi whenever progress
 * changes. Predecessor nodes are looked up through the story-line UI's GetItem, so connectors are
 * measured from wherever those nodes sit at the moment this node is filled.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YJUiStroyLineItem : MonoBehaviour
{
    public RawImage iconImg;

    public Image selectImg;
    public Image maskImg;
    public Text tipText;
    public Text dayText;
    
    public List<Image> unlockIconList;
    public List<Text> unlockTextList;

    /// <summary>
    /// Set only by SetLastData; it switches UpdateUi to test the whole eventIDList instead of the
    /// single eventID.
    /// </summary>
    private bool isLastItem = false;
    /// <summary>
    /// Becomes true in Unlock and goes back to false only in Init. Successor nodes read it through
    /// IsUnlock to decide whether their connector to this node should be lit.
    /// </summary>
    private bool isUnlock = false;

    private int eventID;

    /// <summary>
    /// Event IDs parsed from the config's comma-separated previousID field, or the list handed in
    /// by SetLastData; it drives both CreateLine and the line lighting in Unlock.
    /// </summary>
    private List<int> previousIDList = new List<int>();
    private List<int> nextIDList = new List<int>();

    /// <summary>
    /// Ending event IDs of a finale node; it stays empty for a node filled only by SetData.
    /// </summary>
    private List<int> eventIDList = new List<int>();

    /// <summary>
    /// Every connector segment this node created toward its predecessors, each tagged with that
    /// predecessor's event ID so UnlockLine can pick out the ones leading to a given node.
    /// </summary>
    private List<YJUiStroyLineLine> lineList = new List<YJUiStroyLineLine>();

    /// <summary>
    /// Returns the node to a locked, unselected, empty state. SetData and SetLastData only switch
    /// reward slots on, never off, and only write the day text when the day is positive, so
    /// skipping Init would leave earlier content visible.
    /// </summary>
    public void Init()
    {
        isLastItem = false;
        isUnlock = false;
        maskImg.gameObject.SetActive(true);
        selectImg.gameObject.SetActive(false);
        tipText.text = "";
        dayText.text = "";

        if (unlockIconList != null)
        {
            for (int i = 0; i < unlockIconList.Count; i++)
            {
                unlockIconList[i].gameObject.SetActive(false);
            }
        }

        if (unlockTextList != null)
        {
            for (int i = 0; i < unlockTextList.Count; i++)
            {
                unlockTextList[i].text = "";
                unlockTextList[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Re-reads progress from the story-line data on every call. Unlock runs whenever the data
    /// reports the event unlocked, not just on the first change. Repeated calls therefore also
    /// light connectors to predecessors that became unlocked after this node was first processed.
    /// </summary>
    public void UpdateUi()
    {
        if (isLastItem)
        {
            // A finale node counts as unlocked as soon as any one of its ending IDs is unlocked;
            // the break keeps Unlock from running more than once per call.
            for (int i = 0; i < eventIDList.Count; i++)
            {
                if (MyGirl.sceneMgr.yj.data.stroyLine.IsUnlock(eventIDList[i]) )
                {
                    Unlock();
                    break;
                }
            }

            // Cleared first, then shown only if the current event matches one of the endings.
            selectImg.gameObject.SetActive(false);
            for (int i = 0; i < eventIDList.Count; i++)
            {
                if (eventIDList[i] == MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID())
                {
                    selectImg.gameObject.SetActive(true);
                    break;
                }
            }
        }
        else
        {
            if (MyGirl.sceneMgr.yj.data.stroyLine.IsUnlock(eventID)  )
            {
                Unlock();
            }

            if (MyGirl.sceneMgr.yj.data.stroyLine.GetCurrentEventID() == eventID )
            {
                selectImg.gameObject.SetActive(true);
            }
            else
            {
                selectImg.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills a regular node from one config row. CreateLine runs at the end, so every predecessor
    /// must already be positioned and reachable through GetItem. Otherwise its connector is skipped
    /// or drawn from a stale position.
    /// </summary>
    public void SetData(ConfigDefYJ.YJStroyLine _data)
    {
        isLastItem = false;
        eventID = _data.ID;
        // Both fields are comma-separated lists of event IDs, so one node can join or split
        // several branches.
        previousIDList = MyGirl.utilString.CutStringToInt(_data.previousID , ',');
        nextIDList = MyGirl.utilString.CutStringToInt(_data.nextID , ',');

        iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(_data.icon);

        tipText.text = _data.tip;

        // A day of zero or less leaves the label as Init cleared it.
        if( _data.day > 0)
        {
            dayText.text = "第" + _data.day.ToString() + "天";
        }

        // Next free reward slot; only slots 0 and 1 are ever used.
        int index = 0;


        // Rewards are checked in a fixed priority order, and only the first two positive values
        // get a slot; the rest are not shown. Example: favor 0, heart 5, health 3, talent 2 puts
        // heart 5 in slot 0 and health 3 in slot 1, and talent is dropped. If there are fewer than
        // two icons or two texts, no reward is shown at all.
        if ( unlockIconList != null && unlockIconList.Count >= 2
            && unlockTextList != null && unlockTextList.Count >= 2)
        {
            if( _data.favor > 0 && index < 2 )
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("好感度");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _data.favor.ToString();

                index++;
            }

            if (_data.heart > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("心情男");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _data.heart.ToString();

                index++;
            }

            if (_data.health > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("精力");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _data.health.ToString();

                index++;
            }

            if (_data.talent > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("修养");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _data.talent.ToString();

                index++;
            }

            if (_data.gHeart > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("心情");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _data.gHeart.ToString();

                index++;
            }

            if (_data.gHot > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("活力");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _data.gHot.ToString();

                index++;
            }


            if (_data.gCharm > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("魅力");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _data.gCharm.ToString();

                index++;
            }
        }

        CreateLine();
    }

    /// <summary>
    /// Turns the node into the finale that gathers several endings. The tip text is fixed, the
    /// passed rewards use the same two-slot priority as SetData, the icon comes from the config of
    /// the first ending ID, and the given predecessor list feeds CreateLine. Both lists are stored
    /// by reference, so later changes the caller makes to them show up here.
    /// </summary>
    public void SetLastData( int _day , int _favor, int _heart, int _health, int _talent,
        int _gHeart , int _gHot , int _gCharm , List<int> _lastIDList, List<int> _previousIDList)
    {
        isLastItem = true;
        eventIDList = _lastIDList;
        previousIDList = _previousIDList;
        

        tipText.text = "大结局";

        if (_day > 0)
        {
            dayText.text = "第" + _day.ToString() + "天";
        }

        int index = 0;


        // Same priority order as SetData. Example: if only _health 4 and _gCharm 9 are positive,
        // health fills slot 0 and charm fills slot 1.
        if (unlockIconList != null && unlockIconList.Count >= 2
            && unlockTextList != null && unlockTextList.Count >= 2)
        {
            if (_favor > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("好感度");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _favor.ToString();

                index++;
            }

            if (_heart > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("心情男");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _heart.ToString();

                index++;
            }

            if (_health > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("精力");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _health.ToString();

                index++;
            }

            if (_talent > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("修养");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _talent.ToString();

                index++;
            }

            if (_gHeart > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("心情");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _gHeart.ToString();

                index++;
            }

            if (_gHot > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("活力");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _gHot.ToString();

                index++;
            }

            if (_gCharm > 0 && index < 2)
            {
                unlockIconList[index].gameObject.SetActive(true);
                unlockIconList[index].sprite = MyGirl.sceneMgr.yj.resources.GetIconSmall("魅力");
                unlockIconList[index].SetNativeSize();
                unlockTextList[index].gameObject.SetActive(true);
                unlockTextList[index].text = _gCharm.ToString();

                index++;
            }
        }

        // With a null or empty ending list the icon is left unchanged.
        if (eventIDList != null && eventIDList.Count > 0)
        {
            ConfigDefYJ.YJStroyLine data = MyGirl.configMgr.yj.GetStroyLine(eventIDList[0] );

            if (data != null)
            {
                iconImg.texture = MyGirl.resourcesMgr.load.GetIconResources(data.icon);
            }
        }

        CreateLine();
    }

    /// <summary>
    /// Hides the lock mask and lights only the connectors whose predecessor is itself already
    /// unlocked, so a link lights up only once both of its ends are unlocked.
    /// </summary>
    private void Unlock()
    {
        isUnlock = true;
        maskImg.gameObject.SetActive(false);

        if (lineList != null && previousIDList != null )
        {
            for (int i = 0; i < previousIDList.Count; i++)
            {
                // A predecessor ID with no matching node yields null and is skipped.
                YJUiStroyLineItem item = MyGirl.sceneMgr.yj.ui.stroyLine.GetItem(previousIDList[i]);

                if (item != null && item.IsUnlock() )
                {
                    UnlockLine(item.GetEventID());
                }
            }
        }


    }

    /// <summary>
    /// Builds connector segments from each predecessor's right edge to this node, created as
    /// siblings of the items under the same parent. A predecessor on the same row gets one
    /// horizontal line0 segment. One on another row gets two horizontal halves joined by a vertical
    /// line1 segment at the middle column. Every segment is tagged with the predecessor's ID for
    /// UnlockLine.
    /// </summary>
    private void CreateLine()
    {
        if (previousIDList != null && previousIDList.Count > 0
            && MyGirl.sceneMgr.yj.ui.stroyLine.line0 != null && MyGirl.sceneMgr.yj.ui.stroyLine.line1 != null)
        {
            for (int i = 0; i < previousIDList.Count; i++)
            {
                YJUiStroyLineItem item = MyGirl.sceneMgr.yj.ui.stroyLine.GetItem(previousIDList[i]);

                if(item != null)
                {
                    // Rows are matched by exact equality of local y.
                    if( item.transform.localPosition.y == this.transform.localPosition.y)
                    {
                        //创建线在前一个后面
                        Vector3 newPos = new Vector3(item.transform.localPosition.x + item.GetWidth(), item.transform.localPosition.y - item.GetHeight() / 2 , 0 );

                        GameObject newLineObj = GameObject.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line0.gameObject, this.transform.parent);
                        newLineObj.transform.localScale = Vector3.one;
                        newLineObj.transform.localPosition = newPos;

                        YJUiStroyLineLine newLine = newLineObj.GetComponent<YJUiStroyLineLine>();
                        newLine.Init();
                        newLine.SetData(previousIDList[i]);

                        // Spans from the predecessor's right edge to this node's x. Example: a
                        // predecessor at x 100 with width 80 and this node at x 300 give a line
                        // starting at 180 that is 120 wide.
                        newLine.SetWidth( this.transform.localPosition.x - newLine.transform.localPosition.x    );

                        lineList.Add(newLine);
                    }
                    else
                    {
                        // Half the horizontal gap between the predecessor's right edge and this
                        // node. With the same example numbers, (300 - 180) / 2 = 60, so each half
                        // is 60 wide and the turn sits at x 240.
                        float width = (this.transform.localPosition.x - (item.transform.localPosition.x + item.GetWidth())  )/2;

                        // The first half starts level with the predecessor's mid-height; the
                        // second half ends at this node's left edge, level with this node's
                        // mid-height.
                        Vector3 newPos0 = new Vector3(item.transform.localPosition.x + item.GetWidth(), item.transform.localPosition.y - item.GetHeight() / 2, 0);
                        Vector3 newPos1 = new Vector3(this.transform.localPosition.x - width, this.transform.localPosition.y - GetHeight() / 2, 0);
                        

                        GameObject newLineObj0 = GameObject.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line0.gameObject, this.transform.parent);
                        newLineObj0.transform.localScale = Vector3.one;
                        newLineObj0.transform.localPosition = newPos0;

                        YJUiStroyLineLine newLine0 = newLineObj0.GetComponent<YJUiStroyLineLine>();
                        newLine0.Init();
                        newLine0.SetData(previousIDList[i]);

                        newLine0.SetWidth( width );
                        lineList.Add(newLine0);


                        GameObject newLineObj1 = GameObject.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line0.gameObject, this.transform.parent);
                        newLineObj1.transform.localScale = Vector3.one;
                        newLineObj1.transform.localPosition = newPos1;

                        YJUiStroyLineLine newLine1 = newLineObj1.GetComponent<YJUiStroyLineLine>();
                        newLine1.Init();
                        newLine1.SetData(previousIDList[i]);

                        newLine1.SetWidth(width);
                        lineList.Add(newLine1);

                        // The vertical segment is placed at whichever end has the larger y and
                        // gets the y difference as its height, which is positive when both nodes
                        // have the same icon height.
                        if (item.transform.localPosition.y < this.transform.localPosition.y)
                        {
                            //创建线在前一个上面
                            Vector3 newPos = newPos1;

                            GameObject newLineObj = GameObject.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line1.gameObject, this.transform.parent);
                            newLineObj.transform.localScale = Vector3.one;
                            newLineObj.transform.localPosition = newPos;

                            YJUiStroyLineLine newLine = newLineObj.GetComponent<YJUiStroyLineLine>();
                            newLine.Init();
                            newLine.SetData(previousIDList[i]);

                            newLine.SetHeight(( newPos1.y - newPos0.y));

                            lineList.Add(newLine);
                        }
                        else if( item.transform.localPosition.y > this.transform.localPosition.y)
                        {
                            //创建线在前一个下面

                            Vector3 newPos = new Vector3(newPos1.x, newPos0.y, 0);

                            GameObject newLineObj = GameObject.Instantiate(MyGirl.sceneMgr.yj.ui.stroyLine.line1.gameObject, this.transform.parent);
                            newLineObj.transform.localScale = Vector3.one;
                            newLineObj.transform.localPosition = newPos;

                            YJUiStroyLineLine newLine = newLineObj.GetComponent<YJUiStroyLineLine>();
                            newLine.Init();
                            newLine.SetData(previousIDList[i]);

                            newLine.SetHeight(( newPos0.y - newPos1.y));

                            lineList.Add(newLine);
                        }
                    }

                    
                }
            }
        }
    }

    /// <summary>
    /// Lights every segment tagged with the given predecessor ID: one for a same-row link, three
    /// for a cross-row link.
    /// </summary>
    private void UnlockLine( int _eventID)
    {
        if (lineList != null)
        {
            for (int i = 0; i < lineList.Count; i++)
            {
                if (lineList[i].GetEventID() == _eventID)
                {
                    lineList[i].Unlock();
                }
            }
        }
    }


    public bool IsLast()
    {
        return isLastItem;
    }

    /// <summary>
    /// Searches the finale's ending IDs; a node filled only by SetData has an empty list and
    /// returns false.
    /// </summary>
    public bool IsLastEvent( int _eventID )
    {
        if (eventIDList != null && eventIDList.Count > 0)
        {
            for (int i = 0; i < eventIDList.Count; i++)
            {
                if (eventIDList[i] == _eventID)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool IsUnlock()
    {
        return isUnlock;
    }

    public int GetEventID()
    {
        return eventID;
    }


    /// <summary>
    /// The icon's rect size serves as the node's size for connector anchoring; without an icon the
    /// node counts as zero-sized, so lines attach at its origin.
    /// </summary>
    public float GetWidth()
    {
        if(iconImg != null)
        {
            return iconImg.rectTransform.rect.width;
        }
        return 0;
    }

    public float GetHeight()
    {
        if (iconImg != null)
        {
            return iconImg.rectTransform.rect.height;
        }
        return 0;
    }
}
