/*
 * Gives MyGirl.stringCode its action functions, which change the role copy. Init registers six
 * action names and installs ExpressionFunction as the expression handler. When the handler is
 * called, it finds a public method of this class by name, splits the parameter string on commas
 * and calls the method with that list. The actions change the equipment, event and video lists of
 * MyGirl.sceneMgr.ykq.data.roleCopy. None of them sets expressionResult, so the handler returns 0
 * for each of them.
 */
using System;
using System.Collections.Generic;

public class YKQCodeExpression {
    private float expressionResult;
    public void Init() {
        MyGirl.stringCode.function.Register("AddRes");
        MyGirl.stringCode.function.Register("AddItem");
        MyGirl.stringCode.function.Register("AddSkill");
        MyGirl.stringCode.function.Register("AddEvent");
        MyGirl.stringCode.function.Register("AddDoneEvent");
        MyGirl.stringCode.function.Register("UseItem");
        MyGirl.stringCode.function.expressionFunction = new ZL_StringCodeFunction.ExpressionFunction(ExpressionFunction);
    }
    /// <summary>
    /// The key must match a public method name exactly. A key that matches nothing returns 0 and
    /// calls nothing.
    /// </summary>
    private float ExpressionFunction(string _key, string _par) {
        Type      type   = GetType();
        System.Reflection.MethodInfo method = type.GetMethod(_key);
        if (method != null) {
            // Reset before every call, so a value from an earlier call cannot leak into this
            // result.
            expressionResult = 0;
            List<string> parList = MyGirl.utilString.CutString(_par, ',');
            // Each action takes its whole argument list as a single List<string> parameter.
            object[] parameters = new object[] { parList };
            method.Invoke(this, parameters);
            return expressionResult;
        }
        return 0;
    }
    public void UseItem(List<string> _parList) {
        // Arguments are "ID,count". Input that is too short or does not parse is ignored without
        // any change.
        if (_parList != null && _parList.Count >= 2) {
            int ID;
            int count;
            if (Int32.TryParse(_parList[0], out ID) && Int32.TryParse(_parList[1], out count)) {
                int length = 0;
                length = MyGirl.sceneMgr.ykq.data.roleCopy.equipList.Count;
                for (int i = 0; i < length; i += 1) {
                    if (ID == MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].ID) {
                        MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count -= count;
                        // The count is floored at 0 and the entry stays in the list. Example: an
                        // entry with 3, used with count 5, ends at 0. An ID that matches no entry
                        // changes nothing.
                        if (MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count < 0) {
                            MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count = 0;
                        }
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Arguments are "ID,count". Adds to the first entry with that ID. When no entry matches,
    /// a new entry is appended with its type read from the equip config.
    /// </summary>
    public void AddItem(List<string> _parList) {
        if (_parList != null && _parList.Count >= 2) {
            int ID;
            int count;
            if (Int32.TryParse(_parList[0], out ID) && Int32.TryParse(_parList[1], out count)) {
                int length = 0;
                length = MyGirl.sceneMgr.ykq.data.roleCopy.equipList.Count;
                // The loop runs one step past the end on purpose; that last step (i == length) is
                // reached only when no entry matched and broke out early, and it performs the
                // append.
                for (int i = 0; i <= length; i += 1) {
                    if (i < length && ID == MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].ID) {
                        MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count += count;
                        break;
                    } else if (i == length) {
                        ConfigDefYKQ.YKQEquip equip = MyGirl.configMgr.ykq.GetEquip(ID);
                        YKQDataEquipItem item = new YKQDataEquipItem();
                        item.ID = ID;
                        item.count = count;
                        item.type = equip.type;
                        MyGirl.sceneMgr.ykq.data.roleCopy.equipList.Add(item);
                    }
                }
            }
        }
    }
    public void AddSkill(List<string> _parList) {
        if (_parList != null && _parList.Count >= 1) {
            int ID;
            if (Int32.TryParse(_parList[0], out ID)) {
                
            }
        }
    }
    public void AddEvent(List<string> _parList) {
        // Arguments are "ID,skipID". A new event is appended on every call, even if the same pair
        // is already in the list.
        if (_parList != null && _parList.Count >= 2) {
            int ID;
            int skipID;
            if (Int32.TryParse(_parList[0], out ID) && Int32.TryParse(_parList[1], out skipID)) {
                YKQDataRoleEvent item = new YKQDataRoleEvent();
                item.stroyID = ID;
                item.skipID = skipID;
                MyGirl.sceneMgr.ykq.data.roleCopy.eventList.Add(item);
            }
        }
    }
    public void AddDoneEvent(List<string> _parList) {
        if (_parList != null && _parList.Count >= 2) {
            int ID;
            if (Int32.TryParse(_parList[0], out ID)) {
            }
        }
    }
    public void AddRes(List<string> _parList) {
        if (_parList != null && _parList.Count >= 1) {
            int ID;
            if (Int32.TryParse(_parList[0], out ID)) {
                // The ID is appended without checking for duplicates.
                MyGirl.sceneMgr.ykq.data.roleCopy.videoList.Add(ID);
            }
        }
    }
}
