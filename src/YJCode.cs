/*
 * Connects the string-code interpreter to game data. Init creates three helpers, and each one
 * writes its delegate into MyGirl.stringCode, so that object must exist first and a later Init
 * replaces these delegates. The expression and if helpers resolve a script key to a public method
 * on themselves by reflection. They reset a result field, call the method with the comma-split
 * parameters and return that field. The variable helper registers seven names and reads or writes
 * the matching fields of the open yj scene's plotCopy.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;

/// 
/// YJ电码
/// 

public class YJCode
{
    // 表达式

    public YJCodeExpression expression;

    // 函数

    public YJCodeIf ifFun;

    // 变量

    public YJCodeVariable variable;

    // 初始化

    public void Init()
    {
        // 表达式

        expression = new YJCodeExpression();
        expression.Init();

        // 函数

        ifFun = new YJCodeIf();
        ifFun.Init();

        // 变量

        variable = new YJCodeVariable();
        variable.Init();
    }
}


/// 
/// YJCode表达式
/// 
public class YJCodeExpression
{
    // 表达式结果
    private float expressionResult;

    // 初始化

    public void Init()
    {

        // 注册表达式方法
        MyGirl.stringCode.function.expressionFunction = ExpressionFunction;
    }

    /// 表达式方法
    private float ExpressionFunction(string _key , string _par )
    {
        // GetMethod with just a name looks only at public methods. A key with no match skips the
        // call and returns 0.
        MethodInfo mi = this.GetType().GetMethod(_key);
        if (mi != null)
        {            
            // 重置 表达式结果
            expressionResult = 0;

            // 分割 符合 ","       
            List<string> strs = MyGirl.utilString.CutString(_par, ',');
            // The whole list is passed as one argument, so a target method must take a single
            // List<string> parameter.
            object[] args = { strs };
            mi.Invoke(this, args);

            // The value is whatever the invoked method left in expressionResult, which is 0 if the
            // method did not set it.
            return expressionResult;
        }
        return 0;
    }
    
}

/// <summary>
/// YJCodeIf
/// </summary>
public class YJCodeIf
{ 
    // IF结果
    private bool ifResult;

    // 初始化
    public void Init()
    {
        // 注册IF方法
        MyGirl.stringCode.function.ifFunction = IfFunction;
    }

    /// IF方法
    private bool IfFunction(string _key , string _par)
    {

        // The lookup and call work as in ExpressionFunction, but the result is a bool that falls
        // back to false.
        MethodInfo mi = this.GetType().GetMethod(_key);
        if (mi != null)
        {            
            // 重置 IF结果
            ifResult = false;

            // 分割 符合 ","       
            List<string> strs = MyGirl.utilString.CutString(_par, ',');
            object[] args = { strs };
            mi.Invoke(this, args);

            // The result stays false unless the invoked method sets ifResult to true.
            return ifResult;
        }
        return false;
    }

  
}

/// <summary>
/// YJCode变量
/// </summary>
public class YJCodeVariable {

    // 初始化
    public void Init()
    {
        // These names must match the strings checked in GetVariable and SetVariable exactly,
        // including case.
        MyGirl.stringCode.variable.Register("favor");//亲和
        MyGirl.stringCode.variable.Register("heart"); //绊
        MyGirl.stringCode.variable.Register("talent"); //才
        MyGirl.stringCode.variable.Register("health"); //健
        MyGirl.stringCode.variable.Register("gHeart"); //智
        MyGirl.stringCode.variable.Register("gHot"); //热
        MyGirl.stringCode.variable.Register("gCharm"); //魅
        MyGirl.stringCode.variable.findVariable = GetVariable;
        MyGirl.stringCode.variable.setVariable = SetVariable;
    }

    /// <summary>
    /// This reads through MyGirl.sceneMgr.yj, which CloseScene nulls, so it only works while the
    /// stroy scene is open.
    /// </summary>
    private float GetVariable(string _key)
    {
        if (_key == "favor")
        {
            return MyGirl.sceneMgr.yj.data.plotCopy.favor;
        }
        if (_key == "heart")
        {
            return MyGirl.sceneMgr.yj.data.plotCopy.heart;
        }
        if (_key == "talent")
        {
            return MyGirl.sceneMgr.yj.data.plotCopy.talent;
        }
        if (_key == "health")
        {
            return MyGirl.sceneMgr.yj.data.plotCopy.health;
        }
        if (_key == "gHeart")
        {
            return MyGirl.sceneMgr.yj.data.plotCopy.gHeart;
        }
        if (_key == "gHot")
        {
            return MyGirl.sceneMgr.yj.data.plotCopy.gHot;
        }
        if (_key == "gCharm")
        {
            return MyGirl.sceneMgr.yj.data.plotCopy.gCharm;
        }
        // An unregistered key reads as 0 rather than failing.
        return 0;
}

    private void SetVariable(string _key, float _number)
    {
        // Rounding is upward: 2.1 becomes 3 and -2.5 becomes -2. Keys not listed below are
        // ignored.
        int number = Mathf.CeilToInt(_number);
        if (_key == "favor")
        {
             MyGirl.sceneMgr.yj.data.plotCopy.favor = number;
        }
        if (_key == "heart")
        {
            MyGirl.sceneMgr.yj.data.plotCopy.heart = number;
        }
        if (_key == "talent")
        {
            MyGirl.sceneMgr.yj.data.plotCopy.talent = number;
        }
        if (_key == "health")
        {
            MyGirl.sceneMgr.yj.data.plotCopy.health = number;
        }
        if (_key == "gHeart")
        {
            MyGirl.sceneMgr.yj.data.plotCopy.gHeart = number;
        }
        if (_key == "gHot")
        {
            MyGirl.sceneMgr.yj.data.plotCopy.gHot = number;
        }
        if (_key == "gCharm")
        {
            MyGirl.sceneMgr.yj.data.plotCopy.gCharm = number;
        }
    }


}
