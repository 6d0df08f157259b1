// Stands in for the card game's server (not available here): runs GameServer on 127.0.0.1 and
// sends every line typed on stdin ("\t" typed as backslash-t becomes a tab) to all socket clients.
using System;
using System.IO;
using System.Threading;

namespace TorvivexServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string projectDir = FindProjectDir();
            string data = Path.Combine(projectDir, "data"), rules = Path.Combine(projectDir, "rules.txt");
            int webPort = 0, socketPort = 0;
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--data": data = value; i++; break;
                    case "--rules": rules = value; i++; break;
                    case "--web-port": webPort = int.Parse(value); i++; break;
                    case "--socket-port": socketPort = int.Parse(value); i++; break;
                    default:
                        Console.Error.WriteLine("usage: Server [--data <folder>] [--rules <file>] [--web-port N] [--socket-port N]");
                        return 2;
                }
            }

            using (var server = new GameServer(data, rules, webPort, socketPort))
            {
                server.Start();
                Console.WriteLine("web " + server.ApiBase + "  socket 127.0.0.1:" + server.SocketPort);
                Console.WriteLine("data " + Path.GetFullPath(data) + "  rules " + Path.GetFullPath(rules));
                var done = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
                new Thread(() =>
                {
                    string line;
                    while ((line = Console.ReadLine()) != null) server.Send(line.Replace("\\t", "\t"));
                    done.Set();
                }) { IsBackground = true }.Start();
                done.Wait();
            }
            return 0;
        }

        // The folder holding Server.csproj (data/ and rules.txt sit beside it); the current
        // directory's stubs/Server if the build output is not below it.
        static string FindProjectDir()
        {
            for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
                if (File.Exists(Path.Combine(dir.FullName, "Server.csproj"))) return dir.FullName;
            return Path.Combine("stubs", "Server");
        }
    }
}
