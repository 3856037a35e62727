/*
 * Sends the login-server requests and handles their replies. Each request method fills a
 * LoginProtocolClient message and passes it to SendCmd. Each Rt method, reached by name through
 * Analytical, stores reply data in MyGirl.dataMgr and notifies the login or loading scene when
 * that scene exists. Failed login and register replies are split by code: codes above -20 show an
 * error tip directly. Lower codes are kept in login_err_no and a billboard request is sent, so
 * RtBillBoard can pick the announcement whose type equals that code.
 */
using UnityEngine;

public class CommandLogin : CommandBase {
    public override void Init()
    { }

    // 开启session
    public void SessionOpen()
    {
        LoginProtocolClient.CS_SESSION_OPEN temp = new LoginProtocolClient.CS_SESSION_OPEN();
        // This package name is the one RtBillBoard later compares with the third field of a -23
        // announcement.
        temp.packagename = MyGirl.dataMgr.login.GetPackageName();
        SendCmd(temp);
    }
    public void RtSessionOpen(LoginProtocolClient.SC_SESSION_OPEN _buff)
    {
        // A null or empty session id counts as failure: the stored id is cleared and the login
        // scene is left alone, so no video or session step starts.
        if (!string.IsNullOrEmpty(_buff.sessionId))
        {
            MyGirl.dataMgr.login.SaveLoginSessionID(_buff.sessionId);
            MyGirl.dataMgr.loading.SaveIsCloseLoadingBar(_buff.loadingclose);

            // The reply can arrive when the login scene is not loaded; the data above is still
            // saved and only the UI calls are skipped.
            if (MyGirl.sceneMgr.login != null)
            {
                MyGirl.sceneMgr.login.ui.PlayVideoBG();
                MyGirl.sceneMgr.login.SessionOpen();
            }
        }
        else
        {
            MyGirl.dataMgr.login.SaveLoginSessionID("");
        }
    }

    // 登录游戏
    public void Login(string _package, string _userName, string _password, long _version, string _deviceID)
    {
        LoginProtocolClient.CS_Login temp = new LoginProtocolClient.CS_Login();
        temp.packagename = _package;
        temp.password = _password;
        temp.username = _userName;
        // Plain login sends the device id as useInfoId, whereas QuickLogin and SDKLogin put an
        // account id there and the device id in deviceId.
        temp.useInfoId = _deviceID;
        temp.version = _version;
        SendCmd(temp);
    }
    public void RtLogin(LoginProtocolClient.SC_Login _buff)
    {
        // Result 0 is success. A failure is handled only when the login scene exists, otherwise it
        // is just logged and the wait mask stays. For example, -1 or -10 is above -20 and shows a
        // tip, while -23 is stored and triggers GetBillBoard.
        if (_buff.result == 0)
        {
            MyGirl.dataMgr.gameList.SaveGameInfoList(_buff.gamelist);
            if (MyGirl.sceneMgr.login != null)
                MyGirl.sceneMgr.login.LoginComplete();
        }
        else
        {
            if (MyGirl.sceneMgr.login != null)
            {
                //  -1   用户不存在
                // -10  设备和用户不匹配
                if (_buff.result > -20)
                {
                    // The wait mask is cleared only on this direct-error path; the billboard path
                    // does not clear it here.
                    MyGirl.sceneMgr.waitMask.Clear();
                    MyGirl.sceneMgr.login.ui.errorTip.LoginFail(_buff.result);
                }
                else
                {
                    // Stored before the request goes out, because RtBillBoard reads this field to
                    // choose the matching announcement.
                    login_err_no = _buff.result;
                    GetBillBoard();
                }
            }
            Debug.Log("SC_Login : " + _buff.result);
        }
    }

    /// <summary>
    /// Shared by every failed login and register reply and read by RtBillBoard; it starts at 0, is
    /// never reset here, and after any failure holds the last code at or below -20.
    /// </summary>
    private int login_err_no = 0;

    public void QuickLogin(string _package, long _version, string _deviceID, int _channel, string _quickAccount)
    {
        LoginProtocolClient.CS_QuickLogin temp = new LoginProtocolClient.CS_QuickLogin();
        temp.packagename = _package;
        // Quick login identifies the player by the quick account and sends the channel as role.
        temp.useInfoId = _quickAccount;
        temp.version = _version;
        temp.deviceId = _deviceID;
        temp.role = _channel;
        SendCmd(temp);
    }

