/*
 * Measures how a plot run changes the role's stats and shows each change as a tip. Copy pulls the
 * seven stats from the global role data into the public working fields, and StartPlot freezes
 * those values as the baseline in the private t_ fields. The working fields can then be changed
 * during the plot, and Settlement reports each working-minus-baseline difference. The calls need
 * to run in that order, and the role data itself is never written here.
 */
using UnityEngine;

//剧情副本数据
public class YJDataPlotCopy
{
    public int favor;
    public int heart;
    public int talent;
    public int health;
    public int gHeart;
    public int gHot;
    public int gCharm;

    /// <summary>
    /// StartPlot sets these baseline values; until then they stay 0 from Clear, so Settlement would
    /// report the whole working values as changes.
    /// </summary>
    private int t_favor;
    private int t_heart;
    private int t_talent;
    private int t_health;
    private int t_gHeart;
    private int t_gHot;
    private int t_gCharm;

    public void Init()
    {
        Clear();
    }

    public void Clear()
    {
        favor       = 0;
        heart       = 0;
        talent      = 0;
        health      = 0;
        gHeart      = 0;
        gHot        = 0;
        gCharm      = 0;

        t_favor     = 0;
        t_heart     = 0;
        t_talent    = 0;
        t_health    = 0;
        t_gHeart    = 0;
        t_gHot      = 0;
        t_gCharm    = 0;
    }

    //复制角色信息
    public void Copy()
    {
        favor  = MyGirl.sceneMgr.yj.data.role.favor;  
        heart  = MyGirl.sceneMgr.yj.data.role.heart;    
        talent = MyGirl.sceneMgr.yj.data.role.talent;   
        health = MyGirl.sceneMgr.yj.data.role.health ;   
        gHeart = MyGirl.sceneMgr.yj.data.role.gHeart;      
        gHot   = MyGirl.sceneMgr.yj.data.role.gHot;       
        gCharm = MyGirl.sceneMgr.yj.data.role.gCharm;    
    }

    //开始剧情
    public void StartPlot()
    {
        t_favor = favor;
        t_heart = heart;
        t_talent = talent;
        t_health = health;
        t_gHeart = gHeart;
        t_gHot = gHot;
        t_gCharm = gCharm;
    }


    //副本剧情结算
	public void Settlement()
    {
        // Only non-zero differences are reported, with their sign; for example, favor 13 against a
        // baseline of 10 adds a FAVOR change of 3, while an unchanged stat adds nothing. The
        // baselines are not reset, so a second call repeats the same changes.
        if (this.favor - t_favor != 0)
        {
            MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.FAVOR, favor - t_favor);
        }

        if (this.heart - t_heart != 0)
        {
            MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.HEART, heart - t_heart);
        }

        if (this.talent - t_talent != 0)
        {
            MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.TALENT, talent - t_talent);
        }

        if (this.health - t_health != 0)
        {
            MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.HEALTH, health - t_health);
        }

        if (this.gHeart - t_gHeart != 0)
        {
            MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.GHEART, gHeart - t_gHeart);
        }

        if (this.gHot - t_gHot != 0)
        {
            MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.GHOT, gHot - t_gHot);
        }

        if (this.gCharm - t_gCharm != 0)
        {
            MyGirl.sceneMgr.yj.ui.tip.roleInfoChangeTip.AddChange(YJDataRoleDef.RoleType.GCHARM, gCharm - t_gCharm);
        }
	}
}
