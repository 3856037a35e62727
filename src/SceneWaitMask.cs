/*
 * Shows a blocking wait overlay and animates a row of dots on it. The overlay comes from the wait
 * mask prefab in MyGirl.resourcesMgr.lab and is placed under a root set earlier. SetData must run
 * before Open or OpenOnlyMask, because both do nothing while root is null. Only one mask exists at
 * a time: a second Open only replaces the tip text, and Clear destroys the mask so the next Open
 * builds a new one.
 */
using UnityEngine;
using UnityEngine.UI;

// 等待遮罩
public class SceneWaitMask : MonoBehaviour
{
    /// <summary>
    /// Parent the mask is instantiated under; only SetData sets it.
    /// </summary>
    private Transform root;
    /// <summary>
    /// Local Z position given to the mask when it is created.
    /// </summary>
    private float posZ;
    private GameObject mask;
    private Text waitText;
    private Text tipText;
    /// <summary>
    /// Number of dots currently shown, from 0 to 6.
    /// </summary>
    private int waitStringCount;
    /// <summary>
    /// Time of the last dot step, compared against the time passed to Run.
    /// </summary>
    private float startWaitTime;

    public void Init()
    {

    }

    public void Run(float _time)
    {
        // The dots advance at most once per second of the passed time. The count goes from 1 to 6
        // dots; on the seventh step it wraps to 0 and the text stays empty, and the next step
        // shows one dot again.
        if (waitText != null && _time - startWaitTime >= 1.0f)
        {
            startWaitTime = _time;
            ++waitStringCount;
            waitText.text = "";
            if (waitStringCount > 6)
            {
                waitStringCount = 0;
            }
            else
            {
                for (int i = 0; i < waitStringCount; ++i)
                {
                    waitText.text += ".";
                }
            }
        }
    }

    public void Open(string _tip = "")
    {
        if (mask == null && MyGirl.resourcesMgr.lab.waitMaskObj != null && root != null)
        {
            waitStringCount = 0;
            startWaitTime = Time.time;
            mask = Instantiate<GameObject>(MyGirl.resourcesMgr.lab.waitMaskObj, root);
            mask.transform.localScale = Vector3.one;
            mask.transform.localPosition = new Vector3(0.0f, 0.0f, posZ);
            // The prefab needs children named WaitText and TipText that carry Text components, or
            // these lookups throw.
            waitText = mask.transform.Find("WaitText").GetComponent<Text>();
            waitText.text = "";
            tipText = mask.transform.Find("TipText").GetComponent<Text>();
            // A null or empty tip falls back to the default wait text.
            if (string.IsNullOrEmpty(_tip))
            {
                tipText.text = "等待中";
            }
            else
            {
                tipText.text = _tip;
            }
        }
        else if (mask != null && tipText != null)
        {
            // The mask is already open, so only the tip changes; the dot counter and timer keep
            // running.
            if (string.IsNullOrEmpty(_tip))
            {
                tipText.text = "等待中";
            }
            else
            {
                tipText.text = _tip;
            }
        }
    }

    public void OpenOnlyMask()
    {
        if (mask == null && MyGirl.resourcesMgr.lab.waitMaskObj != null && root != null)
        {
            waitStringCount = 0;
            startWaitTime = Time.time;
            mask = Instantiate<GameObject>(MyGirl.resourcesMgr.lab.waitMaskObj, root);
            mask.transform.localScale = Vector3.one;
            mask.transform.localPosition = new Vector3(0.0f, 0.0f, posZ);
            waitText = mask.transform.Find("WaitText").GetComponent<Text>();
            // Same creation path as Open, but both texts are hidden so only the overlay blocks
            // input; Run still updates the hidden dot text.
            waitText.gameObject.SetActive(false);
            tipText = mask.transform.Find("TipText").GetComponent<Text>();
            tipText.gameObject.SetActive(false);
        }
        else if (mask != null)
        {
            waitText.gameObject.SetActive(false);
            tipText.gameObject.SetActive(false);
        }
    }

    public void Clear()
    {
        // The texts are dropped first so Run stops writing to them once the mask is gone.
        waitText = null;
        tipText = null;
        if (mask != null)
        {
            // DestroyImmediate removes the old overlay at once, not at the end of the frame, so it
            // is gone before any new one is created.
            DestroyImmediate(mask);
            mask = null;
        }
    }

    public void SetData(Transform _root, float _posZ = 0.0f)
    {
        root = _root;
        posZ = _posZ;
    }
}
