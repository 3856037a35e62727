/*
 * Threshold marker on the result bar. Init and Close hide it with empty text, SetData writes the
 * score, and the caller positions it and shows it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 领导力结算动画箭头
/// </summary>
public class YJUiChapterAnimationArrow : MonoBehaviour
{
	public Text scoreText;

	public void Init()
	{
		Close();
	}

	public void Clear()
	{
		scoreText.text = "";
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

	public void SetData(int _score)
	{
		scoreText.text = _score.ToString();
	}
}
