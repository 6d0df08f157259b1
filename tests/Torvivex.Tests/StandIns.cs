using System;
using System.IO;
using System.Threading;
using torvivex.UtilityClasses;
using TorvivexPhone;
using TorvivexServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Torvivex.Tests
{
    /// <summary>
    /// The phone's platform services and one server stand-in on free ports of 127.0.0.1, with the
    /// app's API base and table socket pointed at it as the program's start does.
    /// </summary>
    public class StandIns : IDisposable
    {
        public static readonly string RepoRoot = FindRepoRoot();
        public GameServer Server { get; }

        public StandIns()
        {
            Phone.Start();
            Server = new GameServer(Path.Combine(RepoRoot, "stubs/Server/data"), Path.Combine(RepoRoot, "stubs/Server/rules.txt")) { Quiet = true };
            Server.Start();
            ModCommon.MainAPIService_URL = Server.ApiBase;
            ModCommon.WebAPi = Server.ApiBase;
            ModCommon.TEENPATTIIP_ADDRESS = "127.0.0.1";
            ModCommon.TEENPATTIPORT = Server.SocketPort.ToString();
        }

        static string FindRepoRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "torvivex.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>
        /// Waits until the condition holds, for things that arrive over a socket.
        /// </summary>
        public static bool Eventually(Func<bool> condition, int timeoutMs = 5000)
        {
            for (int waited = 0; waited < timeoutMs; waited += 20)
            {
                if (condition())
                    return true;
                Thread.Sleep(20);
            }
            return condition();
        }

        public void Dispose() => Server.Dispose();
    }

    [CollectionDefinition("stand-ins")]
    public class StandInsCollection : ICollectionFixture<StandIns>
    {
    }
}
