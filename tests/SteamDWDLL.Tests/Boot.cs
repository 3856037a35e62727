using System;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

// The engine stand-in and MyGirl's managers are process-wide statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// Boots the program as the host does: the stand-in's folders, the root object with
    /// ResourcesLab and MyGirl (their Awake runs), then frames of the player loop.
    /// </summary>
    public sealed class Boot : IDisposable
    {
        public static readonly string Assets = FindAssets();

        public GameObject Root;

        /// <summary>What the program wrote (Debug.Log) since the boot.</summary>
        public static readonly StringWriter Log = new StringWriter();

        static Boot()
        {
            Console.SetOut(TextWriter.Synchronized(Log));
        }

        /// <summary>The exceptions the engine logged since the boot (a message or coroutine threw).</summary>
        public static string[] Exceptions()
        {
            lock (Log)
            {
                return Array.FindAll(Log.ToString().Split('\n'), line => line.StartsWith("Exception: "));
            }
        }

        public Boot(int frames = 1)
        {
            if (MyGirl.netMgr != null)
            {
                MyGirl.netMgr.Close();
            }
            EngineLoop.Reset();
            lock (Log)
            {
                Log.GetStringBuilder().Clear();
            }
            NetService.SocketError = "";
            Application.streamingAssetsPath = Assets;
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "SteamDWDLL-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Application.persistentDataPath);
            Root = new GameObject("MyGirl");
            Root.AddComponent<ResourcesLab>();
            Root.AddComponent<MyGirl>();
            Frames(frames);
        }

        public static void Frames(int count, float deltaTime = 0.02f)
        {
            for (int i = 0; i < count; i++)
            {
                EngineLoop.RunFrame(deltaTime);
            }
        }

        /// <summary>
        /// Runs frames (with a little real time between them, for sockets and HTTP) until the
        /// condition holds; false after the time-out.
        /// </summary>
        public static bool Until(Func<bool> condition, int timeoutMs = 5000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (DateTime.UtcNow < end)
            {
                EngineLoop.RunFrame(0.02f);
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(5);
            }
            return condition();
        }

        public void Dispose()
        {
            if (MyGirl.netMgr != null)
            {
                MyGirl.netMgr.Close();
            }
            EngineLoop.Reset();
        }

        private static string FindAssets()
        {
            for (DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "StreamingAssets");
                if (Directory.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }
    }
}
