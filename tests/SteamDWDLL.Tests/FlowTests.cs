/*
 * Drives the program from boot to the story against GameServer.Server on loopback sockets and
 * HTTP, pressing the buttons and SDK callbacks the screens use. Each test gets its own server from
 * the field initialiser and stops it in Dispose. Inside, Flow.Start or OpenLogin boots the engine
 * loop, and Boot.Until runs frames with real time between them until the client reaches a state.
 * Assertions compare the client's saved data with what the server recorded: requests per
 * connection ("login" or "game"), HTTP hits, accounts, signs and open connections. Several tests
 * first change server.Settings or server.State to force a refusal, an error code or a missing
 * file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;
using G = ProtocolClient.ModuleEnum;
using L = LoginProtocolClient.ModuleEnum;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The way from the start to the story against the server stand-in on loopback: server check,
    /// the logins, billboard, game selection, loading, the game session, heartbeat check and
    /// session close. Each test boots as the host does and presses what the screens' buttons press.
    /// </summary>
    public class FlowTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test has its own server; Dispose
        /// stops it.
        /// </summary>
        private readonly Server server = Flow.StartServer();

        public void Dispose()
        {
            server.Stop();
        }

        /// <summary>
        /// Counts the requests with a login-protocol ID that arrived on one connection kind,
        /// "login" or "game".
        /// </summary>
        private int Sent(string to, L id)
        {
            return server.GetRequests(to).Count(r => r.id == (short)id);
        }

        /// <summary>
        /// The tests take the start-and-loading scene existing as the sign that login went through
        /// and the game list arrived.
        /// </summary>
        private static bool AtStartScreen()
        {
            return MyGirl.sceneMgr.startAndLoading != null;
        }

        [Fact]
        public void ServerCheckSavesTheSettingsAndConnectsAndAFailedCheckRetriesFromTheTip()
        {
            // A failing check page: the client must show the status in a tip, save no paths and
            // stay out of any net phase.
            server.Settings.CheckPageStatus = 500;
            using (Flow.Start(server))
            {
                Assert.True(Boot.Until(() => Flow.TipText() != null));
                Assert.Contains("500", Flow.TipText());
                Assert.Equal("", MyGirl.dataMgr.net.configPath);
                Assert.Equal(NetDef.NetPhase.NULL, MyGirl.netMgr.GetNetPhase());

                // The tip's OK checks again.
                server.Settings.CheckPageStatus = 0;
                // OK on the tip runs the check again; with status 0 it succeeds and the login
                // session opens.
                Flow.Click(Flow.Find<SceneTipPage>().okBtn);
                Assert.True(Boot.Until(() => MyGirl.dataMgr.login.GetLoginSessionID() != ""));

                DataNet net = MyGirl.dataMgr.net;
                Assert.Equal("127.0.0.1", net.loginIP);
                Assert.Equal(server.LoginPort, net.loginPort);
                // The paths, server ID, server name and exchange flag all come from the check
                // page's reply.
                Assert.Equal(("Android/cf", "Android/ab", "Android/vd"), (net.configPath, net.resPath, net.videoPath));
                Assert.Equal((1, "local", true), (net.serverID, net.serverName, net.exchange));
                // The last HTTP hit is the successful check; it carries the package name in "sp"
                // and the device ID in "udid".
                HttpHit check = server.GetHttpHits().Last();
                Assert.Equal(MyGirl.dataMgr.login.GetPackageName(), check.fields["sp"]);
                Assert.Equal(MyGirl.dataMgr.login.GetDeviceID(), check.fields["udid"]);
                Assert.Null(Flow.Find<SceneTipPage>());

                // Connected to the login server it named, session opened with the package name.
                Assert.Equal(NetDef.NetPhase.LOGIN, MyGirl.netMgr.GetNetPhase());
                Assert.True(net.IsConnect());
                // There is exactly one login connection, opened with the package name, and its
                // session ID is the one the client stored.
                LoginConnection connection = server.LoginConnections().Single();
                Assert.Equal(MyGirl.dataMgr.login.GetPackageName(), connection.packageName);
                Assert.Equal(connection.sessionId, MyGirl.dataMgr.login.GetLoginSessionID());
                // Reads 1, the LoadingClose value that Flow.StartServer gives the server.
                Assert.Equal(1, MyGirl.dataMgr.loading.IsCloseLoadingBar());
            }
        }

        [Fact]
        public void RegisteringLogsInWithThePasswordAndAWrongPasswordShowsTheLoginError()
        {
            using (Flow.OpenLogin(server))
            {
                SceneLoginUi ui = MyGirl.sceneMgr.login.ui;
                // RegBtn is pressed first, as the screen does, before the registration panel's
                // fields are filled.
                Flow.Click(ui.RegBtn);
                ui.passwordReg.userNameText.text = "alice";
                ui.passwordReg.passwordText.text = "secret";
                Flow.Click(ui.passwordReg.regBtn);
                Assert.True(Boot.Until(AtStartScreen));

                Account account = server.State.Accounts.Single();
                Assert.Equal(("password", "alice", "secret"), (account.kind, account.username, account.password));
                // Registration is followed by a normal login on the same connection: session open,
                // register, login, in that order and nothing else.
                Assert.Equal(new[] { (short)L.CS_SESSION_OPEN, (short)L.CS_Register, (short)L.CS_Login },
                    server.GetRequests("login").Select(r => r.id));
                LoginDWDLL.GameInfo game = MyGirl.dataMgr.gameList.GetGameInfoList().Single();
                Assert.Equal(2, game.gameid);
                Assert.True(MyGirl.dataMgr.gameList.IsUnlockGame(2));
                Assert.Null(MyGirl.sceneMgr.login);
            }

            // A fresh boot against the same server: the account from the first block still exists
            // there, so only the password differs.
            using (Flow.OpenLogin(server))
            {
                SceneLoginUiPassword panel = MyGirl.sceneMgr.login.ui.passwordLogin;
                panel.userNameText.text = "alice";
                panel.passwordText.text = "wrong";
                Flow.Click(panel.loginBtn);
                Assert.True(Boot.Until(() => Flow.TipText() != null));

                // The server's wrong-password refusal shows as the login-failure tip, with no game
                // list saved and the login scene kept open.
                Assert.Equal("登录失败：密码不正确", Flow.TipText());
                Assert.Empty(MyGirl.dataMgr.gameList.GetGameInfoList());
                Assert.NotNull(MyGirl.sceneMgr.login);
                Assert.False(AtStartScreen());
            }
        }

        [Fact]
        public void QuickLoginSendsTheQuickAccountItKeeps()
        {
            using (Flow.OpenLogin(server))
            {
                // The quick-login button sends the quick ID kept in dataMgr.account, which starts
                // with "MyGirl".
                Flow.Click(MyGirl.sceneMgr.login.ui.quickLogin.userBtn);
                Assert.True(Boot.Until(AtStartScreen));

                Account account = server.State.Accounts.Single();
                Assert.Equal("quick", account.kind);
                Assert.StartsWith("MyGirl", account.quickId);
                Assert.Equal(MyGirl.dataMgr.account.GetQuick(), account.quickId);
                // The quick account also carries the device's unique identifier, and the channel
                // in its role field.
                Assert.Equal(SystemInfo.deviceUniqueIdentifier, account.deviceId);
                Assert.Equal(MyGirl.dataMgr.login.GetChannel(), account.role);
                Assert.Equal(2, MyGirl.dataMgr.gameList.GetGameInfoList().Single().gameid);
            }
        }

        [Fact]
        public void PhoneRegistrationSendsTheCodeAndPhoneLoginSendsNone()
        {
            using (Flow.OpenLogin(server))
            {
                SceneLoginPhoneRegister form = MyGirl.sceneMgr.login.ui.phoneRegister;
                form.phoneText.text = "1380000";
                form.verificationCodeText.text = "4321";
                form.passwordText.text = "secret1";
                form.passwordAgainText.text = "secret1";
                // A 7-digit phone number is refused at once, before any frame runs, with the
                // under-11-digits tip.
                Flow.Click(form.registerBtn);
                Assert.Equal("手机号不足11位", Flow.TipText());

                form.phoneText.text = "13800000000";
                Flow.Click(form.registerBtn);
                Assert.True(Boot.Until(AtStartScreen));

                // Registration goes out as one CS_MobilePhoneLogin request, so the refused press
                // sent none.
                Assert.Equal(1, Sent("login", L.CS_MobilePhoneLogin));
                Account account = server.State.Accounts.Single();
                Assert.Equal(("phone", "13800000000", "secret1"), (account.kind, account.phone, account.password));
                Assert.Equal(2, MyGirl.dataMgr.gameList.GetGameInfoList().Single().gameid);
            }

            using (Flow.OpenLogin(server))
            {
                SceneLoginPhoneLogin form = MyGirl.sceneMgr.login.ui.phoneLogin;
                form.phoneText.text = "13800000000";
                form.passwordText.text = "secret1";
                Flow.Click(form.loginBtn);
                Assert.True(Boot.Until(AtStartScreen));

                ServerRequest request = server.GetRequests("login").Last(r => r.id == (short)L.CS_MobilePhoneLogin);
                // Reads the body in field order: the first string is skipped, the second is the
                // password and the third is empty, so a phone login sends no verification code.
                SteamDWDLL.OutStream body = new SteamDWDLL.OutStream(request.body);
                body.ReadString();
                Assert.Equal("secret1", body.ReadString());
                Assert.Equal("", body.ReadString());
                // Logging in matched the registered phone account rather than creating a second
                // one.
                Assert.Single(server.State.Accounts);
            }
        }

        [Fact]
        public void SdkLoginCallbackLogsInAsTheSdkUserAndANewPlayerCountsAsSuccess()
        {
            using (Flow.OpenLogin(server))
            {
                // Tapping the screen opens the device's SDK login (nothing here answers it).
                Flow.Click(MyGirl.sceneMgr.login.ui.bgBtn);
                // The empty callback sends nothing; only the next one sends CS_SDKLogin, which is
                // counted once.
                MyGirl.sdkMgr.LoginCallBack("");
                MyGirl.sdkMgr.LoginCallBack("lin|sz-1001|tok");
                Assert.True(Boot.Until(AtStartScreen));

                Assert.Equal(1, Sent("login", L.CS_SDKLogin));
                Account account = server.State.Accounts.Single();
                Assert.Equal(("sdk", "sz-1001"), (account.kind, account.sdkId));
                // The device ID is the device identifier plus "|sz:" and the callback's first
                // field ("…|sz:lin"); the SDK ID is the second field, "sz-1001".
                Assert.Equal(SystemInfo.deviceUniqueIdentifier + "|sz:lin", account.deviceId);
                Assert.Equal(MyGirl.dataMgr.login.GetChannel(), account.role);
                Assert.Equal(2, MyGirl.dataMgr.gameList.GetGameInfoList().Single().gameid);
            }
        }

        [Fact]
        public void ALoginResultOfMinus20OrLowerShowsTheMatchingNotice()
        {
            // Makes the server answer the login with result -20.
            server.Settings.ForcedLoginResult = -20;
            using (Flow.OpenLogin(server))
            {
                MyGirl.sdkMgr.LoginCallBack("lin|sz-1|tok");
                Assert.True(Boot.Until(() => Flow.TipText() != null));

                // The client asks for the billboard once, shows the maintenance notice as a plain
                // tip, and keeps the login scene with no game list.
                Assert.Equal(1, Sent("login", L.CS_BillBoard));
                Assert.Equal("服务器维护中，请稍后再试", Flow.TipText());
                Assert.Null(Flow.Find<SceneTipPage3>());
                Assert.Empty(MyGirl.dataMgr.gameList.GetGameInfoList());
                Assert.NotNull(MyGirl.sceneMgr.login);

                // -23: the notice for this package opens the update page.
                server.Settings.ForcedLoginResult = -23;
                // The same callback again, now answered with -23, opens SceneTipPage3 instead of
                // the plain tip, with the download-new-package text.
                MyGirl.sdkMgr.LoginCallBack("lin|sz-1|tok");
                Assert.True(Boot.Until(() => Flow.Find<SceneTipPage3>() != null));
                Assert.Equal("请下载新的安装包", Flow.Find<SceneTipPage3>().tipText.text);
            }
        }

        [Fact]
        public void SelectingTheGameSavesTheGameServerAndARefusalLetsThePlayerPressAgain()
        {
            // Game type 1 makes the server refuse the game selection.
            server.State.Games[0].type = 1;
            int answered = 0;
            // Counts the SelectGame replies the server logs; a reply's ID is the request's ID plus
            // one, and Interlocked keeps the count right if the logger is called from another
            // thread.
            server.Logger = line =>
            {
                if (line.StartsWith("login -> " + ((short)L.CS_SelectGame + 1)))
                {
                    Interlocked.Increment(ref answered);
                }
            };
            using (Flow.OpenLogin(server))
            {
                Flow.ToStartScreen();
                SceneStartAndLoading start = MyGirl.sceneMgr.startAndLoading;
                Flow.Click(start.startBtn);
                // Two presses before any frame runs: the final count of 2 shows that the second is
                // swallowed while the first is pending.
                Flow.Click(start.startBtn);
                // The stand-in logs each reply it sends ("login -> 1038 ..."): unlock only after the refusal.
                Assert.True(SpinWait.SpinUntil(() => answered == 1, 5000));
                lock (server.State)
                {
                    server.State.Games[0].type = 0;
                }

                // Pressed every frame: only the press after the refusal sends again.
                Assert.True(Boot.Until(() =>
                {
                    if (!string.IsNullOrEmpty(MyGirl.dataMgr.stroy.GetSign()))
                    {
                        return true;
                    }
                    // Pressing on every frame until a sign arrives; the final count shows that
                    // presses before the refusal is handled send nothing.
                    Flow.Click(start.startBtn);
                    return false;
                }));
                Assert.Equal(2, Sent("login", L.CS_SelectGame));

                DataStroy stroy = MyGirl.dataMgr.stroy;
                // The accepted selection saves the sign, the game server address and story ID 2,
                // along with the resources, loading and pay addresses the server gives.
                Assert.Equal(server.State.Signs.Keys.Single(), stroy.GetSign());
                Assert.Equal(("127.0.0.1", server.GamePort, 2), (stroy.GetIP(), stroy.GetPort(), stroy.GetStroyID()));
                Assert.Equal(server.HttpAddress, MyGirl.dataMgr.loading.GetResourcesAddress());
                Assert.Equal(server.HttpAddress + "/", MyGirl.dataMgr.loading.GetLoadingAddress());
                Assert.Equal(server.PayAddress, MyGirl.dataMgr.charge.GetChargeAddress());
            }
        }

        [Fact]
        public void DownloadedBundlesReportProgressAndTheirConfigsAreParsed()
        {
            // LoadingClose 0 makes the client download every resource over HTTP instead of reading
            // StreamingAssets.
            server.Settings.LoadingClose = 0;
            using (Flow.OpenLogin(server))
            {
                Flow.ToStartScreen();
                SceneStartAndLoading start = MyGirl.sceneMgr.startAndLoading;
                List<float> bar = new List<float>();
                Flow.Click(start.startBtn);
                Assert.True(Boot.Until(() =>
                {
                    // Samples the bar once per frame until CS_LoadingFinish is sent, to catch
                    // values between 0 and 1.
                    bar.Add(start.barImg.fillAmount);
                    return server.GetRequests("game").Any(r => r.id == (short)G.CS_LoadingFinish);
                }, 10000));

                Assert.True(start.loadingBar.gameObject.activeSelf);
                Assert.Contains(bar, f => f > 0f && f < 1f);
                Assert.Equal(1f, start.barImg.fillAmount);
                // Every hit but the check page is a bundle, one per server resource: yj_basic
                // comes from the cf path with ver=1, and yj_storyconfig from the ab path.
                HttpHit[] bundles = server.GetHttpHits().Where(h => !h.path.EndsWith("check.php")).ToArray();
                Assert.Equal(server.State.Resources.Count, bundles.Length);
                Assert.Contains(bundles, h => h.path == "/Android/cf/yj_basic" && h.query == "ver=1");
                Assert.Contains(bundles, h => h.path == "/Android/ab/yj_storyconfig");
                Assert.Equal(server.HttpAddress + "/Android/cf", MyGirl.dataMgr.loading.GetResourcesUrlAddress());

                // The downloaded configs are parsed: heroine ID 1 and a non-empty story 1001.
                Assert.Equal(1, MyGirl.configMgr.yj.GetBase().heroineID);
                Assert.NotEmpty(MyGirl.configMgr.yj.GetStroyInfo("1001"));
            }
        }

        [Fact]
        public void AVideoTheServerLacksStopsTheLoadingAndIsNeitherSavedNorRecorded()
        {
            server.Settings.LoadingClose = 0;
            // Adds a type-5 resource the server has no file for; the client fetches it as
            // /Android/vd/yj_v_none.mp4.
            server.State.Resources.Add(new TalsaTo.GameResourceInfo { idx = server.State.Resources.Count + 1, name = "yj_v_none", type = 5, ver = 1, gid = 2 });
            using (Flow.OpenLogin(server))
            {
                Flow.ToStartScreen();
                Flow.Click(MyGirl.sceneMgr.startAndLoading.startBtn);
                Assert.True(Boot.Until(() => server.GetHttpHits().Any(h => h.path == "/Android/vd/yj_v_none.mp4")));
                // Runs half a second more of frames, so a late save or CS_LoadingFinish would show
                // up.
                Boot.Until(() => false, 500);

                // The failed video leaves no done flag, no MP4LIST entry and no file, and loading
                // never finishes.
                Assert.Equal(0, PlayerPrefs.GetInt("yj_v_none", 0));
                Assert.Equal("", PlayerPrefs.GetString("MP4LIST", ""));
                Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "yj_v_none.mp4")));
                Assert.DoesNotContain(server.GetRequests("game"), r => r.id == (short)G.CS_LoadingFinish);
            }
        }

        [Fact]
        public void EnteringTheStoryOpensTheGameSessionLogsInWithTheSignAndFinishesLocalLoading()
        {
            using (Flow.OpenLogin(server))
            {
                Flow.ToStartScreen();
                // Still in the login phase at the start screen; EnterGame switches to the game
                // phase.
                Assert.Equal(NetDef.NetPhase.LOGIN, MyGirl.netMgr.GetNetPhase());
                Flow.EnterGame(server);

                Assert.Equal(NetDef.NetPhase.GAME, MyGirl.netMgr.GetNetPhase());
                ServerRequest[] game = server.GetRequests("game");
                // The game session opens, logs in, reports local loading finished and asks for
                // player info, in that order.
                Assert.Equal(new[] { (short)G.CS_SESSION_OPEN, (short)G.CS_Login, (short)G.CS_LoadingFinish, (short)G.CS_PlayerInfo }, game.Take(4).Select(r => r.id));
                // CS_Login's body starts with the sign saved from the game selection.
                Assert.Equal(MyGirl.dataMgr.stroy.GetSign(), new SteamDWDLL.OutStream(game[1].body).ReadString());
                GameConnection connection = server.GameConnections().Single();
                Assert.True(connection.loggedIn);
                Assert.Equal(connection.sessionId, MyGirl.dataMgr.stroy.GetStroySessionID());
                // The login connection closes once the game session is up.
                Assert.True(Boot.Until(() => server.LoginConnections().Count == 0));
                Assert.Null(MyGirl.sceneMgr.startAndLoading);
                Assert.NotEqual(0, MyGirl.sceneMgr.yj.data.role.playerID);

                // Local resources: nothing fetched, the configs read from StreamingAssets.
                Assert.All(server.GetHttpHits(), h => Assert.EndsWith("check.php", h.path));
                Assert.Equal(1, MyGirl.configMgr.yj.GetBase().heroineID);
            }
        }

        /// <summary>The engine's message when the app comes back to the front.</summary>
        private static void Focus()
        {
            // Calls NetCheck's private OnApplicationFocus(true) by reflection; in these tests it
            // makes the client send a heartbeat.
            typeof(NetCheck).GetMethod("OnApplicationFocus", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(MyGirl.netMgr.check, new object[] { true });
        }

        [Fact]
        public void AnUnansweredHeartbeatAfterFiveSecondsRaisesTheNetErrorAndAnAnsweredOneDoesNot()
        {
            using (Flow.OpenLogin(server))
            {
                Flow.ToStartScreen();
                Flow.EnterGame(server);
                short hb = (short)G.CS_SESSION_HB;

                // Answered: frames with real time let the answer come back, then 6 s pass quietly.
                Focus();
                // Waits on the server side for the heartbeat; then 300 ms of frames with real time
                // let the answer reach the client.
                Assert.NotNull(server.WaitForRequest("game", hb));
                Boot.Until(() => false, 300);
                // 300 frames of 0.02 s are 6 s of game time with no real time for sockets; the
                // answered heartbeat keeps the phase at GAME.
                Boot.Frames(300);
                Assert.Equal(NetDef.NetPhase.GAME, MyGirl.netMgr.GetNetPhase());

                // The server is held, so no answer comes.
                lock (server.State)
                {
                    Focus();
                    // 240 frames are 4.8 s, and the phase holds; 20 more bring 5.2 s, and the
                    // time-out drops it to NULL, placing the limit between the two.
                    Boot.Frames(240);
                    Assert.Equal(NetDef.NetPhase.GAME, MyGirl.netMgr.GetNetPhase());
                    Boot.Frames(20);
                    Assert.Equal(NetDef.NetPhase.NULL, MyGirl.netMgr.GetNetPhase());
                }
                // Two heartbeats in all, one answered and one not; the time-out clears the login
                // session, closes the link and shows the network-error tip.
                Assert.Equal(2, server.GetRequests("game").Count(r => r.id == hb));
                Assert.Equal("", MyGirl.dataMgr.login.GetLoginSessionID());
                Assert.False(MyGirl.dataMgr.net.IsConnect());
                Assert.StartsWith("网络异常：与服务器连接断开", Flow.TipText());
                Assert.True(Boot.Until(() => server.GameConnections().Count == 0));

                // OK goes back to the login scene, which connects again.
                Flow.Click(Flow.Find<SceneTipPage>().okBtn);
                // The OK press opens the login scene at once; the new login session needs frames.
                Assert.NotNull(MyGirl.sceneMgr.login);
                Assert.True(Boot.Until(() => MyGirl.dataMgr.login.GetLoginSessionID() != ""));
            }
        }

        [Fact]
        public void TheServerClosingTheSessionReturnsToTheLoginSceneWithTheCloseTypeAndADroppedLinkRaisesTheNetError()
        {
            using (Flow.OpenLogin(server))
            {
                Flow.ToStartScreen();
                Flow.EnterGame(server);
                // The server sends close type 2 to the one game session.
                Assert.Equal(1, server.CloseSession(2));
                Assert.True(Boot.Until(() => MyGirl.sceneMgr.login != null));

                // The client saves the close type, shows the replaced-by-same-account notice for
                // type 2, and goes back to the login scene, which reconnects in the LOGIN phase.
                Assert.Equal(2, MyGirl.dataMgr.net.GetSessionCloseType());
                Assert.Equal("断开链接：被同一账号替换掉", Flow.TipText());
                Assert.Null(MyGirl.sceneMgr.startAndLoading);
                Assert.True(Boot.Until(() => server.GameConnections().Count == 0));
                Assert.True(Boot.Until(() => MyGirl.dataMgr.login.GetLoginSessionID() != ""));
                Assert.Equal(NetDef.NetPhase.LOGIN, MyGirl.netMgr.GetNetPhase());

                // The server drops the link with no message: the read of 0 bytes is the net error
                // at once, with no heartbeat.
                server.LoginConnections().Single().Close();
                Assert.True(Boot.Until(() => MyGirl.netMgr.GetNetPhase() == NetDef.NetPhase.NULL));
                Assert.StartsWith("网络异常：Read failure", Flow.TipText());
                // The net error clears the session ID as well.
                Assert.Equal("", MyGirl.dataMgr.login.GetLoginSessionID());
            }
        }
    }
}
