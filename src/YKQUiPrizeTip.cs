/*
 * Queues reward popups. Each reward call creates a hidden item under the root given to SetData and
 * appends it to the queue. Run shows and animates only the first item; once that item reports
 * done, Run destroys it, so popups play one after another. SetData must run first, because
 * CreateTip returns null when the root or prefab is missing.
 */
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;



public class YKQUiPrizeTip : MonoBehaviour {

	private List<YKQUiPrizeTipItem>		tipItemList									= new List<YKQUiPrizeTipItem>();



	/* Set */

	private Transform					root;

	/// <summary>
	/// Z passed to each item for placing its digit images.
	/// </summary>
	private float						tipZ;



	public void Init() {

	}

	

	public void Run( float _time) {

		if ( tipItemList != null && tipItemList.Count > 0) {

			tipItemList[0].gameObject.SetActive( true);

			tipItemList[0].Run( _time);



			if ( tipItemList[0].IsDel() == true) {

				// Destroy takes effect at the end of the frame, but removal from the list is
				// immediate, so the next popup shows on the next Run.
				Destroy( tipItemList[0].gameObject);

				tipItemList.RemoveAt( 0);

			}

		}

	}



	public void Clear() {

		for ( int i=0; i<tipItemList.Count; ++i) {

			DestroyImmediate( tipItemList[i].gameObject);

		}

		tipItemList.Clear();

	}



	public void SetData( Transform _root, float _tipZ = 0.0f) {

		root									= _root;

		tipZ									= _tipZ;

	}



	/// <summary>
	/// Maps the equipment's effect code to a stat popup showing value times count: effect 2 with
	/// value 5 and count 3 gives Health(15). An unknown ID, or a code without a branch such as 8 or
	/// 11, shows nothing.
	/// </summary>
	public void UseEquip( int _equipID, int _count) {

		ConfigDefYKQ.YKQEquip equipInfo			= MyGirl.configMgr.ykq.GetEquip( _equipID);

		if ( equipInfo != null) {

			if ( equipInfo.effect == 1) {

				Money( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 2) {

				Health( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 3) {

				Heart( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 4) {

				Talent( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 5) {

				GirlHeart( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 6) {

				Charm( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 7) {

				Favor( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 9) {

				Power( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 10) {

				Diamond( equipInfo.value * _count);

			}

			else if ( equipInfo.effect == 12) {

				Hot( equipInfo.value * _count);

			}

		}

	}



	public void Money( int _money) {

		CreateTip().Money( _money);

	}



	public void Diamond( int _diamond) {

		CreateTip().Diamond( _diamond);

	}



	public void Heart( int _heart) {

		CreateTip().Heart( _heart);

	}



	public void GirlHeart( int _heart) {

		CreateTip().GirlHeart( _heart);

	}



	public void Power( int _power) {

		CreateTip().Power( _power);

	}



	public void Health( int _health) {

		CreateTip().Health( _health);

	}



	public void Charm( int _charm) {

		CreateTip().Charm( _charm);

	}



	public void Favor( int _favor) {

		CreateTip().Favor( _favor);

	}



	public void Hot( int _hot) {

		CreateTip().Hot( _hot);

	}

	

	public void Talent( int _talent) {

		CreateTip().Talent( _talent);

	}



	public void Equip( int _ID, int _count) {

		CreateTip().Equip( _ID, _count);

	}



	/// <summary>
	/// Placed at zero under the root and kept inactive, so only the head of the queue is visible.
	/// </summary>
	private YKQUiPrizeTipItem CreateTip() {

		if ( root != null && MyGirl.sceneMgr.ykq.resources.prizeTipItem != null) {

			GameObject tipObj					= Instantiate( MyGirl.sceneMgr.ykq.resources.prizeTipItem, root);

			tipObj.transform.localScale			= Vector3.one;

			tipObj.transform.localPosition		= Vector3.zero;

			YKQUiPrizeTipItem item				= tipObj.GetComponent<YKQUiPrizeTipItem>();

			item.Init( tipZ);

			tipObj.SetActive( false);

			tipItemList.Add( item);



			return item;

		}

		return null;

	}

}
