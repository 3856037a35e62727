/*
 * Gives MyGirl.stringCode its condition functions, which test the role copy. Init registers four
 * condition names and installs IfFunction as the condition handler. The handler finds a public
 * method of this class by name, splits the parameters on commas, calls the method and returns the
 * ifResult value the method left behind. HaveItem and HaveEvent test the equipment and event lists
 * of MyGirl.sceneMgr.ykq.data.roleCopy.
 */
using System;
using System.Collections.Generic;

public class YKQCodeIf {
    private bool ifResult;
    public void Init() {
        MyGirl.stringCode.function.Register("HaveItem");
        MyGirl.stringCode.function.Register("HaveSkill");
        MyGirl.stringCode.function.Register("HaveEvent");
        MyGirl.stringCode.function.Register("HaveDoneEvent");
        MyGirl.stringCode.function.ifFunction = new ZL_StringCodeFunction.IfFunction(IfFunction);
    }
    /// <summary>
    /// A key that matches no public method returns false and calls nothing. ifResult is reset
    /// first, so each answer comes only from the current call.
    /// </summary>
    private bool IfFunction(string _key, string _par) {
        Type      type   = GetType();
        System.Reflection.MethodInfo method = type.GetMethod(_key);
        if (method != null) {
            ifResult = false;
            List<string> parList = MyGirl.utilString.CutString(_par, ',');
            object[] parameters = new object[] { parList };
            method.Invoke(this, parameters);
            return ifResult;
        }
        return false;
    }
    /// <summary>
    /// Arguments are "ID,count". Any failure (null, too few values, bad number, no match) leaves
    /// ifResult false.
    /// </summary>
    public void HaveItem(List<string> _parList) {
        if (_parList != null && _parList.Count >= 2) {
            int ID;
            int count;
            if (Int32.TryParse(_parList[0], out ID) && Int32.TryParse(_parList[1], out count)) {
                int length = 0;
                length = MyGirl.sceneMgr.ykq.data.roleCopy.equipList.Count;
                for (int i = 0; i < length; i += 1) {
                    // True as soon as any entry with the ID holds at least count. Example: an
                    // entry with ID 101 and count 2 gives true for "101,2" and false for "101,3".
                    if (MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].ID == ID && MyGirl.sceneMgr.ykq.data.roleCopy.equipList[i].count >= count) {
                        ifResult = true;
                        return;
                    }
                }
            }
        }
        ifResult = false;
    }
    public void HaveSkill(List<string> _parList) {
        ifResult = false;
    }
    /// <summary>
    /// Arguments are "ID,skipID", in the same order AddEvent stores them. Both values must match
    /// the same event.
    /// </summary>
    public void HaveEvent(List<string> _parList) {
        if (_parList != null && _parList.Count >= 2) {
            int ID;
            int skipID;
            if (Int32.TryParse(_parList[0], out ID) && Int32.TryParse(_parList[1], out skipID)) {
                int length = MyGirl.sceneMgr.ykq.data.roleCopy.eventList.Count;
                for (int i = 0; i < length; i += 1) {
                    if (MyGirl.sceneMgr.ykq.data.roleCopy.eventList[i].skipID == skipID && MyGirl.sceneMgr.ykq.data.roleCopy.eventList[i].stroyID == ID) {
                        ifResult = true;
                        return;
                    }
                }
            }
        }
        ifResult = false;
    }
    public void HaveDoneEvent(List<string> _parList) {
        ifResult = false;
    }
}
