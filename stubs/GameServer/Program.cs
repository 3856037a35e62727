// Stand-in of the game's servers: command-line entry.
//   dotnet run --project stubs/GameServer -- [--http N] [--login N] [--game N] [--assets DIR]
//                                            [--loadingclose N] [--quiet]
// Ports default to free loopback ports; DIR defaults to the repo's StreamingAssets folder. Prints
// the ports and the check-page address, then runs until Ctrl-C.
using System;
using System.IO;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int http = 0, login = 0, game = 0, loadingClose = 0;
            string assets = null;
            bool quiet = false;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--http": http = int.Parse(args[++i]); break;
                        case "--login": login = int.Parse(args[++i]); break;
                        case "--game": game = int.Parse(args[++i]); break;
                        case "--assets": assets = args[++i]; break;
                        case "--loadingclose": loadingClose = int.Parse(args[++i]); break;
                        case "--quiet": quiet = true; break;
                        default: throw new ArgumentException("unknown argument " + args[i]);
                    }
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("usage: GameServer [--http N] [--login N] [--game N] [--assets DIR] [--loadingclose N] [--quiet]");
                return 2;
            }

            assets = assets != null ? Path.GetFullPath(assets) : FindAssets();
            if (assets == null || !Directory.Exists(assets))
            {
                Console.Error.WriteLine("StreamingAssets folder not found: " + (assets ?? "(give --assets DIR)"));
                return 2;
            }

            Server server = new Server(assets);
            server.Settings.LoadingClose = loadingClose;
            server.Settings.Verbose = !quiet;
            server.Start(http, login, game);

            Console.WriteLine("http  " + server.HttpPort);
            Console.WriteLine("login " + server.LoginPort);
            Console.WriteLine("game  " + server.GamePort);
            Console.WriteLine("check page (DataNet.loginServerLink): " + server.CheckPageUrl);
            Console.WriteLine("assets " + assets);
            Console.WriteLine("Ctrl-C to stop");
            Console.Out.Flush();

            ManualResetEvent stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
            stop.WaitOne();
            server.Stop();
            return 0;
        }

        /// <summary>The StreamingAssets folder beside SteamDWDLL.csproj, looked for upward from the
        /// current folder and from the program's folder.</summary>
        static string FindAssets()
        {
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                DirectoryInfo d = new DirectoryInfo(start);
                while (d != null)
                {
                    string candidate = Path.Combine(d.FullName, "StreamingAssets");
                    if (Directory.Exists(candidate) && File.Exists(Path.Combine(d.FullName, "SteamDWDLL.csproj")))
                        return candidate;
                    d = d.Parent;
                }
            }
            return null;
        }
    }
}
