/*
 * One ranking row: position, character, total and own points, and the top player's name and
 * points.
 */
using UnityEngine;

//排行
public class YJDataRankItem
{
    public int      rank           ;
    public int      characterID    ;
    public int      totalPoint     ;
    public int      myPoint        ;
    public int      topPoint       ;
    public string   topName        ;
}
