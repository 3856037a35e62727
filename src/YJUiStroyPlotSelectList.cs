/*
 * Builds and lays out one choice button per entry in a story's textselect list, as copies of a
 * prefab under this object. It stacks them vertically or rotates them into a row, depending on the
 * story scene type. Open and Close only toggle visibility, and Close can keep the built buttons so
 * they can be shown later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiStroyPlotSelectList : MonoBehaviour {
    public YJUiStroyPlotSelectListBtn selectBtnPrefab;

    /// <summary>
    /// Buttons built by CreateList; Clear destroys them all at once.
    /// </summary>
    private List<YJUiStroyPlotSelectListBtn> btnList = new List<YJUiStroyPlotSelectListBtn>();

    public void Init() {
        Close();
    }

    public void Clear() {
        for (int i = 0; i < btnList.Count; i++) {
            DestroyImmediate(btnList[i].gameObject);
        }
        btnList.Clear();
    }

    public void Open() {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// With false, the panel is only hidden and the built buttons are kept for a later Open.
    /// </summary>
    public void Close(bool _isClear = true) {
        if (_isClear) {
            Clear();
        }
        gameObject.SetActive(false);
    }

    public void SetData(ConfigDefYJ.YJStory _stroyConfig) {
        CreateList(_stroyConfig);
    }

    /// <summary>
    /// Only button height sets the spacing, even for the rotated layout, where it is used as the
    /// step along x.
    /// </summary>
    private void CreateList(ConfigDefYJ.YJStory _stroyConfig) {
        Clear();

        if (_stroyConfig != null && _stroyConfig.textselect != null && _stroyConfig.textselect.Count > 0 && selectBtnPrefab != null) {
            float btnW = selectBtnPrefab.GetWidth();
            float btnH = selectBtnPrefab.GetHeight();

            float posStart = 0;
            float posEnd = 0;

            // Even counts start half the total height from centre. For 4 buttons of height 60,
            // posStart is -120.
            if (_stroyConfig.textselect.Count % 2 == 0) {
                posStart = 0 - btnH * (_stroyConfig.textselect.Count / 2 );
            } else {
                posStart = 0 - ((btnH * (_stroyConfig.textselect.Count / 2 )) + (btnH / 2));
            }

            // Odd counts add half a button. For 3 buttons of height 60, posEnd is 60 + 30 = 90.
            if (_stroyConfig.textselect.Count % 2 == 0) {
                posEnd = 0 + btnH * (_stroyConfig.textselect.Count / 2 );
            } else {
                posEnd = 0 + ((btnH * (_stroyConfig.textselect.Count / 2 )) + (btnH / 2));
            }

            // In scene type 1 the buttons go down from posEnd. For 3 buttons of height 60, they
            // sit at y = 90, 30, -30.
            for (int i = 0; i < _stroyConfig.textselect.Count; i++) {
                GameObject obj = GameObject.Instantiate(selectBtnPrefab.gameObject, transform);
                obj.transform.localScale = Vector3.one;
                // Any scene type other than 1 or 2 leaves each copy at its default local position.
                if (MyGirl.sceneMgr.yj.ui.stroy.GetSceneType() == 1) {
                    obj.transform.localPosition = new Vector3(0, posEnd, 0);
                    posEnd -= btnH;
                }
                else if (MyGirl.sceneMgr.yj.ui.stroy.GetSceneType() == 2) {
                    // Scene type 2 lays buttons left to right from posStart, each turned 90
                    // degrees about z.
                    obj.transform.localPosition = new Vector3(posStart, 0, 0);
                    obj.transform.localEulerAngles = new Vector3(0, 0, 90);
                    posStart += btnH;
                }

                YJUiStroyPlotSelectListBtn select = obj.GetComponent<YJUiStroyPlotSelectListBtn>();
                select.Init();
                select.SetStroyData(_stroyConfig.textselect[i], _stroyConfig.nextid);
                btnList.Add(select);
            }
        }
    }

}
