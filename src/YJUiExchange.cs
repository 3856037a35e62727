/*
 * Redeem-code panel with two views. The input view takes a code, and OK sends it with the Exchange
 * command. ExchangeComplate is called with the granted items: it switches to the result view and
 * fills one icon-and-name slot per item. Close hides the panel, both views and every slot, so the
 * next Open shows only the input view. Init sets the prompt, wires the buttons and starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiExchange : MonoBehaviour
{
    //=============================================================
    public InputField inputkey;
    public Text tip;
    public Button ok;
    public Button cancel;
    public Button close;
    public GameObject inputView;
    public GameObject OkView;
    
    /// <summary>
    /// Parallel slot arrays indexed together; slot i shows the i-th granted item.
    /// </summary>
    public RawImage[] itemIconList;
    public Text[] itemNameList;
    //==========================================================================
    //=============================================================
    public void Init()
    {
        this.tip.text="请输入礼包码";
        this.ok.onClick.AddListener(okBtnClick);
        this.cancel.onClick.AddListener(cancelBtnClick);
        this.close.onClick.AddListener(closeBtnClick);
        
        this.Close ();
    }
    public void Clear()
    {
        
    }
    /// <summary>
    /// Shows only the input view; the result view stays hidden from the last Close.
    /// </summary>
    public void Open()
    {
        this.Clear();
        this.gameObject.SetActive(true);
        this.inputView.SetActive(true);
    }
    public void Close()
    {
        this.Clear();
        this.gameObject.SetActive(false);
        // Hiding every slot here is what resets the result view, because ExchangeComplate only
        // turns slots on.
        this.OkView.SetActive(false);
        this.inputView.SetActive(false);
        foreach (RawImage item in itemIconList){
            item.gameObject.SetActive(false);
        }
        foreach (Text item in itemNameList){
            item.gameObject.SetActive(false);
        }
    }
    
    public void UpdateUi()
    {

    }

    public void okBtnClick(){
        // Only an empty code is skipped; the panel stays on the input view until ExchangeComplate
        // or a close.
        if(this.inputkey.text!=string.Empty){
            MyGirl.commandMgr.yj.Exchange(this.inputkey.text);
        }
        
    }
    public void cancelBtnClick(){
        this.Close();
    }
    
    public void closeBtnClick(){
        this.Close();
    }
    public  void ExchangeComplate(TalsaTo.ItemInfo[] _list)
    {
        this.inputView.SetActive(false);
        this.OkView.SetActive(true);
        
       Debug.Log("Exchange ::"+_list.Length );
         
        // The granted list must be no longer than either slot array, and every itemid must have a
        // config entry, because equipInfo is used without a null check.
        for( int i=0;i<_list.Length;i++)
        {
            ConfigDefYJ.YJEquip equipInfo=MyGirl.configMgr.yj.GetEquip(_list[i].itemid);

            this.itemIconList[i].texture=MyGirl.resourcesMgr.load.GetIconResources( equipInfo.icon);
            // Label is the name, "X" and the count. Example: a count of 3 gives the item name
            // followed by X3.
            this.itemNameList[i].text=equipInfo.name+ "X"+_list[i].itemcount;
            this.itemIconList[i].gameObject.SetActive(true);
            this.itemNameList[i].gameObject.SetActive(true);
            
        }
    }
    //=============================================================
}
