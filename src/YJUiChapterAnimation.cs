/*
 * Plays a chapter-result sequence: up to three character cards appear one after another, each
 * followed by a quality effect, a voice line, a label-icon step and its score text, while a score
 * bar fills toward the chapter's last threshold. SetData fills the cards, score texts, threshold
 * arrows, bar progress list and sprite-built multiplier, and StartAni arms a 0.5 s delay. After
 * that, Run, fed the caller's clock, moves through the per-card phases using the flags below. Once
 * the cards finish, each page click advances aniSkip: first to the heroine slide-in with the final
 * bar fill, then to opening the finish panel and closing this view. Open and Close both call
 * Clear, which resets every flag and destroys the built images.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TalsaTo;
using DG.Tweening;

/// <summary>
/// 领导力结算动画
/// </summary>
public class YJUiChapterAnimation : MonoBehaviour
{
	/// <summary>
	/// Effect prefabs for the quality branches in CardEffect: quality 1 uses S, 2 uses A, 3 uses B,
	/// and any other value uses C.
	/// </summary>
	public GameObject cardEffectS;//S卡牌显示特效
	public GameObject cardEffectA;//A卡牌显示特效
	public GameObject cardEffectB;//B卡牌显示特效
	public GameObject cardEffectC;//C卡牌显示特效

	/// <summary>
	/// Corner overlays exist only for qualities 1 and 2; B and C cards get none.
	/// </summary>
	public GameObject cardEffectQualityS;//S卡牌显示紫色底特效
	public GameObject cardEffectQualityA;//A卡牌显示红色底特效

	public Image scoreBar;
	public Button pageBtn;
	public Image heroineImg;
	public GameObject heroineScoreObj;

	/// <summary>
	/// Slots 0 to 2 are the animated cards; cardList, scoreTextList and the result entries in
	/// SetData are matched by index.
	/// </summary>
	public List<YJUiCard> cardList;
	public List<Text> scoreTextList;
	public List<Image> labelList;
	/// <summary>
	/// SetData places one arrow per chapter threshold along the bar; thresholds beyond the list
	/// length get no arrow.
	/// </summary>
	public List<YJUiChapterAnimationArrow> arrowList;

	/// <summary>
	/// GetHeroineScoreSprite looks these up by sprite name.
	/// </summary>
	public List<Sprite> heroineScoreSpriteList;

	/// <summary>
	/// Images built by SetData for the multiplier row; Clear destroys them.
	/// </summary>
	private List<Image> heroineScoreImgList = new List<Image>();
	/// <summary>
	/// Bar fill fractions from 0 to 1, one per card result in order, then one final entry for
	/// finishvalue.
	/// </summary>
	private List<float> scoreBarProgressList = new List<float>();

	/// <summary>
	/// Measured once in Init and used as the 100% width for every bar tween and arrow position.
	/// </summary>
	private float scoreBarWidth;
	private float scoreBarHeight;
	private Vector3 heroineImgPos;
	private PlayerInstanceResult finishData = null;
	private ItemInfo[] equipData = null;

	/// <summary>
	/// Set by StartAni and after each of the first two cards; Run checks it only while isStartAni
	/// is false.
	/// </summary>
	private bool isWaitingToStartAni = false;
	private float startWaitingToStartAniTime = 0;

	private bool isStartAni = false;
	private int aniSkip = 0;//0 第一张卡牌动画,1 第二张卡牌动画,2 第三张卡牌动画,3 跳过卡牌动画,开始领导力增加动画
	/// <summary>
	/// True only while the sequence waits for a click, which is after the third card and after the
	/// heroine slide; PageBtnClick ignores clicks otherwise.
	/// </summary>
	private bool isCanClick = false;
	/// <summary>
	/// Start of the current label or score phase, in the same units as Run's _time.
	/// </summary>
	private float aniStartTime = 0;
	private bool isAniCardScale = false;//是否进行放大缩小动画
	private bool isAniCardLabel = false;//是否进行角标编队动画
	private bool isAniScore = false;//是否进行分数动画

	/// <summary>
	/// Call once before use. The heroine position and bar size are read here before Close runs,
	/// because Clear moves the heroine back to that position and sets the bar's sizeDelta width to
	/// 0.
	/// </summary>
	public void Init()
	{
		pageBtn.onClick.AddListener(PageBtnClick);
		heroineImgPos = heroineImg.transform.localPosition;

		// Every card starts hidden; AniSkip shows each one in turn.
		if(cardList != null)
		{
			for(int i = 0; i < cardList.Count; ++i)
			{
				cardList[i].Init();
				cardList[i].gameObject.SetActive(false);
			}
		}

		if(arrowList != null)
		{
			for(int i = 0; i < arrowList.Count; ++i)
			{
				arrowList[i].Init();
			}
		}

		scoreBarWidth = scoreBar.rectTransform.rect.width;
		scoreBarHeight = scoreBar.rectTransform.rect.height;

		Close();
	}

	private void PageBtnClick()
	{
		if(isCanClick == true)
		{
			AniSkip();
		}
	}

	/// <summary>
	/// Per-frame driver. Only one phase runs per call, chosen by the else-if chain: scale, then
	/// label, then score. StartAni stamps Time.time, so _time must come from that same clock for
	/// the waits to measure correctly.
	/// </summary>
	public void Run(float _time)
	{
		if(isStartAni == true)
		{
			// In the scale phase, every card that has not settled gets ReduceScale(0.5f) on each
			// call. The phase ends only when all cards report IsSameScale, so a card from an
			// earlier stage that is still shrinking also holds it up.
			if(isAniCardScale == true && aniSkip >=0 && aniSkip <= 2 && cardList != null)
			{
				bool isFindScale = true;

				for(int i = 0; i < cardList.Count; ++i)
				{
					if(cardList[i].IsSameScale() == false)
					{
						isFindScale = false;
						cardList[i].ReduceScale(0.5f);
					}
				}

				// The effect and voice fire once the card has settled, so CardEffect reads the
				// card's final scale for the corner offset.
				if(isFindScale == true)
				{
					CardEffect();
					CardFinishSound();
					isAniCardScale = false;
					isAniCardLabel = true;
					aniStartTime = _time;
				}
			}
			else if(isAniCardLabel == true)
			{
				// AniLabelIcon is polled only every 0.5 s. Between ticks isCheck stays true and
				// the phase continues. The phase ends on the first tick where the card's
				// AniLabelIcon returns false, which is at least 0.5 s after scaling stopped.
				bool isCheck = true;

				if((_time - aniStartTime) >= 0.5f)
				{
					aniStartTime = _time;

					isCheck = AniLabelIcon();
				}

				if(isCheck == false)
				{
					isAniCardLabel = false;
					isAniScore = true;
					aniStartTime = _time;

					AniScoreText();
				}
			}
			else if(isAniScore == true)
			{
				// The score phase lasts 1 s from AniScoreText, which outlasts the 0.5 s bar tween.
				if((_time - aniStartTime) >= 1.0f)
				{
					isAniScore = false;
					aniStartTime = 0;

					// After stages 0 and 1, the sequence goes back through the 0.5 s wait and
					// AniSkip. Reaching 3 stops the automatic run and waits for a click.
					aniSkip++;

					isStartAni = false;

                    if (aniSkip >= 0 && aniSkip <= 2)
                    {
                        isWaitingToStartAni = true;
                        startWaitingToStartAniTime = _time;
                    }
                    else
                    {
                        isCanClick = true;
                    }
                }
			}
		}
        else
        {
            // Example: StartAni at t=10 with aniSkip 0. The first Run with _time of 10.5 or later
            // sets isStartAni and calls AniSkip, which shows card 0.
            if (isWaitingToStartAni == true)
            {
                if ((_time - startWaitingToStartAniTime) >= 0.5f)
                {
                    isWaitingToStartAni = false;
                    startWaitingToStartAniTime = 0;

                    isStartAni = true;

                    if (aniSkip >= 0 && aniSkip <= 2)
                    {
                        AniSkip();
                    }
                }
            }
        }
	}

	/// <summary>
	/// Acts on the stage held in aniSkip. Stages 0 to 2 show one card at double scale and start the
	/// scale phase, but only if that card exists. Stage 3 hides the cards and score texts and
	/// slides the heroine in. Stage 4 hands the result to the finish panel.
	/// </summary>
	private void AniSkip()
	{
		if(aniSkip == 0)
		{
			if(cardList != null && cardList.Count >= 1 && cardList[0] != null)
			{
				// The card starts at 2x; Run shrinks it back with ReduceScale until IsSameScale
				// reports true.
				cardList[0].transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
				cardList[0].gameObject.SetActive(true);

				isStartAni = true;
				isCanClick = false;
				isAniCardScale = true;
			}
		}
		else if(aniSkip == 1)
		{
			if(cardList != null && cardList.Count >= 2 && cardList[1] != null)
			{
				cardList[1].transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
				cardList[1].gameObject.SetActive(true);

				isStartAni = true;
				isCanClick = false;
				isAniCardScale = true;
			}
		}
		else if(aniSkip == 2)
		{
			if(cardList != null && cardList.Count >= 3 && cardList[2] != null)
			{
				cardList[2].transform.localScale = new Vector3(2.0f, 2.0f, 2.0f);
				cardList[2].gameObject.SetActive(true);

				isStartAni = true;
				isCanClick = false;
				isAniCardScale = true;
			}
		}
		else if(aniSkip == 3)
		{
			isStartAni = false;
			isCanClick = false;

			if(cardList != null)
			{
				for(int i = 0; i < cardList.Count; ++i)
				{
					cardList[i].gameObject.SetActive(false);
				}
			}

			if(scoreTextList != null)
			{
				for(int i = 0; i < scoreTextList.Count; ++i)
				{
					scoreTextList[i].gameObject.SetActive(false);
				}
			}

			heroineImg.gameObject.SetActive(true);

			// Only when this 0.3 s tween finishes does AniHeroineImgComplete raise aniSkip to 4
			// and allow clicks again.
			heroineImg.transform.DOLocalMoveX(0, 0.3f).OnComplete(AniHeroineImgComplete).Play();
		}
		else if(aniSkip == 4)
		{
			// Without data, the click does nothing and the view stays open.
			if(finishData != null)
			{
				MyGirl.sceneMgr.yj.ui.effect.ClearChapterAni();

				MyGirl.sceneMgr.yj.ui.chapter.finish.Open();
				// Close runs after the handover, and its Clear drops finishData and equipData, so
				// the finish panel has to receive them first.
				MyGirl.sceneMgr.yj.ui.chapter.finish.SetData(finishData.id, finishData.star, finishData.finishvalue, finishData.playerCharacterResult, equipData, finishData.mainvalue);

				MyGirl.sceneMgr.yj.ui.guide.CheckGuide();
				Close();
			}
		}
	}

	/// <summary>
	/// Plays the voice for the current stage's card, selected by that card's ID.
	/// </summary>
	private void CardFinishSound()
	{
		if(aniSkip == 0)
		{
			MyGirl.sceneMgr.yj.sound.PlayCharacterChapterFinishSound(cardList[0].GetID());
		}
		else if(aniSkip == 1)
		{
			MyGirl.sceneMgr.yj.sound.PlayCharacterChapterFinishSound(cardList[1].GetID());
		}
		else if(aniSkip == 2)
		{
			MyGirl.sceneMgr.yj.sound.PlayCharacterChapterFinishSound(cardList[2].GetID());
		}
	}

	/// <summary>
	/// Spawns effects for the current stage's card: a type effect centred on it and, for qualities
	/// 1 and 2, a corner overlay. The card size is GetWidth and GetHeight multiplied by a card's
	/// current local scale.
	/// </summary>
	private void CardEffect()
	{
		int quality = 0;
		float cardW = 0;
		float cardH = 0;
		Vector3 pos = new Vector3();
		Vector3 effectScale = new Vector3(1.1f, 1.1f, 1.1f);
		Transform parent = null;
		GameObject effectType = null;
		GameObject effectQuality = null;

		if(aniSkip == 0)
		{
			quality = cardList[0].GetQuality();
			cardW = cardList[0].GetWidth() * cardList[0].transform.localScale.x;
			cardH = cardList[0].GetHeight() * cardList[0].transform.localScale.y;
			pos = cardList[0].transform.localPosition;
			parent = cardList[0].transform.parent;
		}
		else if(aniSkip == 1)
		{
			quality = cardList[1].GetQuality();
			cardW = cardList[1].GetWidth() * cardList[0].transform.localScale.x;
			cardH = cardList[1].GetHeight() * cardList[0].transform.localScale.y;
			pos = cardList[1].transform.localPosition;
			parent = cardList[1].transform.parent;
		}
		else if(aniSkip == 2)
		{
			quality = cardList[2].GetQuality();
			cardW = cardList[2].GetWidth() * cardList[0].transform.localScale.x;
			cardH = cardList[2].GetHeight() * cardList[0].transform.localScale.y;
			pos = cardList[2].transform.localPosition;
			parent = cardList[2].transform.parent;
		}

		// parent stays null when no stage from 0 to 2 matched, and then no effect is chosen.
		if (quality == 1 && parent != null)//S，紫色
		{
			effectType = cardEffectS;
			effectQuality = cardEffectQualityS;
			effectScale = new Vector3(1.15f, 1.15f, 1.15f);
		}
		else if (quality == 2 && parent != null)//A，红色
		{
			effectType = cardEffectA;
			effectQuality = cardEffectQualityA;
		}
		else if (quality == 3 && parent != null)//B，黄色
		{
			effectType = cardEffectB;
			effectQuality = null;
		}
		else if(parent != null)//C，白灰
		{
			effectType = cardEffectC;
			effectQuality = null;
		}

		if (effectType != null)//创建类型特效
		{
			GameObject new_go = GameObject.Instantiate(effectType, parent);
			new_go.transform.localScale = effectScale;
			// z is set to -100 on the root and on every child transform, which puts the effect in
			// front of the card along z.
			pos.z = -100;
			new_go.transform.localPosition = pos;

			Transform[] ts = new_go.GetComponentsInChildren<Transform>();
			if(ts != null)
			{
				for(int i = 0; i < ts.Length; ++i)
				{
					Vector3 tsP = ts[i].localPosition;
					tsP.z = -100;
					ts[i].localPosition = tsP;
				}
			}

			// Both effects are registered with the effect manager, and Clear and stage 4 call its
			// ClearChapterAni.
			MyGirl.sceneMgr.yj.ui.effect.AddChapterAni(new_go, 3000, false);
		}

		if (effectQuality != null)//创建品质特效
		{
			GameObject new_go = GameObject.Instantiate(effectQuality, parent);
			new_go.transform.localScale = effectScale;
			// Moves from the card's centre to its top-left corner, inset 9 right and 15 down.
			// Example: a card at (0,0) sized 200x300 gives (-91, 135).
			pos.x = pos.x - cardW / 2 + 9;
			pos.y = pos.y + cardH / 2 - 15;
			pos.z = -10;
			new_go.transform.localPosition = pos;

			MyGirl.sceneMgr.yj.ui.effect.AddChapterAni(new_go, 3, false);
		}
	}

	/// <summary>
	/// Delegates to the current stage's card. Outside stages 0 to 2 it returns false, which ends
	/// the label phase at once.
	/// </summary>
	private bool AniLabelIcon()
	{
		if(aniSkip == 0)
		{
			return cardList[0].AniLabelIcon();
		}
		else if(aniSkip == 1)
		{
			return cardList[1].AniLabelIcon();
		}
		else if(aniSkip == 2)
		{
			return cardList[2].AniLabelIcon();
		}

		return false;
	}

	/// <summary>
	/// scoreBarProgressList holds running totals, so each card's tween grows the bar from the
	/// previous card's fill. Its last entry is the overall value, so a card without a result of its
	/// own leaves the bar as it is.
	/// </summary>
	private void AniScoreText()
	{
		if(scoreTextList != null)
		{
			if(aniSkip == 0 && scoreTextList.Count >= 1)
			{
				ShowCardScore(scoreTextList[0], cardList[0].GetQuality());

				scoreBar.rectTransform.DOSizeDelta(new Vector2(scoreBarWidth * scoreBarProgressList[0], scoreBarHeight), 0.5f).Play();
			}
			else if(aniSkip == 1 && scoreTextList.Count >= 2)
			{
				ShowCardScore(scoreTextList[1], cardList[1].GetQuality());

				if(scoreBarProgressList.Count >= 3)
				{
					scoreBar.rectTransform.DOSizeDelta(new Vector2(scoreBarWidth * scoreBarProgressList[1], scoreBarHeight), 0.5f).Play();
				}
			}
			else if(aniSkip == 2 && scoreTextList.Count >= 3)
			{
				ShowCardScore(scoreTextList[2], cardList[2].GetQuality());

				if(scoreBarProgressList.Count >= 4)
				{
					scoreBar.rectTransform.DOSizeDelta(new Vector2(scoreBarWidth * scoreBarProgressList[2], scoreBarHeight), 0.5f).Play();
				}
			}
		}
	}

	/// <summary>
	/// Colours the text with the same quality split as CardEffect (1, 2, 3, other); every branch
	/// also shows the text.
	/// </summary>
	private void ShowCardScore(Text _text, int _quality)
	{
		if (_quality == 1)
		{
			_text.color = MyGirl.utilString.StringToColor("fff9b6");
			_text.gameObject.SetActive(true);
		}
		else if (_quality == 2)
		{
			_text.color = MyGirl.utilString.StringToColor("dddaff");
			_text.gameObject.SetActive(true);
		}
		else if (_quality == 3)
		{
			_text.color = MyGirl.utilString.StringToColor("ffc7e5");
			_text.gameObject.SetActive(true);
		}
		else
		{
			_text.color = MyGirl.utilString.StringToColor("ffffff");
			_text.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// OnComplete handler of the heroine slide. It moves aniSkip from 3 to 4, so the next click
	/// opens the finish panel, and fills the bar to the finishvalue entry, which sits at index 3
	/// only when there were three results.
	/// </summary>
	private void AniHeroineImgComplete()
	{
		isStartAni = false;
		isCanClick = true;
		aniSkip++;

		heroineScoreObj.SetActive(true);

		if(scoreBarProgressList != null && scoreBarProgressList.Count >= 4)
		{
			scoreBar.rectTransform.DOSizeDelta(new Vector2(scoreBarWidth * scoreBarProgressList[3], scoreBarHeight), 0.5f).Play();
		}
	}

	private void EndAnimation()
	{
		
	}

	/// <summary>
	/// Returns the view to its state before SetData. Open and Close both call it, so a following
	/// SetData starts from empty lists.
	/// </summary>
	public void Clear()
	{
		MyGirl.sceneMgr.yj.ui.effect.ClearChapterAni();

		scoreBar.rectTransform.sizeDelta = new Vector2(0, scoreBarHeight);

		heroineImg.gameObject.SetActive(false);
		heroineImg.transform.localPosition = heroineImgPos;

		heroineScoreObj.SetActive(false);

		for (int i = 0; i < heroineScoreImgList.Count; i++)
		{
			// DestroyImmediate removes the multiplier images at once, before the next SetData
			// builds new ones under the same parent.
			DestroyImmediate(heroineScoreImgList[i].gameObject);
		}
		heroineScoreImgList.Clear();

		if(cardList != null)
		{
			for(int i = 0; i < cardList.Count; ++i)
			{
				cardList[i].gameObject.SetActive(false);
			}
		}

		if(scoreTextList != null)
		{
			for(int i = 0; i < scoreTextList.Count; ++i)
			{
				scoreTextList[i].gameObject.SetActive(false);
			}
		}

		if(labelList != null)
		{
			for(int i = 0; i < labelList.Count; ++i)
			{
				labelList[i].gameObject.SetActive(false);
			}
		}

		if(arrowList != null)
		{
			for(int i = 0; i < arrowList.Count; ++i)
			{
				arrowList[i].Close();
			}
		}

		finishData = null;
		equipData = null;
		scoreBarProgressList.Clear();

		isWaitingToStartAni = false;
		startWaitingToStartAniTime = 0;

		isStartAni = false;
		aniSkip = 0;
		isCanClick = false;
		aniStartTime = 0;
		isAniCardScale = false;
		isAniCardLabel = false;
		isAniScore = false;
	}

	public void Open()
	{
		Clear();
		gameObject.SetActive(true);
	}

	public void Close()
	{
		Clear();
		gameObject.SetActive(false);
	}

	/// <summary>
	/// This only arms the 0.5 s delay; Run must be called afterwards for anything to appear.
	/// </summary>
	public void StartAni()
	{
		isWaitingToStartAni = true;
		startWaitingToStartAniTime = Time.time;
	}

	/// <summary>
	/// Call after Open. The progress list and multiplier images are only appended to here.
	/// </summary>
	public void SetData(PlayerInstanceResult _data, ItemInfo[] _equipData)
	{
		finishData = _data;
		equipData = _equipData;

		if(finishData != null)
		{
			// Stays 0 when the chapter has no config or no scores. In that case a positive result
			// divides to infinity, which the clamp turns into 1.
			int labelScoreEnd = 0;

			ConfigDefYJ.YJChapter chapter_cfg = MyGirl.configMgr.yj.GetChapter(finishData.id);
			if(chapter_cfg != null)
			{
				if(labelList != null && chapter_cfg.labelTypeList != null)
				{
					int index = 0;

					for(int i = 0; i < chapter_cfg.labelTypeList.Count; ++i)
					{
						ConfigDefYJ.YJLabel labelCfg = MyGirl.configMgr.yj.GetLabelByType(chapter_cfg.labelTypeList[i]);

						// labelList slots are filled in order, and label types without config are
						// skipped, so they leave no gap.
						if(labelCfg != null && index < labelList.Count)
						{
							labelList[index].gameObject.SetActive(true);
							labelList[index].sprite = MyGirl.sceneMgr.yj.resources.GetLabel(labelCfg.icon);
							index++;
						}
					}
				}

				if(chapter_cfg.scoreList != null && chapter_cfg.scoreList.Count > 0)
				{
					// The last score in the list marks the bar's 100% point.
					labelScoreEnd = chapter_cfg.scoreList[chapter_cfg.scoreList.Count - 1];

					if(arrowList != null)
					{
						int index = 0;

						for(int i = 0; i < chapter_cfg.scoreList.Count; ++i)
						{
							if(index < arrowList.Count)
							{
								arrowList[index].gameObject.SetActive(true);
								arrowList[index].SetData(chapter_cfg.scoreList[i]);

								float scoreArrowPositionX = scoreBar.transform.localPosition.x;
								// Example: scoreBarWidth 405 with scores [50, 100] places the
								// arrows at bar x + 200 and bar x + 400.
								scoreArrowPositionX += (scoreBarWidth - 5) * (chapter_cfg.scoreList[i]/(float)labelScoreEnd);

								Vector3 v = arrowList[index].transform.localPosition;
								v.x = scoreArrowPositionX;
								arrowList[index].transform.localPosition = v;
                                                    
								index++;
							}
						}
					}
				}
			}

			if(finishData.playerCharacterResult != null && cardList != null && scoreTextList != null)
			{
				int index = 0;

				float progressValue = 0;

				for(int i = 0; i < finishData.playerCharacterResult.Length; ++i)
				{
					if(index < cardList.Count && cardList[index] != null)
					{
						cardList[index].SetData(finishData.playerCharacterResult[i].persionid, false, true, false, false, true, false);
						cardList[index].CheckSameLabelTypeAndSet(chapter_cfg.labelTypeList);
					}

					if(index < scoreTextList.Count && scoreTextList[index] != null)
					{
						scoreTextList[index].text = "+" + finishData.playerCharacterResult[i].value;
					}

					// Running total as a fraction of labelScoreEnd, clamped to 1. With
					// labelScoreEnd 100, values 30, 50, 40 and finishvalue 110, the list becomes
					// [0.3, 0.8, 1.0, 1.0].
					progressValue += (float)finishData.playerCharacterResult[i].value / (float)labelScoreEnd;

					if(progressValue > 1.0f)
					{
						progressValue = 1.0f;
					}

					scoreBarProgressList.Add(progressValue);

					index++;
				}

				// The final entry is finishvalue on its own, not the sum; AniHeroineImgComplete
				// reads it at index 3.
				progressValue = (float)finishData.finishvalue / (float)labelScoreEnd;

				if(progressValue > 1.0f)
				{
					progressValue = 1.0f;
				}

				scoreBarProgressList.Add(progressValue);
			}

			if(MyGirl.sceneMgr.yj.resources.img != null && heroineScoreObj != null)
			{
				// Example: mainvalue 1500 gives "1.5", which is built from the sprites "x", "1",
				// "dian", "5" and "bei", each placed with its left edge at the running width.
				string contentStr = (finishData.mainvalue / 1000f).ToString();
				float imgSizeW = 0;
				float imgSizeH = 0;

				GameObject new_go = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, heroineScoreObj.transform);
				new_go.transform.localScale = Vector3.one;
				Image img = new_go.GetComponent<Image>();
				img.sprite = GetHeroineScoreSprite("x");
				img.SetNativeSize();
				img.transform.localPosition = new Vector3(imgSizeW + img.rectTransform.rect.width / 2, 0, 0);
				imgSizeW += img.rectTransform.rect.width;
				// imgSizeH adds up the same widths as imgSizeW, so shifting every image left by
				// half of it centres the row on heroineScoreObj.
				imgSizeH += img.rectTransform.rect.width;
				heroineScoreImgList.Add(img);

				for(int i = 0; i < contentStr.Length; ++i)
				{
					string new_letter = contentStr.Substring(i, 1);

					if (new_letter == ".")
					{
						new_letter = "dian";
					}

					GameObject new_letter_go = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, heroineScoreObj.transform);
					new_letter_go.transform.localScale = Vector3.one;
					img = new_letter_go.GetComponent<Image>();
					img.sprite = GetHeroineScoreSprite(new_letter);
					img.SetNativeSize();
					img.transform.localPosition = new Vector3(imgSizeW + img.rectTransform.rect.width / 2, 0, 0);
					imgSizeW += img.rectTransform.rect.width;
					imgSizeH += img.rectTransform.rect.width;
					heroineScoreImgList.Add(img);
				}

				GameObject new_go_1 = GameObject.Instantiate(MyGirl.sceneMgr.yj.resources.img.gameObject, heroineScoreObj.transform);
				new_go_1.transform.localScale = Vector3.one;
				img = new_go_1.GetComponent<Image>();
				img.sprite = GetHeroineScoreSprite("bei");
				img.SetNativeSize();
				img.transform.localPosition = new Vector3(imgSizeW + img.rectTransform.rect.width / 2, 0, 0);
				imgSizeW += img.rectTransform.rect.width;
				imgSizeH += img.rectTransform.rect.width;
				heroineScoreImgList.Add(img);

				for (int i = 0; i < heroineScoreImgList.Count; ++i)
				{
					Vector3 v = heroineScoreImgList[i].transform.localPosition;
					v.x -= (imgSizeH / 2);
					heroineScoreImgList[i].transform.localPosition = v;
				}
			}

			// Clicks stay disabled until the card stages finish.
			isCanClick = false;
		}
	}

	/// <summary>
	/// The first sprite whose name matches is returned. When none matches it returns null, and that
	/// image's sprite is left empty.
	/// </summary>
	private Sprite GetHeroineScoreSprite(string _name)
	{
		if(heroineScoreSpriteList != null)
		{
			for(int i = 0; i < heroineScoreSpriteList.Count; ++i)
			{
				if(heroineScoreSpriteList[i].name == _name)
				{
					return heroineScoreSpriteList[i];
				}
			}
		}

		return null;
	}
}
