/*
 * Exposes nine role-copy values to MyGirl.stringCode as named variables. Init registers the names
 * and installs GetVariable and SetVariable as the read and write hooks. Each name maps to one
 * field of MyGirl.sceneMgr.ykq.data.roleCopy. The "my" names map to the my fields, while hot,
 * charm, theart and favor map to the girl fields.
 */
using UnityEngine;

public class YKQCodeVariable {
    public void Init() {
        MyGirl.stringCode.variable.Register("money");
        MyGirl.stringCode.variable.Register("heart");
        MyGirl.stringCode.variable.Register("health");
        MyGirl.stringCode.variable.Register("talent");
        MyGirl.stringCode.variable.Register("power");
        MyGirl.stringCode.variable.Register("hot");
        MyGirl.stringCode.variable.Register("charm");
        MyGirl.stringCode.variable.Register("theart");
        MyGirl.stringCode.variable.Register("favor");
        MyGirl.stringCode.variable.findVariable = new ZL_StringCodeVariable.FindVariable(GetVariable);
        MyGirl.stringCode.variable.setVariable = new ZL_StringCodeVariable.SetVariable(SetVariable);
    }
    /// <summary>
    /// Returns the mapped field as a float. Note that "heart" reads myHeart and "theart" reads
    /// girlHeart.
    /// </summary>
    private float GetVariable(string _key) {
        if (_key == "money") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.myMoney;
        } else if (_key == "heart") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.myHeart;
        } else if (_key == "health") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.myHealth;
        } else if (_key == "talent") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.myTalent;
        } else if (_key == "power") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.myPower;
        } else if (_key == "hot") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.girlHot;
        } else if (_key == "charm") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.girlCharm;
        } else if (_key == "theart") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.girlHeart;
        } else if (_key == "favor") {
            return MyGirl.sceneMgr.ykq.data.roleCopy.girlFavor;
        }
        // An unknown name reads as 0 instead of causing an error.
        return 0;
    }
    /// <summary>
    /// An unknown name is ignored and nothing is written.
    /// </summary>
    private void SetVariable(string _key, float _number) {
        // Values are rounded up before being stored: 2.1 becomes 3, and -2.5 becomes -2.
        int number = Mathf.CeilToInt(_number);
        if (_key == "money") {
            MyGirl.sceneMgr.ykq.data.roleCopy.myMoney = number;
            return;
        } else if (_key == "heart") {
            MyGirl.sceneMgr.ykq.data.roleCopy.myHeart = number;
            return;
        } else if (_key == "health") {
            MyGirl.sceneMgr.ykq.data.roleCopy.myHealth = number;
            return;
        } else if (_key == "talent") {
            MyGirl.sceneMgr.ykq.data.roleCopy.myTalent = number;
            return;
        } else if (_key == "power") {
            MyGirl.sceneMgr.ykq.data.roleCopy.myPower = number;
            return;
        } else if (_key == "hot") {
            MyGirl.sceneMgr.ykq.data.roleCopy.girlHot = number;
            return;
        } else if (_key == "charm") {
            MyGirl.sceneMgr.ykq.data.roleCopy.girlCharm = number;
            return;
        } else if (_key == "theart") {
            MyGirl.sceneMgr.ykq.data.roleCopy.girlHeart = number;
            return;
        } else if (_key == "favor") {
            MyGirl.sceneMgr.ykq.data.roleCopy.girlFavor = number;
            return;
        }
    }
}