    public void RtQuickLogin(LoginProtocolClient.SC_QuickLogin _buff)
    {
        if (_buff.result == 0)//登陆成功
        {
            MyGirl.dataMgr.gameList.SaveGameInfoList(_buff.gamelist);
            if (MyGirl.sceneMgr.login != null)
                MyGirl.sceneMgr.login.LoginComplete();
        }
        else
        {
            if (MyGirl.sceneMgr.login != null)
            {
                //  -1   用户不存在
                // -10  设备和用户不匹配
                if (_buff.result > -20)
                {
                    MyGirl.sceneMgr.waitMask.Clear();
                    MyGirl.sceneMgr.login.ui.errorTip.LoginFail(_buff.result);
                }
                else
                {
                    login_err_no = _buff.result;
                    GetBillBoard();
                }
            }
            Debug.Log("SC_QuickLogin : " + _buff.result);
        }
    }

    public void SDKLogin(string _package, long _version, string _deviceID, int _channel, string _sdkUnionid ,string _token = "")
    {
        LoginProtocolClient.CS_SDKLogin temp = new LoginProtocolClient.CS_SDKLogin();
        temp.packagename = _package;
        temp.useInfoId = _sdkUnionid;
        temp.version = _version;
        temp.deviceId = _deviceID;
        temp.role = _channel;
        temp.token = _token;
        SendCmd(temp);
    }

    public void RtSDKLogin(LoginProtocolClient.SC_SDKLogin _buff)
    {
        Debug.Log("RtSDKLogin :: " + _buff.result);
        // SDK login also treats result 1 as success, and passes the result to SetNewPlayer when
        // the shanzhu object exists, so 0 and 1 are still told apart there.
        if (_buff.result == 0 || _buff.result == 1)//登陆成功
        {
            if(MyGirl.sdkMgr.shanzhu != null)  MyGirl.sdkMgr.shanzhu.SetNewPlayer(_buff.result);
            MyGirl.dataMgr.gameList.SaveGameInfoList(_buff.gamelist);
            if (MyGirl.sceneMgr.login != null)
                MyGirl.sceneMgr.login.LoginComplete();
        }
        else
        {
            if (MyGirl.sceneMgr.login != null)
            {
                //  -1   用户不存在
                if(_buff.result > -20)
                {
                    MyGirl.sceneMgr.waitMask.Clear();
                    // SDK failures use SDKLoginFail instead of LoginFail, with the same -20 split
                    // as the other logins.
                    MyGirl.sceneMgr.login.ui.errorTip.SDKLoginFail(_buff.result);
                }
                else
                {
                    login_err_no = _buff.result;
                    GetBillBoard();
                }
                
            }
            Debug.Log("SC_SDKLogin : " + _buff.result);
        }
    }

    public void PhoneLogin(string _phoneNumber, string _password,string _authcode, string _package, string _deviceID, int _channel, long _version)
    {
        LoginProtocolClient.CS_MobilePhoneLogin temp = new LoginProtocolClient.CS_MobilePhoneLogin();
        temp.deviceId = _deviceID;
        temp.password = _password;
        temp.authcode = _authcode;
        temp.packagename = _package;
        // The phone number travels in useInfoId, alongside the password and authcode.
        temp.useInfoId = _phoneNumber;
        temp.role = _channel;
        temp.version = _version;
        SendCmd(temp);
    }

    public void RtPhoneLogin(LoginProtocolClient.SC_MobilePhoneLogin _buff)
    {
        if (_buff.result == 0)
        {
            MyGirl.dataMgr.gameList.SaveGameInfoList(_buff.gamelist);
            if (MyGirl.sceneMgr.login != null)
                MyGirl.sceneMgr.login.LoginComplete();
        }
        else
        {
            if (MyGirl.sceneMgr.login != null)
            {
                //  -1   用户不存在
                // -10  设备和用户不匹配
                if (_buff.result > -20)
                {
                    MyGirl.sceneMgr.waitMask.Clear();
                    MyGirl.sceneMgr.login.ui.errorTip.LoginFail(_buff.result);
                }
                else
                {
                    login_err_no = _buff.result;
                    GetBillBoard();
                }
            }
            Debug.Log("SC_MobilePhoneLogin : " + _buff.result);
        }
    }


