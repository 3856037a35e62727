/*
 * Chapter select button that builds its caption from number sprites and shows a lock overlay while
 * the chapter is not unlocked. SetData stores the chapter, builds the caption and refreshes the
 * lock. Clicks reach the chapter index only for unlocked chapters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 章节按钮  
/// </summary>
public class YJUiChapterBtn : MonoBehaviour
{
	public Button btn;
	public Image btnImg;
	public Image lockImg;

	private int chapter = 0;
	private List<Image> chapterImgList = new List<Image>();

	public void Init()
	{
		btn.onClick.AddListener(BtnClick);
		chapter = 0;
	}

	private void BtnClick()
	{
		// The sound plays even for locked chapters; only the selection is skipped.
		MyGirl.sound.PlayBtnSound();

		if (MyGirl.sceneMgr.yj.data.chapter.IsUnlockChapter(chapter))
		{
			MyGirl.sceneMgr.yj.ui.chapter.index.SelectChapter(this);
		}
	}

	public void UpdateUi()
	{
		if (!MyGirl.sceneMgr.yj.data.chapter.IsUnlockChapter(chapter))
		{
			lockImg.gameObject.SetActive(true);
		}
		else
		{
			lockImg.gameObject.SetActive(false);
		}
	}

	public void SetData(int _chapter)
	{
		chapter = _chapter;

		CreateChapterImg();
		// Keeps the lock image drawn above the caption images, which were just added as later
		// children.
		lockImg.transform.SetAsLastSibling();
		UpdateUi();
	}

	/// <summary>
	/// Builds the sprite key list. Examples: 7 gives "第","7","章"; 15 gives "第","10","5","章"; 23
	/// gives "第","2","10","3","章". Chapters above 99 get only "第" and "章", and chapter 0 gets
	/// nothing. Keys without a sprite are skipped, and calling SetData again adds a second set of
	/// images.
	/// </summary>
	private void CreateChapterImg()
	{
		if (chapter > 0 && MyGirl.sceneMgr.yj.resources.img != null)
		{
			List<string> numList = new List<string>();
			numList.Add("第");

			if (chapter <= 10)
			{
				numList.Add(chapter.ToString());
			}
			else if (chapter > 10 && chapter < 20)
			{
				string tmpStr = chapter.ToString();
				numList.Add("10");
				numList.Add(tmpStr.Substring(1, 1));
			}
			else if (chapter >= 20 && chapter <= 99)
			{
				string tmpStr = chapter.ToString();
				numList.Add(tmpStr.Substring(0, 1));
				numList.Add("10");
				numList.Add(tmpStr.Substring(1, 1));
			}

			numList.Add("章");

			float imgSizeW = 0;

			for (int i = 0; i < numList.Count; ++i)
			{
				Sprite s = MyGirl.sceneMgr.yj.resources.GetChapterNumSprite(numList[i]);

				if (s != null)
				{
					GameObject new_go = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, this.transform);
					new_go.transform.localScale = Vector3.one;
					Image img = new_go.GetComponent<Image>();
					img.sprite = s;
					img.SetNativeSize();
					imgSizeW += img.rectTransform.rect.width;
					chapterImgList.Add(img);
				}
			}

			// Centres the row horizontally within btnImg's width and places it at minus half the
			// image's height.
			float positionX = btnImg.rectTransform.rect.width / 2 - imgSizeW / 2;
			float positionY = -btnImg.rectTransform.rect.height / 2;

			for (int i = 0; i < chapterImgList.Count; ++i)
			{
				chapterImgList[i].transform.localPosition = new Vector3(positionX + chapterImgList[i].rectTransform.rect.width / 2, positionY, 0);
				positionX += chapterImgList[i].rectTransform.rect.width;
			}
		}
	}

	public float GetWidth()
	{
		return btnImg.rectTransform.rect.width;
	}

	public float GetHeight()
	{
		return btnImg.rectTransform.rect.height;
	}

	public int GetChapter()
	{
		return chapter;
	}
}
