// The start: this program does Unity's part with the game's scene, and no more.
// It sets the engine stand-in's folders, creates the scene's root object with ResourcesLab and
// MyGirl (their Awake runs, as when Unity loads the scene), then runs the player loop frame after
// frame until Ctrl-C, or for N frames.
//
//   dotnet run --project host [-- N] [--assets DIR] [--server HOST:PORT | --server URL]
//
//   N         stop after N frames (default: run until Ctrl-C)
//   --assets  the StreamingAssets folder (default: the repository's, found above the program)
//   --server  where the server-check page is (DataNet.loginServerLink); HOST:PORT keeps the
//             link's path; everything else the client reaches comes from that page's answer
using System;
using System.IO;
using System.Threading;
using UnityEngine;

public static class Program
{
    private const float FrameTime = 1.0f / 30.0f;

    public static int Main(string[] args)
    {
        long frames = -1;
        string assets = null;
        string server = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--assets" && i + 1 < args.Length)
            {
                assets = args[++i];
            }
            else if (args[i] == "--server" && i + 1 < args.Length)
            {
                server = args[++i];
            }
            else if (i == 0 && long.TryParse(args[i], out long n))
            {
                frames = n;
            }
            else
            {
                Console.Error.WriteLine("usage: host [frames] [--assets DIR] [--server HOST:PORT|URL]");
                return 2;
            }
        }

        assets = assets ?? FindStreamingAssets();
        if (assets == null || !Directory.Exists(assets))
        {
            Console.Error.WriteLine("StreamingAssets folder not found; give it with --assets DIR");
            return 2;
        }

        // The folders Unity gives the game.
        Application.streamingAssetsPath = Path.GetFullPath(assets);
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "SteamDWDLL-host");
        Directory.CreateDirectory(Application.persistentDataPath);

        // The scene: one root object; ResourcesLab comes first because MyGirl's Awake
        // (ResourcesMgr.Init) looks it up on the same object.
        GameObject root = new GameObject("MyGirl");
        root.AddComponent<ResourcesLab>();
        root.AddComponent<MyGirl>();

        if (server != null)
        {
            MyGirl.dataMgr.net.loginServerLink = ServerLink(MyGirl.dataMgr.net.loginServerLink, server);
        }

        bool stop = false;
        Console.CancelKeyPress += (sender, e) =>
        {
            e.Cancel = true;
            stop = true;
        };

        // The player loop.
        for (long frame = 0; !stop && (frames < 0 || frame < frames); frame++)
        {
            EngineLoop.RunFrame(FrameTime);
            Thread.Sleep(TimeSpan.FromSeconds(FrameTime));
        }

        return 0;
    }

    // The repository's StreamingAssets: the first one found in the working folder, the program's
    // folder or a folder above either.
    private static string FindStreamingAssets()
    {
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
        {
            for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, "StreamingAssets");
                if (Directory.Exists(path))
                {
                    return path;
                }
            }
        }
        return null;
    }

    // "HOST:PORT" replaces the scheme and address of the default link and keeps its path;
    // a whole URL is taken as it is.
    private static string ServerLink(string defaultLink, string server)
    {
        if (server.Contains("://"))
        {
            return server;
        }
        return "http://" + server + new Uri(defaultLink).PathAndQuery;
    }
}