    // 选择游戏
    public void SelectStroy(int _gameID)
    {
        LoginProtocolClient.CS_SelectGame temp = new LoginProtocolClient.CS_SelectGame();
        temp.gameid = _gameID;
        SendCmd(temp);
    }
    public void RtSelectStroy(LoginProtocolClient.SC_SelectGame _buff)
    {
        if (_buff.result == 0)
        {
            // All connection and download details are saved first, so they are already stored when
            // SelectComplete runs.
            MyGirl.dataMgr.stroy.SaveIP(_buff.host);
            MyGirl.dataMgr.stroy.SavePort(_buff.port);
            MyGirl.dataMgr.stroy.SaveSign(_buff.sign);
            MyGirl.dataMgr.stroy.SaveStroyID(_buff.gameid);
            MyGirl.dataMgr.loading.SaveResourcesAddress(_buff.resourcepath);
            MyGirl.dataMgr.loading.SaveLoadingAddress(_buff.downloadpath);
            MyGirl.dataMgr.loading.SaveIsCloseLoadingBar(_buff.loadingclose);
            MyGirl.dataMgr.charge.SaveChargeAddress(_buff.paypath);

            if (MyGirl.sceneMgr.startAndLoading != null)
                MyGirl.sceneMgr.startAndLoading.SelectComplete();
        }
        else
        {
            MyGirl.sceneMgr.startAndLoading.SelectFail();
            Debug.Log("SC_SelectGame : " + _buff.result);
        }
    }


    // 注册账户
    public void Register(string _userName, string _password, int _role, string _deviceID)
    {
        LoginProtocolClient.CS_Register temp = new LoginProtocolClient.CS_Register();
        temp.role = _role;
        temp.password = _password;
        temp.username = _userName;
        temp.useInfoId = _deviceID;
        SendCmd(temp);
    }
    public void RtReg(LoginProtocolClient.SC_Register _buff)
    {
        Debug.Log("SC_Login : " + _buff.result);
        // On success the register UI's Login is called; failures use RegFail with the same -20
        // split and billboard fallback as the logins.
        if(_buff.result == 0)
        {
            if (MyGirl.sceneMgr.login != null)
                MyGirl.sceneMgr.login.ui.passwordReg.Login();
        }
        else
        {
            if (MyGirl.sceneMgr.login != null)
            {
                //  -1   用户不存在
                // -10  设备和用户不匹配
                if (_buff.result > -20)
                {
                    MyGirl.sceneMgr.waitMask.Clear();
                    MyGirl.sceneMgr.login.ui.errorTip.RegFail(_buff.result);
                }
                else
                {
                    login_err_no = _buff.result;
                    GetBillBoard();
                }
            }
            Debug.Log("SC_Login : " + _buff.result);
        }
    }

    public void GetBillBoard()
    {
        LoginProtocolClient.CS_BillBoard temp = new LoginProtocolClient.CS_BillBoard();
        SendCmd(temp);
        Debug.Log("GetBillBoard : ");
    }

    public void RtBillBoard(LoginProtocolClient.SC_BillBoard _buff)
    {
        // Nothing happens unless result is 0; a non-zero reply opens no tip.
        if (_buff.result == 0)
        {

            foreach (TalsaTo.BillBoard iter in _buff.BillBoardlist)
            {
                // Only announcements whose type equals the stored failure code are shown; for
                // codes other than -23, several matching entries open several tips.
                if (iter.type == login_err_no)
                {
                    Debug.Log(iter.content);
                    if (login_err_no == -23)
                    {
                        // For -23 the content is split on '|' and its third field is compared with
                        // the current package name; for example "x|y|pkg" with package "pkg" opens
                        // OpenTip3 with the whole string.
                        string package = iter.content.Split(new char[] { '|' })[2];

                        if (MyGirl.dataMgr.login.GetPackageName() == package)
                        {
                            MyGirl.sceneMgr.tip.OpenTip3(iter.content);
                            // Returning stops the loop, so at most one -23 announcement is shown;
                            // a -23 entry for another package is skipped and the loop goes on.
                            return;
                        }

                    }
                    else
                    {
                        string content = "";

                        // Other codes show only the second field when the content has '|', so
                        // "a|b" shows "b"; content without '|' is shown whole.
                        if (iter.content.Contains("|"))
                        {
                            content = iter.content.Split(new char[] { '|' })[1];
                        }
                        else
                        {
                            content = iter.content;
                        }

                        MyGirl.sceneMgr.tip.OpenTip(content, true);
                    }
                }
            }

        }
        
    }

}
