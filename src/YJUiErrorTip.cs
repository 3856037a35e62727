/*
 * Turns negative result codes from server actions into failure messages and shows them through the
 * shared tip panel. Each failure method starts with a prefix for its action, then appends a text
 * for each code it knows or the raw number for any other code. It also picks how the tip opens:
 * Open1 for a plain message, the OpenShop variants for currency or stamina shortages, and the
 * OpenStroyLine variants for story requirements. The lifecycle methods hold no state and do
 * nothing beyond calling Clear.
 */
using UnityEngine;

/// <summary>
///  错误提示
/// </summary>
public class YJUiErrorTip : MonoBehaviour
{
	//=============================================================
	//=============================================================
	//==========================================================================
	//=============================================================
	public void Init ()
	{
		// Init, Run, Clear, UpdateUi and Close match the other panels' interface but have no state
		// to manage.
		this.Clear ();
	}
	//==========================================================
	public void Run (float _time)
	{
		
	}
	//==========================================================
	public void Clear ()
	{
	}
	//============================================================= 
	public void UpdateUi ()
	{

	}
	//==========================================================
	public void Close ()
	{
		this.Clear ();
	}
	//===================================================
	public void EquipUseFail (int _result)
	{
		// No codes are mapped; every code shows as prefix plus number. Example: -4 gives
		// 道具使用失败：-4.
		string tip = "道具使用失败：" + _result.ToString ();
		MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
	}
	//===================================================
	public void ShopBuyFail (int _result)
	{
		string tip = "购买失败：";
		// Codes -3 and -6 both report a diamond shortage and open the diamond-shop tip, and -7
		// opens the gold-shop tip. Unlisted codes such as -4 or -5 show their number.
		if (_result == -1) {
			tip += "道具不存在";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "id不对";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -3) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else if (_result == -6) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else if (_result == -7) {
			tip += "金币不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopMoney (tip, true, true);
		} else if (_result == -8) {
			tip += "超过购买次数";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void StartStroyFail (int _result)
	{
		string tip = "事件进行失败：";
		// Only -2, -3 and -5 are mapped.
		if (_result == -2) {
			tip += "事件已进行";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -3) {
			// For -3 the message and jump depend on the current story mode: one mode points to
			// chapters, the other to daily tasks. If neither mode check is true, no tip opens at
			// all.
			if (MyGirl.dataMgr.stroy.IsYJ()) {
				tip += "星数不足，快去收集噢！";
				MyGirl.sceneMgr.yj.ui.tip.OpenStroyLineToChapter (tip, true, true);
			} else if (MyGirl.dataMgr.stroy.IsYKQ()) {
				tip += "属性不足，快去日常收集噢！";
				MyGirl.sceneMgr.yj.ui.tip.OpenStroyLineToDaily (tip, true, true);
			}
		} else if (_result == -5) {
			tip += "事件不存在";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void ChapterFinishFail (int _result)
	{
		string tip = "关卡进行失败：";
		// Codes -1 to -4 show plain messages.
		if (_result == -1) {
			tip += "关卡id为0";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "出战人物不存在";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -3) {
			tip += "关卡不存在";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -4) {
			tip += "关卡数据异常";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -5) {
			// Only the stamina shortage opens the item-shop tip; every other code uses Open1.
			tip += "体力不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopEquip (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void CompanyWardrobeBuyFail (int _result)
	{
		string tip = "衣橱解锁失败：";
		// -3 opens the diamond-shop tip and -5 the gold-shop tip. -6 is unlisted and shows its
		// number.
		if (_result == -1) {
			tip += "id不对";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "不存在";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -3) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else if (_result == -4) {
			tip += "道具不足";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -5) {
			tip += "金币不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopMoney (tip, true, true);
		} else if (_result == -7) {
			tip += "价格错误";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void CharacterLevelUpFail (int _result)
	{
		string tip = "升级失败：";
		// -2 is the only code here that opens a shop tip, the gold one.
		if (_result == -1) {
			tip += "经验不足";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "金币不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopMoney (tip, true, true);
		} else if (_result == -3) {
			tip += "无效人物";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -4) {
			tip += "已满级";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void LuckDrawFail (int _result)
	{
		string tip = "抽奖失败：";
		// -2 opens the diamond-shop tip; other codes show plain messages.
		if (_result == -1) {
			tip += "id不正确";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void GalleryHYUnlockFail (int _result)
	{
		string tip = "回忆解锁失败：";
		// Only -1, diamond shortage, is mapped; it opens the diamond-shop tip.
		if (_result == -1) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void GalleryBuyMomeryFail (int _result)
	{
		string tip = "解锁失败：";
		// -3 and -6 share the diamond message and shop tip, and -8 opens the gold-shop tip. -4
		// reports missing items with a plain tip.
		if (_result == -1) {
			tip += "不能同时购买两种";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "不存在videoid";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -3) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else if (_result == -4) {
			tip += "道具不足";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -5) {
			tip += "不能购买";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -6) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else if (_result == -7) {
			tip += "价格设置出错";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -8) {
			tip += "金币不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopMoney (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void RenameFail (int _result)
	{
		string tip = "修改昵称失败：";
		// Every rename code, mapped or not, uses the plain Open1 tip.
		if (_result == -1) {
			tip += "空的昵称";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "昵称有违禁字";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -3) {
			tip += "长度超限";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -4) {
			tip += "沒有改名卡";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -5) {
			tip += "昵称重复";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void RankFavorFail (int _result)
	{
		string tip = "点赞失败：";
		// Only -1 is mapped.
		if (_result == -1) {
			tip += "点赞次数不夠";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void InvitationFail (int _result)
	{
		string tip = "邀请失败：";
		// -1 and -2 produce the same message. -3 opens the diamond-shop tip.
		if (_result == -1) {
			tip += "选择时长错误";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "选择时长错误";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -3) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else if (_result == -4) {
			tip += "line不能為空";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -5) {
			tip += "沒有选择衣服";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void InvitationUnlockChotherFail (int _result)
	{
		string tip = "解锁衣服失败：";
		// -2 opens the diamond-shop tip.
		if (_result == -1) {
			tip += "ID错误";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "钻石不足";
			MyGirl.sceneMgr.yj.ui.tip.OpenShopDiamond (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void InvitationLabelFail (int _result)
	{
		string tip = "添加标签失败：";
		// The -1 message is a hint about how to earn votes rather than an error text.
		if (_result == -1) {
			tip += "与本期主咖连线可获得投票次数噢";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "ID错误";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void MoonCardGetEquipFail (int _result)
	{
		string tip = "领取奖励失败：";
		// Both mapped codes use the plain tip.
		if (_result == -1) {
			tip += "已领取";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "月卡已过期或未购买";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void StartDailyFail (int _result)
	{
		string tip = "进行日常失败：";
		// A stamina shortage here uses the plain tip, unlike the stamina case in
		// ChapterFinishFail, which opens the item-shop tip.
		if (_result == -1) {
			tip += "沒有此类型日常";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "体力不夠";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
	//===================================================
	public void EndDailyFail (int _result)
	{
		string tip = "结束日常失败：";
		// Only -1 and -2 are mapped; others show their number.
		if (_result == -1) {
			tip += "类型不匹配";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else if (_result == -2) {
			tip += "时间不滿足";
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		} else {
			tip += _result.ToString ();
			MyGirl.sceneMgr.yj.ui.tip.Open1 (tip, true, true);
		}
	}
}
