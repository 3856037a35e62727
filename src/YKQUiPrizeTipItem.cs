/*
 * One reward popup: an icon, or an equipment item, followed by a signed number built from one
 * sprite per character. Each reward method adds to moveWidth while laying out the digits to the
 * right, then shifts the group left by half that width so it is centered. Run then moves it up
 * until DISTANCE above its start and flags it for deletion. Init must come first, and each item
 * takes one reward, since moveWidth and numberList add up.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections.Generic;



public class YKQUiPrizeTipItem : MonoBehaviour {

	public Image							img;

	public YKQUiEquipItem					equipItem;



	/// <summary>
	/// Gap between the icon and the first digit; it is also counted in moveWidth.
	/// </summary>
	private const float						START_OFFSET						= 10f;



	private const float						DISTANCE							= 100f;

	/// <summary>
	/// Units per Run call, so the rise depends on frame rate.
	/// </summary>
	private const float						SPEED								= 3f;



	private float							targetY;



	private bool							isDel;



	private float							tipZ;



	private float							moveWidth;

	private List<Image>						numberList							= new List<Image>();



	public void Init( float _tipZ) {

		equipItem.Init();

		equipItem.gameObject.SetActive( false);

		isDel										= false;

		moveWidth									= 0;

		tipZ										= _tipZ;

		// YKQUiPrizeTip sets position zero before Init, which gives a target y of 100.
		targetY										= transform.localPosition.y + DISTANCE;

	}



	public void Run( float _time) {

		// The last step can overshoot: 33 steps reach 99, the 34th reaches 102, and the next call
		// sets isDel.
		if ( transform.localPosition.y < targetY) {

			Vector3 pos								= transform.localPosition;

			pos.y									+= SPEED;

			transform.localPosition					= pos;

		}

		else {

			isDel									= true;

		}

	}



	public bool IsDel() {

		return isDel;

	}



	public void Money( int _money) {

		InitImg( "金币", _money);

	}



	public void Diamond( int _diamond) {

		InitImg( "水晶", _diamond);

	}



	public void Heart( int _heart) {

		InitImg( "心情男", _heart);

	}



	public void GirlHeart( int _heart) {

		InitImg( "心情女", _heart);

	}



	public void Power( int _power) {

		InitImg( "体力", _power);

	}



	public void Health( int _health) {

		InitImg( "精力", _health);

	}



	public void Charm( int _charm) {

		InitImg( "魅力", _charm);

	}



	public void Favor( int _favor) {

		InitImg( "好感度", _favor);

	}



	public void Hot( int _hot) {

		InitImg( "活力", _hot);

	}



	public void Talent( int _talent) {

		InitImg( "修养", _talent);

	}



	public void Equip( int _ID, int _count) {

		// MoveX does not move equipItem, so Equip centers it here by half of moveWidth.
		img.gameObject.SetActive( false);

		equipItem.gameObject.SetActive( true);

		YKQDataEquipItem data						= new YKQDataEquipItem();

		data.count									= _count;

		data.ID										= _ID;

		equipItem.SetData( data);

		moveWidth									+= equipItem.GetWidth() + START_OFFSET;

		float startX								= equipItem.transform.localPosition.x + START_OFFSET + equipItem.GetWidth() / 2;

		CheckNumber( _count, startX, START_OFFSET);



		equipItem.transform.localPosition			= new Vector3( equipItem.transform.localPosition.x - moveWidth / 2, equipItem.transform.localPosition.y, equipItem.transform.localPosition.z);

		MoveX();

	}



	/// <summary>
	/// SetNativeSize makes the icon's width come from its sprite, and that width feeds moveWidth.
	/// </summary>
	private void InitImg( string _imgName, int _number) {

		img.sprite									= MyGirl.sceneMgr.ykq.resources.GetEventDescIconSprite( _imgName);

		img.SetNativeSize();

		moveWidth									+= img.rectTransform.rect.width + START_OFFSET;

		float startX								= img.transform.localPosition.x + START_OFFSET + img.rectTransform.rect.width / 2;

		CheckNumber( _number, startX, START_OFFSET);



		MoveX();

	}



	/// <summary>
	/// Zero shows no digits. A positive number gets "+", and a negative one keeps its "-". With
	/// +25, widths of 20 and a startX of 60, the characters center at 70, 90 and 110.
	/// </summary>
	private void CheckNumber( int _number, float _startX, float _startOffset) {

		if ( _number != 0 && MyGirl.sceneMgr.ykq.resources.imgObj != null) {

			string str									= "";

			if ( _number > 0) {

				str										= "+";

			}

			str											+= _number.ToString();

			for ( int i=0; i<str.Length; ++i) {

				GameObject numberObj					= Instantiate( MyGirl.sceneMgr.ykq.resources.imgObj, transform);

				numberObj.transform.localScale			= Vector3.one;

				Image numberImg							= numberObj.GetComponent<Image>();

				numberImg.sprite						= MyGirl.sceneMgr.ykq.resources.GetPrizeNumberSprite( str.Substring( i, 1));

				numberImg.SetNativeSize();

				numberList.Add( numberImg);



				moveWidth								+= numberImg.rectTransform.rect.width;



				float numberX							= _startX + numberImg.rectTransform.rect.width / 2;

				numberObj.transform.localPosition		= new Vector3( numberX, 0, tipZ);



				_startX									+= numberImg.rectTransform.rect.width;

			}

		}

	}



	/// <summary>
	/// An icon 80 wide plus three digits 20 wide gives 80 + 10 + 60 = 150, so everything moves left
	/// by 75.
	/// </summary>
	private void MoveX() {

		float startX								= moveWidth / 2;

		img.transform.localPosition					= new Vector3( img.transform.localPosition.x - startX, img.transform.localPosition.y, img.transform.localPosition.z);



		for ( int i=0; i<numberList.Count; ++i) {

			numberList[i].transform.localPosition	= new Vector3( numberList[i].transform.localPosition.x - startX, numberList[i].transform.localPosition.y, numberList[i].transform.localPosition.z);

		}

	}

}
