/*
 * Manages the game's pop-up tips. Each kind of tip has a single instance, created on first use
 * from a prefab under the canvas root and afterwards only given new text; OpenTip3 is the
 * exception and rebuilds its page. The pages send their OK and Cancel presses back here, where the
 * stored callback runs. Then, if isClear is set, every open tip is destroyed and both callbacks
 * are reset. isClear and the callbacks are shared by all tip kinds, so the most recent call that
 * sets isClear decides whether a press clears everything.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneTip : MonoBehaviour {

    /// <summary>
    /// Callers set these after opening a tip; the OpenTip methods leave them alone, and Init and
    /// Clear reset them to null.
    /// </summary>
    public BtnFunction okBtnClickFun = null;
    public BtnFunction cancelBtnClickFun = null;

    public delegate void BtnFunction();

    private SceneTipPage tipPage = null;
    private SceneTipPage1 tipPage1 = null;
    private SceneTipPage tipPage2 = null;
    private SceneTipPage3 tipPage3 = null;
    private SceneTipPage4 tipPageCharge = null;
    private SceneTipPage tipPage5 = null;
    /// <summary>
    /// When true, an OK or Cancel press destroys all tip pages. It is set by the last OpenTip,
    /// OpenTip1, OpenTip2 or OpenTipCharge call, or by SetIsClear.
    /// </summary>
    private bool isClear = true;

    public void Init() {
        okBtnClickFun = null;
        cancelBtnClickFun = null;
        this.isClear = true;
    }

    public void Run(float _time) {

    }

    /// <summary>
    /// Destroys every tip page that exists and nulls its field, so the next open call of that kind
    /// builds a new page.
    /// </summary>
    public void Clear() {
        if (tipPage != null) {
            DestroyImmediate(tipPage.gameObject);
            this.tipPage = null;
        }
        if (tipPage1 != null) {
            DestroyImmediate(tipPage1.gameObject);
            this.tipPage1 = null;
        }
        if (tipPage2 != null) {
            DestroyImmediate(tipPage2.gameObject);
            this.tipPage2 = null;
        }
        if (tipPage3 != null) {
            DestroyImmediate(tipPage3.gameObject);
            this.tipPage3 = null;
        }
        if (tipPageCharge != null) {
            DestroyImmediate(tipPageCharge.gameObject);
            this.tipPageCharge = null;
        }
        if (tipPage5 != null) {
            DestroyImmediate(tipPage5.gameObject);
            this.tipPage5 = null;
        }

        okBtnClickFun = null;
        cancelBtnClickFun = null;
        this.isClear = true;
    }

    public void OpenTip(string _tip, bool _isClear = true) {
        this.isClear = _isClear;
        // If the prefab or the canvas root is missing, nothing is shown and tipPage stays null, so
        // the next call tries again.
        if (tipPage == null) {
            if (MyGirl.resourcesMgr.lab.tipObj != null && MyGirl.resourcesMgr.lab.canvasRoot != null) {
                GameObject create = GameObject.Instantiate(MyGirl.resourcesMgr.lab.tipObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                create.transform.localScale = Vector3.one;
                create.transform.localPosition = Vector3.zero;
                tipPage = create.GetComponent<SceneTipPage>();
                tipPage.Init();
                tipPage.SetData(_tip);
            }
        } else {
            tipPage.SetData(_tip);
        }
    }

    public void OpenTip1(string _tip, bool _isClear = true) {
        this.isClear = _isClear;
        if (tipPage1 == null) {
            if (MyGirl.resourcesMgr.lab.tipObj1 != null && MyGirl.resourcesMgr.lab.canvasRoot != null) {
                GameObject create = GameObject.Instantiate(MyGirl.resourcesMgr.lab.tipObj1, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                create.transform.localScale = Vector3.one;
                create.transform.localPosition = Vector3.zero;
                tipPage1 = create.GetComponent<SceneTipPage1>();
                tipPage1.Init();
                tipPage1.SetData(_tip);
            }
        } else {
            tipPage1.SetData(_tip);
        }
    }

    public void OkBtnClick() {
        if (okBtnClickFun != null) {
            // The callback runs before the isClear check. A tip it opens with OpenTip therefore
            // sets isClear for the check below, and with true that new tip is destroyed at once.
            okBtnClickFun();
        }
        if (isClear) {
            Clear();
        }
    }

    public void CancelBtnClick() {
        if (cancelBtnClickFun != null) {
            cancelBtnClickFun();
        }
        if (isClear) {
            Clear();
        }
    }

    public void SetIsClear(bool _isClear) {
        this.isClear = _isClear;
    }

    /// <summary>
    /// OpenTip3 does not change isClear. An open page is rebuilt and runs Init with the new text.
    /// </summary>
    public void OpenTip3(string _tip) {
        if (this.tipPage3 == null) {
            if (MyGirl.resourcesMgr.lab.tipObj3 != null && MyGirl.resourcesMgr.lab.canvasRoot != null) {
                GameObject create = GameObject.Instantiate(MyGirl.resourcesMgr.lab.tipObj3, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                create.transform.localScale = Vector3.one;
                create.transform.localPosition = Vector3.zero;
                this.tipPage3 = create.GetComponent<SceneTipPage3>();
                this.tipPage3.Init(_tip);
            }
        } else {
            // DestroyImmediate lets the recursive call find tipPage3 null and build a fresh page,
            // so the recursion goes only one level deep.
            DestroyImmediate(this.tipPage3.gameObject);
            this.tipPage3 = null;
            OpenTip3(_tip);
        }
    }

    public void OpenTip2(string _tip, bool _isClear = true) {
        this.isClear = _isClear;
        if (tipPage2 == null) {
            if (MyGirl.resourcesMgr.lab.tipObj1 != null && MyGirl.resourcesMgr.lab.canvasRoot != null) {
                GameObject create = GameObject.Instantiate(MyGirl.resourcesMgr.lab.tipObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                create.transform.localScale = Vector3.one;
                create.transform.localPosition = Vector3.zero;
                tipPage2 = create.GetComponent<SceneTipPage>();
                tipPage2.Init();
                tipPage2.SetData(_tip);
            }
        } else {
            tipPage2.SetData(_tip);
        }
    }


    /// <summary>
    /// The int is passed on to SceneTipPage4.SetData, which shows it as the charge amount.
    /// </summary>
    public void OpenTipCharge(int _tip, bool _isClear = true) {
        this.isClear = _isClear;
        if (tipPageCharge == null) {
            if (MyGirl.resourcesMgr.lab.tipObj4 != null && MyGirl.resourcesMgr.lab.canvasRoot != null) {
                GameObject create = GameObject.Instantiate(MyGirl.resourcesMgr.lab.tipObj4, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                create.transform.localScale = Vector3.one;
                create.transform.localPosition = Vector3.zero;
                tipPageCharge = create.GetComponent<SceneTipPage4>();
                tipPageCharge.Init();
                tipPageCharge.SetData(_tip, "");
            }
        } else {
            tipPageCharge.SetData(_tip, "");
        }
    }

    /// <summary>
    /// Called when a payment option is tapped; does nothing if no charge page is open.
    /// </summary>
    public void SelectChargeMode(string _mode, Vector3 _pos) {
        if (tipPageCharge != null) {
            tipPageCharge.SelectMode(_mode, _pos);
        }
    }

    /// <summary>
    /// Unlike OpenTip, this leaves isClear as the previous call set it.
    /// </summary>
    public void OpenTip5(string _tip) {
        if (tipPage5 == null) {
            if (MyGirl.resourcesMgr.lab.tipObj5 != null && MyGirl.resourcesMgr.lab.canvasRoot != null) {
                GameObject create = GameObject.Instantiate(MyGirl.resourcesMgr.lab.tipObj5, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                create.transform.localScale = Vector3.one;
                create.transform.localPosition = Vector3.zero;
                tipPage5 = create.GetComponent<SceneTipPage>();
                tipPage5.Init();
                tipPage5.SetData(_tip);
            }
        } else {
            tipPage5.SetData(_tip);
        }
    }
}
