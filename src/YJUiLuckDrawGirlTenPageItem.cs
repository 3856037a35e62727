/*
 * Fills one slot of a ten-draw reward display from a RewardItem. SetData looks the item up in the
 * equip config, shows a character portrait, a quality frame and a piece badge when the item maps
 * to a character, then lets a piece or gold reward take over the slot with a generic icon and an
 * "x" amount. Clear hides every widget and zeroes the cached reward fields. Open and Close both go
 * through Clear, and Init simply closes the slot.
 */
using UnityEngine;
using UnityEngine.UI;
using static ConfigDefYJ;
using TalsaTo;

public class YJUiLuckDrawGirlTenPageItem : MonoBehaviour
{
    public RawImage icon;
	public Image frameImg;
    public Text nameText;
	public Image pieceIcon;
	public Text pieceText;
	public Image otherIcon;
	public Text otherText;

	/// <summary>
	/// Cached copy of the last RewardItem; SetData writes these fields and Clear resets them to 0.
	/// </summary>
	private int equipID;
	private int equipCount;
	private int pieceID;
	private int pieceCount;
	private int money;

	/// <summary>
	/// Non-zero only when the equip's type is 4 or 5, in which case the equip's typevalue is used
	/// as the character ID.
	/// </summary>
	private int girlID;

    public void Init()
    {
        Close();
    }

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        nameText.text = "";
        pieceText.text = "";
		otherText.text = "";
		otherText.gameObject.SetActive(false);
		otherIcon.gameObject.SetActive(false);
		frameImg.gameObject.SetActive(false);
		pieceIcon.gameObject.SetActive(false);
		pieceText.gameObject.SetActive(false);

		equipID = 0;
		equipCount = 0;
		pieceID = 0;
		pieceCount = 0;
		money = 0;

		girlID = 0;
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
	/// SetData does not clear first, so any widget that no branch below touches keeps what an
	/// earlier call set; Open or Clear resets the slot.
	/// </summary>
	public void SetData(RewardItem _data)
	{
		equipID = _data.itemid;
		equipCount = _data.itemcount;
		pieceID = _data.breakid;
		pieceCount = _data.breakcount;
		money = _data.gold;

		girlID = 0;

		YJEquip equip = MyGirl.configMgr.yj.GetEquip(equipID);
		if (equip != null)
		{
			// Types 4 and 5 both lead to a character portrait; any other type leaves girlID at 0,
			// so the icon is hidden further down.
			if (equip.type == 4 || equip.type == 5)
			{
				girlID = equip.typevalue;
			}

			// Only type 5 shows the piece badge, and its text is the raw item count, so itemcount
			// 30 shows "30" with no "x" prefix.
			if (equip.type == 5)
			{
				pieceIcon.gameObject.SetActive(true);

				pieceText.gameObject.SetActive(true);
				pieceText.text = equipCount.ToString();
			}
			else
			{
				pieceIcon.gameObject.SetActive(false);
				pieceText.gameObject.SetActive(false);
			}

			nameText.text = equip.name;
		}

		if (girlID != 0)
		{
			icon.gameObject.SetActive(true);

			YJCharacter girl = MyGirl.configMgr.yj.GetCharacter(girlID);
			if (girl != null)
			{
				icon.texture = MyGirl.resourcesMgr.load.GetIconResources(girl.icon);
				icon.SetNativeSize();

				// Quality 1 to 4 selects frame and piece sprites S, A, B and C in that order. Any
				// other quality hides the frame but leaves pieceIcon's sprite as it was.
				if (girl.quality == 1)
				{
					frameImg.gameObject.SetActive(true);
					frameImg.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.frameS;

					pieceIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconS;
				}
				else if (girl.quality == 2)
				{
					frameImg.gameObject.SetActive(true);
					frameImg.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.frameA;

					pieceIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconA;
				}
				else if (girl.quality == 3)
				{
					frameImg.gameObject.SetActive(true);
					frameImg.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.frameB;

					pieceIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconB;
				}
				else if (girl.quality == 4)
				{
					frameImg.gameObject.SetActive(true);
					frameImg.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.frameC;

					pieceIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconC;
				}
				else
				{
					frameImg.gameObject.SetActive(false);
				}
			}
		}
		else
		{
			icon.gameObject.SetActive(false);
		}

		// A piece reward takes priority over gold. With breakcount 5 and gold 200, the slot shows
		// "x5" with the piece sprite and the gold is not shown at all. The name is replaced by the
		// piece equip's name only when that lookup succeeds.
		if (pieceID != 0 && pieceCount > 0)
		{
			otherText.text = "x" + pieceCount.ToString();
			otherText.gameObject.SetActive(true);

			otherIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.pieceIconSprite;
			otherIcon.SetNativeSize();
			otherIcon.gameObject.SetActive(true);

			// The portrait and frame are hidden here, but unlike the gold branch, the type-5 piece
			// badge set above is left as it is.
			frameImg.gameObject.SetActive(false);
			icon.gameObject.SetActive(false);

			equip = MyGirl.configMgr.yj.GetEquip(pieceID);
			if (equip != null)
			{
				nameText.text = equip.name;
			}
		}
		else if (money > 0)
		{
			otherText.text = "x" + money.ToString();
			otherText.gameObject.SetActive(true);

			otherIcon.sprite = MyGirl.sceneMgr.yj.ui.luckDraw.moneyIconSprite;
			otherIcon.SetNativeSize();
			otherIcon.gameObject.SetActive(true);

			frameImg.gameObject.SetActive(false);
			icon.gameObject.SetActive(false);
			pieceIcon.gameObject.SetActive(false);
			pieceText.gameObject.SetActive(false);

			// The gold case uses the fixed label 金币 ("gold coins") rather than a config name.
			nameText.text = "金币";
		}
		else
		{
			// With neither a piece nor gold, only the "other" widgets are hidden, and the portrait
			// state from above stands.
			otherText.gameObject.SetActive(false);
			otherIcon.gameObject.SetActive(false);
		}
	}
}
