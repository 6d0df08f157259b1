using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Helpers.SocketHelpers
{
    /// <summary>
    /// Connection to a game server socket. Commands are tab-separated fields ending in a newline;
    /// SendCommand writes one as it is, and each line read is split on tabs and handed on through
    /// CommandReceived, on the reading thread. A connection that ends other than by Disconnect
    /// raises ConnectionLost.
    /// </summary>
    public class AsyncSocketClient
    {
        TcpClient ObjTcpClient;
        NetworkStream ObjStream;
        readonly object SendLock = new object();

        public ICommand SendCommand { get; }

        public event Action<string[]> CommandReceived;

        public event Action ConnectionLost;

        public bool IsConnected => ObjTcpClient != null && ObjTcpClient.Connected;

        public AsyncSocketClient()
        {
            SendCommand = new Command<string>(Send);
        }

        public async Task Connect(string Host, int Port)
        {
            ObjTcpClient = new TcpClient();
            await ObjTcpClient.ConnectAsync(Host, Port);
            ObjStream = ObjTcpClient.GetStream();
            _ = Task.Run(ReadCommands);
        }

        void Send(string Command)
        {
            // A line for a socket that never connected or was closed is dropped, as a lost
            // connection drops it.
            if (!IsConnected)
                return;
            byte[] Data = Encoding.UTF8.GetBytes(Command);
            lock (SendLock)
            {
                ObjStream.Write(Data, 0, Data.Length);
            }
        }

        async Task ReadCommands()
        {
            try
            {
                using (StreamReader ObjReader = new StreamReader(ObjStream, Encoding.UTF8))
                {
                    string Line;
                    while ((Line = await ObjReader.ReadLineAsync()) != null)
                    {
                        if (Line.Length > 0)
                            CommandReceived?.Invoke(Line.Split('\t'));
                    }
                }
            }
            catch (Exception ex)
            {
                // A read cut short by Disconnect is the end of the session, not an error.
                if (ObjTcpClient != null)
                    ModCommon.ConsoleWriteLine("Error AsyncSocketClient-ReadCommands " + ex.Message);
            }
            if (ObjTcpClient != null)
                ConnectionLost?.Invoke();
        }

        public void Disconnect()
        {
            TcpClient ObjClient = ObjTcpClient;
            ObjTcpClient = null;
            ObjClient?.Close();
        }
    }
}
