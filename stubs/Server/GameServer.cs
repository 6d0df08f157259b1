// Stands in for the card game's server (not available here): a web API answered from a data folder
// plus a tab-separated line socket answered from a rules file, both on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using torvivex.UtilityClasses;

namespace TorvivexServer
{
    public class GameServer : IDisposable
    {
        readonly string dataFolder, rulesFile;
        readonly HttpListener http = new HttpListener();
        readonly TcpListener tcp;
        readonly Dictionary<int, StreamWriter> clients = new Dictionary<int, StreamWriter>();
        int connections;
        readonly HashSet<string> likedHands = new HashSet<string>();
        readonly List<string> received = new List<string>(), apiRequests = new List<string>();
        volatile bool stopped;

        public GameServer(string dataFolder, string rulesFile, int webPort = 0, int socketPort = 0)
        {
            this.dataFolder = dataFolder;
            this.rulesFile = rulesFile;
            WebPort = webPort != 0 ? webPort : FreePort();
            SocketPort = socketPort != 0 ? socketPort : FreePort();
            http.Prefixes.Add(ApiBase);
            tcp = new TcpListener(IPAddress.Loopback, SocketPort);
        }

        public int WebPort { get; }
        public int SocketPort { get; }
        /// <summary>The number of the newest connection (numbered from 1).</summary>
        public int Connections => connections;
        public string ApiBase => "http://127.0.0.1:" + WebPort + "/";
        public event Action<string> Logged;
        public bool Quiet { get; set; }
        public IReadOnlyList<string> ReceivedLines { get { lock (received) return received.ToArray(); } }
        public IReadOnlyList<string> ApiRequests { get { lock (apiRequests) return apiRequests.ToArray(); } }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        void Log(string line)
        {
            if (!Quiet) Console.Out.WriteLine(line);
            Logged?.Invoke(line);
        }

        public void Start()
        {
            http.Start();
            tcp.Start();
            Task.Run(WebLoop);
            Task.Run(SocketLoop);
        }

        // ---- web API ----

        async Task WebLoop()
        {
            while (!stopped)
            {
                HttpListenerContext ctx;
                try { ctx = await http.GetContextAsync(); } catch { return; }
                _ = Task.Run(() => HandleWeb(ctx));
            }
        }

        void HandleWeb(HttpListenerContext ctx)
        {
            try
            {
                string apiName = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.TrimStart('/'));
                string body;
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                lock (apiRequests) apiRequests.Add(apiName + " " + body);
                Log("API " + apiName + " " + body);

                string fileName = apiName.Split('/')[0];
                string path = Path.Combine(dataFolder, fileName + ".json");
                string reply, type = "application/json";
                int status = 200;
                if (fileName == "GetClientDetails")
                    reply = "\"" + new Encryption().Encrypt(ClientConfig()) + "\"";
                else if (fileName == "getUpdateLikedHand")
                    reply = ToggleLikedHand(body);
                else if (fileName.Length > 0 && !fileName.Contains("..") && File.Exists(path))
                    reply = File.ReadAllText(path).Replace("{SocketPort}", SocketPort.ToString());
                else
                {
                    status = 404; type = "text/plain";
                    reply = "stand-in server: no data file for API '" + fileName + "'";
                    Log("API " + apiName + " -> 404");
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = type + "; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception ex) { Log("API error " + ex.Message); }
        }

        // A hand liked once is saved ("1"); liked again, it is taken out of the collection ("0").
        string ToggleLikedHand(string body)
        {
            string hand = Regex.Match(body, @"HandNumber=(\d+)").Groups[1].Value;
            lock (likedHands)
            {
                if (likedHands.Add(hand))
                    return "\"1\"";
                likedHands.Remove(hand);
                return "\"0\"";
            }
        }

        // The fields ModCommon.LoadDefaults reads by position after decrypting and splitting on '|'.
        string ClientConfig() => string.Join("|", new[]
        {
            "127.0.0.1", SocketPort.ToString(), "-", ApiBase, "-", ApiBase,
            "http://127.0.0.1:" + WebPort, "N", "-", "N", "-",
        });

        // ---- game socket ----

        async Task SocketLoop()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = await tcp.AcceptTcpClientAsync(); } catch { return; }
                _ = Task.Run(() => HandleClient(client));
            }
        }

        void HandleClient(TcpClient client)
        {
            var stream = client.GetStream();
            var writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
            int id = Interlocked.Increment(ref connections);
            lock (clients) clients.Add(id, writer);
            Log("CONNECT #" + id + " " + client.Client.RemoteEndPoint);
            foreach (string reply in Answers("CONNECT")) Write(writer, reply);
            try
            {
                using (var reader = new StreamReader(stream, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lock (received) received.Add(line);
                        Log("RECV " + line.Replace("\t", " | "));
                        foreach (string reply in Answers(line)) Write(writer, reply);
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException) { }
            finally
            {
                lock (clients) clients.Remove(id);
                client.Close();
                if (!stopped) Log("DISCONNECT");
            }
        }

        // Re-reads the rules file each time, so it can be edited while the server runs.
        IEnumerable<string> Answers(string line)
        {
            if (!File.Exists(rulesFile)) return Enumerable.Empty<string>();
            string[] fields = line.Split('\t');
            var answers = new List<string>();
            foreach (string raw in File.ReadAllLines(rulesFile))
            {
                string rule = raw.TrimEnd('\r');
                int tab = rule.IndexOf('\t');
                if (rule.Length == 0 || rule.StartsWith("#") || tab < 0 || rule.Substring(0, tab) != fields[0]) continue;
                answers.Add(Regex.Replace(rule.Substring(tab + 1), @"\{(\d+)\}", m =>
                {
                    int n = int.Parse(m.Groups[1].Value);
                    return n < fields.Length ? fields[n] : "";
                }));
            }
            return answers;
        }

        void Write(StreamWriter writer, string line)
        {
            try { lock (writer) writer.WriteLine(line); Log("SEND " + line.Replace("\t", " | ")); }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException) { }
        }

        /// <summary>Sends a line to every connection, or with "@n " in front to connection n alone
        /// (numbered from 1 in the order they connected). The line "/close" ends those connections,
        /// as a server going away does.</summary>
        public void Send(string line)
        {
            StreamWriter[] all;
            Match to = Regex.Match(line, @"^@(\d+) ");
            if (to.Success) line = line.Substring(to.Length);
            lock (clients) all = clients.Where(c => !to.Success || c.Key == int.Parse(to.Groups[1].Value)).Select(c => c.Value).ToArray();
            if (line == "/close")
            {
                foreach (var w in all) try { w.BaseStream.Dispose(); } catch { }
                return;
            }
            if (all.Length == 0) Log("SEND (no client connected) " + line.Replace("\t", " | "));
            foreach (var w in all) Write(w, line);
        }

        public void Dispose()
        {
            if (stopped) return;
            stopped = true;
            try { http.Close(); } catch { }
            try { tcp.Stop(); } catch { }
            StreamWriter[] all;
            lock (clients) { all = clients.Values.ToArray(); clients.Clear(); }
            foreach (var w in all) try { w.BaseStream.Dispose(); } catch { }
        }
    }
}
