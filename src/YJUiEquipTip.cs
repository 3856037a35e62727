/*
 * Tooltip box for one item. SetData sets the text and then resizes the text area and the
 * background to fit an estimated number of lines. The box keeps its width; only the height
 * changes. Open and Close both clear the text and the stored item ID, so SetData must come after
 * Open. GetWidth and GetHeight report the background size.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 道具提示
/// </summary>
public class YJUiEquipTip : MonoBehaviour
{
	//=============================================================
	public Image tipImg;
	public Text tipText;
	//=============================================================
	private int equipID = 0;
	/// <summary>
	/// Height of a single line, taken once from the text area's first layout height and then
	/// reused.
	/// </summary>
	private float oneLineHeight = 0;
	//=============================================================
	//==========================================================================
	//=============================================================
	public void Init ()
	{
		// Starts hidden and cleared.
		this.Close ();
	}
	//============================================================= 
	public void Clear ()
	{
		this.tipText.text = "";
		this.equipID = 0;
	}
	//============================================================= 
	public void UpdateUi ()
	{
		
	}
	//==========================================================
	public void SetData (int _equipID, string _tip)
	{
		// A null or empty tip leaves the text and sizes unchanged.
		if (null != this.tipText && !string.IsNullOrEmpty (_tip)) {
			this.equipID = _equipID;
			this.tipText.text = _tip;
			//重修改宽度
			int oneLineLen = (int)(this.tipText.rectTransform.rect.width / this.tipText.fontSize);
			int lineNum = _tip.Length / oneLineLen;
			if (_tip.Length % oneLineLen > 0) {
				lineNum++;
			}
			// Captured only on the first call, before any resize, so later resizes do not compound
			// the line height.
			if (this.oneLineHeight <= 0) {
				this.oneLineHeight = this.tipText.rectTransform.rect.height;
			}
			float height = lineNum * this.oneLineHeight;
			this.tipText.rectTransform.sizeDelta = new Vector2 (this.tipText.rectTransform.rect.width, height);
			// The background takes the text area's new height and keeps its own width.
			this.tipImg.rectTransform.sizeDelta = new Vector2 (this.tipImg.rectTransform.rect.width, this.tipText.rectTransform.rect.height);
		}
	}
	//==========================================================
	public void Open ()
	{
		this.Clear ();
		this.gameObject.SetActive (true);
	}
	//==========================================================
	public void Close ()
	{
		this.Clear ();
		this.gameObject.SetActive (false);
	}
	//==========================================================
	public float GetWidth ()
	{
		return this.tipImg.rectTransform.rect.width;
	}
	//==========================================================
	public float GetHeight ()
	{
		return this.tipImg.rectTransform.rect.height;
	}
	//==========================================================
	public int GetEquipID ()
	{
		return this.equipID;
	}
}
