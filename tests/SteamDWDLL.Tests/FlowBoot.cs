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
        private static readonly MethodInfo GetComponent = typeof(GameObject).GetMethods().First(m => m.Name == "GetComponent" && m.IsGenericMethodDefinition);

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
            lab.canvasRoot.AddComponent<Canvas>();
            lab.canvasScaler = lab.canvasRoot.AddComponent<CanvasScaler>();
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            lab.sceneLoginObj = Prefab<SceneLogin>(prefabs);
            lab.sceneStartAndLoadingObj = Prefab<SceneStartAndLoading>(prefabs);
            lab.tipObj = Prefab<SceneTipPage>(prefabs);
            lab.tipObj3 = Prefab<SceneTipPage3>(prefabs);
            lab.sceneStroyYJObj = Prefab<YJ>(prefabs);
            lab.myVideoPlayerObj = ((Component)Part(prefabs.transform, typeof(MyVideoPlayer), "MyVideoPlayer")).gameObject;
            lab.myRawImgVideoPlayerObj = ((Component)Part(prefabs.transform, typeof(MyRawImgVideoPlayer), "MyRawImgVideoPlayer")).gameObject;
            lab.waitMaskObj = new GameObject("WaitMask");
            lab.waitMaskObj.transform.parent = prefabs.transform;
            Part(lab.waitMaskObj.transform, typeof(Text), "WaitText");
            Part(lab.waitMaskObj.transform, typeof(Text), "TipText");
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

        /// <summary>
        /// Presses the start button and waits until the YJ scene is open with its data loaded (the
        /// last start-up request sent and every start-up reply counted), with no exception logged.
        /// </summary>
        public static void EnterGame(Server server)
        {
            Click(MyGirl.sceneMgr.startAndLoading.startBtn);
            FieldInfo loading = typeof(YJ).GetField("isInitData", BindingFlags.NonPublic | BindingFlags.Instance);
            Assert.True(Boot.Until(() => server.GetRequests("game").Any(r => r.id == (short)ProtocolClient.ModuleEnum.CS_PlayerVipInfo)
                && !(bool)loading.GetValue(MyGirl.sceneMgr.yj), 10000), "the YJ scene did not load");
            Assert.Empty(Boot.Exceptions());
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
        /// GameObject gets a child of its own, and a list or array of them a few; the project's own
        /// panels are wired the same way. Each part also gets the engine data its prefab holds.
        /// </summary>
        private static void Wire(Component owner)
        {
            foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                Type element = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>) ? type.GetGenericArguments()[0] : null;
                string[] art;
                if (element == typeof(Sprite) && field.GetValue(owner) == null && SpriteLists.TryGetValue(field.Name, out art))
                {
                    field.SetValue(owner, art.Select(name => new Sprite { name = name }).ToList());
                    continue;
                }
                if (field.GetValue(owner) != null && element == null || !IsPart(element ?? type))
                {
                    continue;
                }
                if (element == null)
                {
                    field.SetValue(owner, Part(owner.transform, type, field.Name));
                    continue;
                }
                System.Collections.IList list = (System.Collections.IList)field.GetValue(owner);
                if (list != null && list.Count > 0)
                {
                    continue;
                }
                int length;
                if (!Lengths.TryGetValue(owner.GetType().Name + "." + field.Name, out length))
                {
                    length = ListLength;
                }
                Array parts = Array.CreateInstance(element, length);
                for (int i = 0; i < length; i++)
                {
                    parts.SetValue(Part(owner.transform, element, field.Name + i), i);
                }
                field.SetValue(owner, type.IsArray ? parts : Activator.CreateInstance(type, parts));
            }
        }

        /// <summary>The project's types being wired: a part that holds its own kind is left bare.</summary>
        private static readonly System.Collections.Generic.Stack<Type> Wiring = new System.Collections.Generic.Stack<Type>();

        /// <summary>The prefabs held as GameObject fields, and the component each one carries.</summary>
        private static readonly System.Collections.Generic.Dictionary<string, Type> Carries = new System.Collections.Generic.Dictionary<string, Type>
        {
            { "tipPagePrefab1", typeof(YJUiTipPage) },
            { "tipPagePrefab2", typeof(YJUiTipPage) },
            { "tipPagePrefab3", typeof(YJUiTipPage) },
            { "listItemPrefab", typeof(YJUiGalleryVideoListItem) },
            { "backBtnPrefab", typeof(Button) },
            { "videoPlayerBackBtnPrefab", typeof(Button) },
        };

        /// <summary>The sprite lists of the prefabs that the code matches by name (the art's names).</summary>
        private static readonly System.Collections.Generic.Dictionary<string, string[]> SpriteLists = new System.Collections.Generic.Dictionary<string, string[]>
        {
            { "itemIconSpriteList", new[] { "yj_ccloth_1", "yj_ccloth_2" } },
        };

        /// <summary>How many entries a list of parts holds in the prefabs.</summary>
        private const int ListLength = 8;

        /// <summary>The lists whose prefab holds a set number of entries (Type.field: count).</summary>
        private static readonly System.Collections.Generic.Dictionary<string, int> Lengths = new System.Collections.Generic.Dictionary<string, int>
        {
            { "YJUiMyInfo.itemList", 3 },
            { "YJUiDaily.btnList", 7 },
        };

        private static bool IsPart(Type type)
        {
            return !type.IsAbstract && (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type));
        }

        /// <summary>A child of the parent holding the part, with the engine data of its prefab.</summary>
        private static object Part(Transform parent, Type type, string name)
        {
            Type carried;
            if (type == typeof(GameObject) && Carries.TryGetValue(name, out carried))
            {
                return ((Component)Part(parent, carried, name)).gameObject;
            }
            GameObject child = new GameObject(name);
            child.transform.parent = parent;
            if (type == typeof(GameObject))
            {
                return child;
            }
            Component part = Add(child, type);
            bool own = type.Assembly == typeof(MyGirl).Assembly;
            if (own || part is Button)
            {
                Add(child, typeof(Image));
            }
            if (part is ScrollRect scroll)
            {
                scroll.content = (RectTransform)new GameObject("Content").transform;
                scroll.content.parent = child.transform;
            }
            if (part is InputField input)
            {
                GameObject placeholder = new GameObject("Placeholder");
                placeholder.transform.parent = child.transform;
                input.placeholder = placeholder.AddComponent<Text>();
            }
            if (part is MyVideoPlayer || part is MyRawImgVideoPlayer)
            {
                Add(child, typeof(UnityEngine.Video.VideoPlayer));
                Add(child, typeof(AudioSource));
            }
            if (part is YJUiEquipItem)
            {
                WireOwn(Add(child, typeof(YJUiActivityItem)));
            }
            if (own)
            {
                WireOwn(part);
            }
            return part;
        }

        /// <summary>Wires one of the project's own parts, unless its kind is being wired already.</summary>
        private static void WireOwn(Component part)
        {
            if (!Wiring.Contains(part.GetType()))
            {
                Wiring.Push(part.GetType());
                Wire(part);
                Wiring.Pop();
            }
        }

        /// <summary>The object's component of that type, added when it has none.</summary>
        private static Component Add(GameObject go, Type type)
        {
            return (Component)GetComponent.MakeGenericMethod(type).Invoke(go, null) ?? (Component)AddComponent.MakeGenericMethod(type).Invoke(go, null);
        }
    }
}
