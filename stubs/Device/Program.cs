// Stands in for the phone's start: runs the server stand-in (unless --api names one), points the app
// at it, starts the app on the phone's main thread and turns typed lines into touches on the screen.
using System;
using System.IO;
using System.Threading;
using torvivex;
using torvivex.UtilityClasses;
using TorvivexServer;

namespace TorvivexPhone
{
    public static class Program
    {
        const string Usage = "options: --data <folder> --rules <file> --api <url> --table-port <port> --email <e-mail> --password <pw>";
        const string Help = "commands: show | tap <#n|name|text> | type <#n|name> <text> | pick <#n|name> <row> | pull <list> | rotate <#n|name> | script <#n|name> <text> | file [path] | back | notify <message> | server <line> | quit";

        static int Main(string[] args)
        {
            string data = null, rules = null, api = null, tablePort = null;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (value == null ? "" : args[i])
                {
                    case "--data": data = value; break;
                    case "--rules": rules = value; break;
                    case "--api": api = value; break;
                    case "--table-port": tablePort = value; break;
                    // As a phone that signed in earlier, the account is in the app's saved settings.
                    case "--email": SettingsImplementationChanges.UserEmail = value; break;
                    case "--password": SettingsImplementationChanges.Password = value; break;
                    default: Console.WriteLine("[phone] bad option " + args[i] + "; " + Usage); return 2;
                }
            }
            GameServer server = null;
            if (api == null)
            {
                string root = RepoRoot(Directory.GetCurrentDirectory()) ?? RepoRoot(AppContext.BaseDirectory);
                if ((data == null || rules == null) && root == null)
                {
                    Console.WriteLine("[phone] no torvivex.sln above here to find the server's data; give --data and --rules");
                    return 2;
                }
                data = Path.GetFullPath(data ?? Path.Combine(root, "stubs", "Server", "data"));
                rules = Path.GetFullPath(rules ?? Path.Combine(root, "stubs", "Server", "rules.txt"));
                server = new GameServer(data, rules) { Quiet = true };
                server.Logged += line => Console.WriteLine("[server] " + line);
                server.Start();
                api = server.ApiBase;
                Console.WriteLine("[phone] server stand-in at " + api + ", socket port " + server.SocketPort + " (data " + data + ")");
            }
            // The app must never reach the addresses ModCommon names: both API bases and the Teen
            // Patti tables' socket go to the stand-in.
            ModCommon.TEENPATTIIP_ADDRESS = "127.0.0.1";
            ModCommon.TEENPATTIPORT = tablePort ?? server?.SocketPort.ToString() ?? ModCommon.TEENPATTIPORT;
            ModCommon.MainAPIService_URL = api;
            ModCommon.WebAPi = api;
            Console.WriteLine("[phone] the app's API base: " + api + ", account " + SettingsImplementationChanges.UserEmail);
            Phone.Start();
            Plugin.Media.CrossMedia.GalleryOpened += () => Console.WriteLine("[phone] the gallery is open: file <path> hands over a photo, file alone cancels");
            Act(() => Screen.Launch(new torvivex.App()));
            Print();
            for (string line; (line = Prompt()) != null;)
            {
                line = line.Trim();
                string command = line.Split(' ')[0].ToLowerInvariant(), rest = line.Substring(command.Length).Trim();
                string target = rest.Split(' ')[0], after = rest.Substring(target.Length).Trim();
                if (command == "quit" || command == "exit") break;
                else if (command == "" || command == "show") { }
                else if (command == "tap" && rest != "") Act(() => Screen.Tap(rest));
                else if (command == "type" && target != "") Act(() => Screen.Type(target, after));
                else if (command == "pick" && int.TryParse(after, out int row)) Act(() => Screen.Pick(target, row));
                else if (command == "back") Act(Screen.Back);
                else if (command == "pull" && rest != "") Act(() => Screen.Pull(rest));
                else if (command == "rotate" && rest != "") Act(() => Screen.Rotate(rest));
                else if (command == "script" && target != "") Act(() => Screen.Script(target, after));
                // The open gallery's answer: the photo the user names, or none (cancelled).
                else if (command == "file") Act(() => { if (!Plugin.Media.CrossMedia.Answer(rest)) Console.WriteLine("[phone] no gallery is open"); });
                // A notification the user answered reaches the app as a message sent by a string.
                else if (command == "notify" && rest != "") Act(() => Xamarin.Forms.MessagingCenter.Send(rest, rest));
                else if (command == "server" && server == null) Console.WriteLine("[phone] no server stand-in runs here (--api was given)");
                else if (command == "server") server.Send(rest.Replace("\\t", "\t"));
                else { Console.WriteLine("[phone] " + Help); continue; }
                Print();
            }
            Console.WriteLine("[phone] bye");
            server?.Dispose();
            return 0;
        }

        static string RepoRoot(string dir)
        {
            for (var d = new DirectoryInfo(dir); d != null; d = d.Parent)
                if (File.Exists(Path.Combine(d.FullName, "torvivex.sln")))
                    return d.FullName;
            return null;
        }

        static string Prompt()
        {
            Console.Write("> ");
            string line = Console.ReadLine();
            if (line != null && Console.IsInputRedirected) Console.WriteLine(line);
            return line;
        }

        /// <summary>Runs a touch on the main thread; whatever it throws becomes one line.</summary>
        static void Act(Action action)
        {
            try
            {
                Phone.Run(action);
            }
            catch (Exception ex)
            {
                Console.WriteLine("[phone] " + (ex is ScreenException ? "" : ex.GetType().Name + ": ") + ex.Message.Replace(Environment.NewLine, " "));
            }
        }

        /// <summary>Lets queued work (replies, socket lines, timers due now) run, then prints the screen.</summary>
        static void Print()
        {
            string text = null;
            Act(() => { });
            Thread.Sleep(150);
            Act(() => text = Screen.Render());
            Console.Write(text);
        }
    }
}
