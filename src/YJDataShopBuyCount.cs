/*
 * Pairs an item ID with a purchase count for count lookups.
 */
using UnityEngine;

//购买数量
public class YJDataShopBuyCount
{
    public int ID;                      //物品ID                   
    public int count;                   //购买数量
}
