/*
 * Turns login-protocol server replies into queued entries and later passes them on to the command
 * manager. Each handler override wraps its message as [1, method name, message] through
 * MethodViewResponse. CheckParamQueue drains the shared synchronized queue by handing each entry
 * to MyGirl.commandMgr.Analytical. Init must run first, because every other member uses
 * _paramQueue.
 */
using System.Collections;
using LoginProtocolClient;
using UnityEngine;

public class NetCallbackLogin : MessageHandler
{
  /// <summary>
  /// Holds ArrayList entries laid out as command id, method name, then payload; stays null until
  /// Init runs.
  /// </summary>
  public Queue _paramQueue;

  public void Init()
  {
    _paramQueue = Queue.Synchronized(new Queue());
  }

  public void Clear()
  {
    _paramQueue.Clear();
  }

  public void CheckParamQueue()
  {
    lock (_paramQueue)
    {
      if (_paramQueue.Count > 0)
      {
        // Iterates a snapshot and dequeues once per snapshot entry, so entries added after ToArray
        // wait for a later call.
        foreach (object obj in _paramQueue.ToArray())
        {
          // Copies the entry so the RemoveAt calls below leave the queued list untouched.
          ArrayList arrayList = new ArrayList((ArrayList)obj);
          if (arrayList[0] != null)
          {
            int _cmd = (int)arrayList[0];
            arrayList.RemoveAt(0);
            string _method = (string)arrayList[0];
            arrayList.RemoveAt(0);
            // For [1, "RtLogin", msg] this gives cmd 1, method "RtLogin" and params {msg}; params
            // is null only when nothing follows the name.
            object[] _param = arrayList.Count > 0 ? arrayList.ToArray() : null;
            if (MyGirl.commandMgr != null)
              MyGirl.commandMgr.Analytical(_cmd, _method, _param);
          }
          // Runs even when the first slot is null or the command manager is missing, so such
          // entries are dropped, not retried.
          _paramQueue.Dequeue();
        }
      }
    }
  }

  private void MethodViewResponse(int _cmd, string _subCmd, ArrayList list)
  {
    // Inserting at 0 and then at 1 puts the id before the name, ahead of the payload already in
    // the list.
    list.Insert(0, _cmd);
    list.Insert(1, _subCmd);
    _paramQueue.Enqueue(list);
  }

  public override void onSC_SESSION_OPEN(object session, SC_SESSION_OPEN message)
  {
    int cmd = 1;
    string _subCmd = "RtSessionOpen";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_Login(object session, SC_Login message)
  {
    int cmd = 1;
    string _subCmd = "RtLogin";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_QuickLogin(object session, SC_QuickLogin message)
  {
    int cmd = 1;
    string _subCmd = "RtQuickLogin";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_SDKLogin(object session, SC_SDKLogin message)
  {
    int cmd = 1;
    string _subCmd = "RtSDKLogin";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_MobilePhoneLogin(object session, SC_MobilePhoneLogin message)
  {
    int cmd = 1;
    string _subCmd = "RtPhoneLogin";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_SelectGame(object session, SC_SelectGame message)
  {
    int cmd = 1;
    string _subCmd = "RtSelectStroy";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_BillBoard(object session, SC_BillBoard message)
  {
    int cmd = 1;
    string _subCmd = "RtBillBoard";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  /// <summary>
  /// Empty overrides drop their message and queue nothing.
  /// </summary>
  public override void onSC_CheckProtocol(object session, SC_CheckProtocol message)
  {
  }

  public override void onSC_NOTIFY(object session, SC_NOTIFY message)
  {
  }

  public override void onSC_Register(object session, SC_Register message)
  {
    int cmd = 1;
    string _subCmd = "RtReg";
    ArrayList list = new ArrayList();
    list.Add(message);
    MethodViewResponse(cmd, _subCmd, list);
  }

  public override void onSC_SESSION_CLOSE(object session, SC_SESSION_CLOSE message)
  {
    // A session close is only logged here and never reaches the command manager.
    Debug.Log("onSC_SESSION_CLOSE");
  }

  public override void onSessionHB(object session, SESSION_HB message)
  {
  }
}
