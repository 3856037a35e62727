using System;
using System.Linq;
using System.Reflection;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The way into the game for the flow tests: the server stand-in on free loopback ports, the
    /// engine scenes' prefabs (not written; built here from their own components), the login scene
    /// that Start opens, and the steps to the start screen and into the story.
    /// </summary>
    public static class Flow
    {
        private static readonly MethodInfo AddComponent = typeof(GameObject).GetMethods().First(m => m.Name == "AddComponent" && m.IsGenericMethodDefinition);

        /// <summary>The server stand-in; local resources (loadingclose 1) unless a test says otherwise.</summary>
        public static Server StartServer()
        {
            Server server = new Server(Boot.Assets);
            server.Settings.Verbose = false;
            server.Settings.LoadingClose = 1;
            server.Start();
            return server;
        }

        /// <summary>
        /// Boots as the host does, with DataNet's server-check page set to the stand-in's and the
        /// scene prefabs in place, and runs the first frame: Start opens the login scene, which
        /// checks the server.
        /// </summary>
        public static Boot Start(Server server)
        {
            Boot boot = new Boot(0);
            MyGirl.dataMgr.net.loginServerLink = server.CheckPageUrl;
            ResourcesLab lab = MyGirl.resourcesMgr.lab;
            lab.canvasRoot = new GameObject("Canvas");
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            lab.sceneLoginObj = Prefab<SceneLogin>(prefabs);
            lab.sceneStartAndLoadingObj = Prefab<SceneStartAndLoading>(prefabs);
            lab.tipObj = Prefab<SceneTipPage>(prefabs);
            lab.tipObj3 = Prefab<SceneTipPage3>(prefabs);
            Boot.Frames(1);
            return boot;
        }

        /// <summary>Start, then wait until the login scene has connected and opened its session.</summary>
        public static Boot OpenLogin(Server server)
        {
            Boot boot = Start(server);
            Assert.True(Boot.Until(() => MyGirl.dataMgr.login.GetLoginSessionID() != ""), "no login session");
            return boot;
        }

        /// <summary>
        /// Logs in as this build's channel does (the SDK's login callback "name|uid|token", as the
        /// device sends it to SDKMgr) and waits for the start screen of the one game.
        /// </summary>
        public static void ToStartScreen()
        {
            MyGirl.sdkMgr.LoginCallBack("player|uid-" + Guid.NewGuid().ToString("N") + "|token");
            Assert.True(Boot.Until(() => MyGirl.sceneMgr.startAndLoading != null), "no start screen");
        }

        /// <summary>Presses the start button and waits until the game server has the loading finish.</summary>
        public static void EnterGame(Server server)
        {
            Click(MyGirl.sceneMgr.startAndLoading.startBtn);
            Assert.True(Boot.Until(() => server.GetRequests("game").Any(r => r.id == (short)ProtocolClient.ModuleEnum.CS_LoadingFinish), 10000), "no loading finish");
        }

        public static void Click(Button button)
        {
            button.onClick.Invoke();
        }

        /// <summary>The first live T under the canvas (tip pages, scenes).</summary>
        public static T Find<T>() where T : Component
        {
            return MyGirl.resourcesMgr.lab.canvasRoot.GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>The text of the tip page, or null when none is open.</summary>
        public static string TipText()
        {
            SceneTipPage page = Find<SceneTipPage>();
            return page == null ? null : page.tipText.text;
        }

        private static GameObject Prefab<T>(GameObject holder) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.transform.parent = holder.transform;
            Wire(go.AddComponent<T>());
            return go;
        }

        /// <summary>
        /// The Inspector wiring of a prefab: every unset public field that holds a component or a
        /// GameObject gets a child of its own; the project's own panels are wired the same way.
        /// </summary>
        private static void Wire(Component owner)
        {
            foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                bool isGameObject = type == typeof(GameObject);
                if (field.GetValue(owner) != null || type.IsAbstract || !(isGameObject || typeof(Component).IsAssignableFrom(type)))
                {
                    continue;
                }
                GameObject child = new GameObject(field.Name);
                child.transform.parent = owner.transform;
                if (isGameObject)
                {
                    field.SetValue(owner, child);
                    continue;
                }
                Component part = (Component)AddComponent.MakeGenericMethod(type).Invoke(child, null);
                field.SetValue(owner, part);
                if (type.Assembly == typeof(MyGirl).Assembly)
                {
                    Wire(part);
                }
            }
        }
    }
}
