/*
 * Holds one pending channel-1 purchase between SDKMgr's Charge and ConfirmChargeMode.
 */
using UnityEngine;

  /// <summary>
  /// 自主渠道信息
  /// </summary>
  public class SelfShopInfo
  {
    public int buyID;
    public string payID;
    public int price;
    public string equipName;
    public string mode;
  }
