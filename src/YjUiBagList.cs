/*
 * Builds the bag grid inside a scroll view. Init stretches the scroll view to the canvas width and
 * records the content's start position and size. UpdateUi destroys the old cells, resets the
 * content to those saved values, then places one cell per bag entry, four per row, and grows the
 * content height when the rows overflow.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class YJUiBagList : MonoBehaviour {

	public YJUiBagItem bagItemPrefab;

	public ScrollRect equipScroll;

	private List<YJUiBagItem> itemList = new List<YJUiBagItem>();

	private Vector3 scrollPos;
	private float scrollWidth;
	private float scrollHeight;

	private const int COL = 4;				//每行显示几个

	//---------- ui ----------

	public void Init(){

		// The scroll view takes the canvas root's width, then the content takes the scroll view's
		// width, so the grid spans the screen.
		equipScroll.GetComponent<RectTransform> ().sizeDelta = new Vector2 (MyGirl.resourcesMgr.lab.canvasRoot.GetComponent<RectTransform> ().rect.width, equipScroll.content.rect.height);
		equipScroll.content.sizeDelta = new Vector2 (equipScroll.GetComponent<RectTransform> ().rect.width, equipScroll.content.rect.height);

		// These saved values let each rebuild return to the start position and original size.
		scrollPos = equipScroll.content.localPosition;
		scrollWidth = equipScroll.content.rect.width;
		scrollHeight = equipScroll.content.rect.height;

	}

	//run
	public void Run(float _time){
		
	}

	//清除UI
	public void Clear(){

		for (int i = 0; i < itemList.Count; i++) {
			DestroyImmediate (itemList [i].gameObject);
		}
		itemList.Clear ();

	}

	//刷新UI
	public void UpdateUi(){

		Clear ();

		if (bagItemPrefab != null) {

			equipScroll.content.localPosition = scrollPos;
			equipScroll.content.sizeDelta = new Vector2 (scrollWidth, scrollHeight);

			float itemWidth = bagItemPrefab.GetWidth ();
			float itemHeight = bagItemPrefab.GetHeight ();

			int currentCol = 0;
			float paddingX = 50f;
			
			float lineX = scrollWidth / 2f;
			// With scrollWidth 800, itemWidth 100 and padding 50, lineX = 400 - (150 * 2 - 25) =
			// 125, so the four columns sit at x 125, 275, 425 and 575.
			lineX = lineX - ((itemWidth + paddingX) * (COL-2) - paddingX / 2);

			float posX = lineX;
			// The first row starts one padding below the content's top.
			float posY = 0 - paddingX;
			float totalHeight = 0;

			List<YJDataBagItem> dataList = MyGirl.sceneMgr.yj.data.bag.GetItemList ();
			if (dataList != null && dataList.Count > 0) {

				for (int i = 0; i < dataList.Count; i++) {

					GameObject obj;
					obj = Instantiate (bagItemPrefab.gameObject, equipScroll.content.transform);
					obj.transform.localScale = Vector3.one;

					obj.transform.localPosition = new Vector3 (posX, posY, 0);

					YJUiBagItem bagItem = obj.GetComponent<YJUiBagItem> ();
					bagItem.Init ();
					bagItem.SetData (dataList [i]);

					itemList.Add (bagItem);

					// After the fourth cell the next row starts back at lineX, one item height
					// plus padding lower, and the finished row's height is counted.
					currentCol++;
					if (currentCol < COL) {
						posX = posX + itemWidth + paddingX;
					} else {
						currentCol = 0;

						posX = lineX;
						posY = posY - itemHeight - paddingX;

						totalHeight = totalHeight + itemHeight + paddingX;

					}	

					// After the last cell a full last row adds one bottom padding, while a partial
					// row adds its height plus two paddings. For example, six cells of height 100
					// give 150 after the first row, then 150 + 100 + 100 = 350.
					if (i == (dataList.Count - 1)) {

						if (currentCol == 0) {
							totalHeight = totalHeight + paddingX;
						} else {				
							totalHeight = totalHeight + itemHeight + paddingX*2;
						}

					}

				}

				// The content only grows; a short list keeps the saved height.
				if (totalHeight > equipScroll.content.rect.height) {
					
					equipScroll.content.sizeDelta = new Vector2 (scrollWidth, totalHeight);
					
				}

			}

		}

	}


}
