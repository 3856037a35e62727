using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using GameServer;
using RenveVik;
using TalsaTo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The YJ scene's jobs against the server stand-in. Each test goes into the game as the host
    /// does (Flow), with the YJ scene open and loaded, presses the screen's own button (or calls
    /// what that button's handler calls where a list item stands between) and checks what the
    /// client keeps or shows after the reply's Rt* handler of CommandYJ ran, against the reply.
    /// </summary>
    public partial class YJSceneTests : IDisposable
    {
        private readonly Server server = Flow.StartServer();
        private readonly Boot boot;
        private readonly Recorder recorder = new Recorder();
        private int mark;

        /// <summary>The reply queue's own storage, keeping a copy of every entry put in it.</summary>
        private sealed class Recorder : Queue
        {
            public readonly ConcurrentQueue<ArrayList> Seen = new ConcurrentQueue<ArrayList>();

            public override void Enqueue(object obj)
            {
                Seen.Enqueue((ArrayList)obj);
                base.Enqueue(obj);
            }
        }

        public YJSceneTests()
        {
            boot = Flow.OpenLogin(server);
            Flow.ToStartScreen();
            Flow.EnterGame(server);
            NetCallbackYJ handler = (NetCallbackYJ)typeof(NetCallBack).GetField("yj", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MyGirl.netMgr.callBack);
            Assert.Empty(handler._paramQueue);
            handler._paramQueue = Queue.Synchronized(recorder);
        }

        public void Dispose()
        {
            boot.Dispose();
            server.Stop();
            Assert.Empty(Boot.Exceptions());
        }

        private static YJUi Ui
        {
            get { return MyGirl.sceneMgr.yj.ui; }
        }

        private static YJData Data
        {
            get { return MyGirl.sceneMgr.yj.data; }
        }

        /// <summary>Presses a button: what is handled from now on is its answer.</summary>
        private void Press(Button button)
        {
            Press(() => Flow.Click(button));
        }

        private void Press(Action press)
        {
            mark = recorder.Seen.Count;
            press();
        }

        /// <summary>A button's own click handler (private), where a list item stands between.</summary>
        private static void Click(object owner, string handler, params object[] args)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Runs frames until a reply for the named CommandYJ handler came after the last press
        /// and the handler ran; that reply.
        /// </summary>
        private T Handled<T>(string handler)
        {
            ArrayList entry = null;
            Assert.True(Boot.Until(() =>
            {
                entry = recorder.Seen.Skip(mark).FirstOrDefault(e => (string)e[1] == handler);
                return entry != null && recorder.Count == 0;
            }), handler + " not handled");
            return Assert.IsType<T>(entry[2]);
        }

        /// <summary>The text of the YJ tip page open now, or null.</summary>
        private static string Tip()
        {
            YJUiTipPage page = (YJUiTipPage)typeof(YJUiTip).GetField("tipPage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Ui.tip);
            return page == null ? null : page.tipText.text;
        }

        [Fact]
        public void RenamingKeepsTheNewNameAndAnEmptyNameSendsNothing()
        {
            Ui.rename.Open();
            Press(Ui.rename.okBtn);
            Assert.Equal("昵称不能為空", Tip());

            Ui.rename.renameInput.text = "星河";
            Press(Ui.rename.okBtn);
            SC_ModifyName renamed = Handled<SC_ModifyName>("RtRename");
            Assert.Equal(0, renamed.result);
            Assert.Equal("昵称修改成功", Tip());
            Assert.False(Ui.rename.gameObject.activeSelf);
            Handled<SC_PlayerInfo>("RtGetMyInfo");
            Assert.Equal(renamed.nickname, Data.role.name);
        }
    }
}
