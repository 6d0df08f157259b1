/*
 * Backs one open Teen Patti table. The constructor copies the lobby row into bindable properties,
 * wires the socket's events and starts connecting without waiting for the connection. Each line
 * the socket delivers is moved to the main thread and routed by its first field into one of four
 * events, so the page handles seat, turn, table-state and remaining commands in separate handlers.
 * MySeatNo and SeatNoForReserve are kept in step with PLAYERINFO and EMPTYSEAT for the signed-in
 * player before the seat event is raised. CloseSocketConnection unhooks the command handler,
 * disconnects and disposes the emoji cooldown timer.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using torvivex.Helpers.SocketHelpers;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Views.GameTables;
using Xamarin.Forms;

namespace torvivex.ViewModels.GameTables
{
    /// <summary>
    /// One open Teen Patti table: its row's values, its own socket to the Teen Patti server, and
    /// the server's lines split into command and fields and handed to the page.
    /// </summary>
    public class TeenPattiGameTableViewModel : ChangePropertyClass
    {
        /// <summary>
        /// Seat commands go to the seats, MOVE to the turn, table-level state to the page; every
        /// other command to the page's command switch.
        /// </summary>
        static readonly string[] PlayerCommands = { "PLAYERINFO", "EMPTYSEAT", "RESERVESEAT", "PLAYERCHIPS", "PLAYERACTION", "PLAYERCARDS" };
        /// <summary>
        /// Membership is tested with Array.IndexOf on the trimmed name, so matching is exact and
        /// case-sensitive: "dealcards" goes to the catch-all event.
        /// </summary>
        static readonly string[] TableCommands = { "RESERVED", "DEALCARDS", "MYCARDS" };

        public event NotifyChildDelegate UpdateGameTable;
        public event NotifyChildDelegate UpdateGameTableMove;
        public event NotifyChildDelegate UpdateGameTableAllCommands;
        public event NotifyChildDelegate UpdateGameTablePlayerCommands;
        /// <summary>
        /// Raised with true both when the socket reports a lost connection and when connecting
        /// throws, each time on the main thread.
        /// </summary>
        public event Action<bool> NoInternetConnection;
        public event Action<bool> SetSeenPlayerAction;
        public event Action<string> SetTableIDAction;

        /// <summary>
        /// Each table has its own client, separate from the lobby socket held on MainUserViewModel.
        /// </summary>
        public AsyncSocketClient objAsyncSocketClient { get; set; } = new AsyncSocketClient();
        public string tableid { get; set; }
        public string GameID { get; set; }
        public string MoneyType { get; set; }
        public double MinStake { get; set; }
        public double MaxStake { get; set; }
        public string MinLimit { get; set; }
        public string MaxLimit { get; set; }
        public double BigBlind { get; set; }
        public double SmallBlind { get; set; }
        public int BigBlindCount { get; set; }
        public int SmallBlindCount { get; set; }
        public string TourneyID { get; set; }
        /// <summary>
        /// -1 means the signed-in player holds no seat here; PLAYERINFO sets it and EMPTYSEAT
        /// resets it in DispatchCommand.
        /// </summary>
        public int MySeatNo { get; set; } = -1;
        /// <summary>
        /// A seat asked for but not yet confirmed, 0 meaning none; PLAYERINFO for this player and
        /// EMPTYSEAT on that seat both clear it.
        /// </summary>
        public int SeatNoForReserve { get; set; }
        public bool isStandup { get; set; }
        public bool isMyCardSeen { get; set; }
        public bool isCloseApplication { get; set; }
        public double TopUpPlayerCredit { get; set; }
        /// <summary>
        /// Starts true so the first emoji can be sent at once; StartEmojiTimer clears it for five
        /// seconds.
        /// </summary>
        public bool IsEmojiTimerEnds { get; set; } = true;

        string _TableNameId, _Blinds, _LevelTime, _RunningLevelTime, _RebuyCount, _TourneyName, _TourenyWinnerName, _TipAmount, _TipImage, _TableBackground;
        public string TableNameId { get => _TableNameId; set => SetProperty(ref _TableNameId, value); }
        public string Blinds { get => _Blinds; set => SetProperty(ref _Blinds, value); }
        public string LevelTime { get => _LevelTime; set => SetProperty(ref _LevelTime, value); }
        public string RunningLevelTime { get => _RunningLevelTime; set => SetProperty(ref _RunningLevelTime, value); }
        public string RebuyCount { get => _RebuyCount; set => SetProperty(ref _RebuyCount, value); }
        public string TourneyName { get => _TourneyName; set => SetProperty(ref _TourneyName, value); }
        public string TourenyWinnerName { get => _TourenyWinnerName; set => SetProperty(ref _TourenyWinnerName, value); }
        public string TipAmount { get => _TipAmount; set => SetProperty(ref _TipAmount, value); }
        public string TipImage { get => _TipImage; set => SetProperty(ref _TipImage, value); }
        public string TableBackground { get => _TableBackground; set => SetProperty(ref _TableBackground, value); }

        float _PotValue;
        int _HandNumber, _WaitListCount;
        public float PotValue { get => _PotValue; set => SetProperty(ref _PotValue, value); }
        public int HandNumber { get => _HandNumber; set => SetProperty(ref _HandNumber, value); }
        /// <summary>
        /// Updated from JOINCOUNT lines in DispatchCommand before the page receives them.
        /// </summary>
        public int WaitListCount { get => _WaitListCount; set => SetProperty(ref _WaitListCount, value); }

        bool _IsMenuVisible, _IsGameTabActive = true, _IsPlayerChipsVisible, _IsStartPlayerVisible;
        public bool IsMenuVisible { get => _IsMenuVisible; set => SetProperty(ref _IsMenuVisible, value); }
        public bool IsGameTabActive { get => _IsGameTabActive; set => SetProperty(ref _IsGameTabActive, value); }
        public bool IsPlayerChipsVisible { get => _IsPlayerChipsVisible; set => SetProperty(ref _IsPlayerChipsVisible, value); }
        public bool IsStartPlayerVisible { get => _IsStartPlayerVisible; set => SetProperty(ref _IsStartPlayerVisible, value); }

        string _EmojiMoverSrc4, _EmojiMoverSrc5, _EmojiMoverSrc6, _EmojiMoverSrc7, _EmojiMoverSrc8, _EmojiMoverSrc9, _EmojiMoverSrc10;
        public string EmojiMoverSrc4 { get => _EmojiMoverSrc4; set => SetProperty(ref _EmojiMoverSrc4, value); }
        public string EmojiMoverSrc5 { get => _EmojiMoverSrc5; set => SetProperty(ref _EmojiMoverSrc5, value); }
        public string EmojiMoverSrc6 { get => _EmojiMoverSrc6; set => SetProperty(ref _EmojiMoverSrc6, value); }
        public string EmojiMoverSrc7 { get => _EmojiMoverSrc7; set => SetProperty(ref _EmojiMoverSrc7, value); }
        public string EmojiMoverSrc8 { get => _EmojiMoverSrc8; set => SetProperty(ref _EmojiMoverSrc8, value); }
        public string EmojiMoverSrc9 { get => _EmojiMoverSrc9; set => SetProperty(ref _EmojiMoverSrc9, value); }
        public string EmojiMoverSrc10 { get => _EmojiMoverSrc10; set => SetProperty(ref _EmojiMoverSrc10, value); }

        /// <summary>
        /// 250 by default; SetAnimationDuration switches it between 250 and 100.
        /// </summary>
        uint AnimationDuration = 250;
        /// <summary>
        /// A System.Timers.Timer, so Elapsed fires on a thread-pool thread, not on the main thread.
        /// </summary>
        Timer EmojiTimer;

        /// <summary>
        /// Takes the values of the table row the lobby passed and connects the table's socket: the
        /// Teen Patti server, or a tournament table's own server.
        /// </summary>
        public TeenPattiGameTableViewModel(dynamic objTable)
        {
            try
            {
                // objTable is dynamic, so each member is looked up at run time; a missing member
                // throws, and the catch below leaves the remaining fields unset and the socket
                // unconnected.
                tableid = Convert.ToString(objTable.tableid);
                GameID = Convert.ToString(objTable.GameID);
                MoneyType = Convert.ToString(objTable.MoneyType);
                MinStake = Convert.ToDouble(objTable.MinStake);
                MaxStake = Convert.ToDouble(objTable.MaxStake);
                MinLimit = Convert.ToString(objTable.MinLimit);
                MaxLimit = Convert.ToString(objTable.MaxLimit);
                // The row's single Boot amount fills both blind values.
                BigBlind = SmallBlind = Convert.ToDouble(objTable.Boot);
                Blinds = Convert.ToString(objTable.Blinds);
                // A row with TableName "Gold" and tableid "12" shows "Gold (12)".
                TableNameId = string.Format("{0} ({1})", objTable.TableName, tableid);
                // Handlers are attached before connecting, so a line or a loss that arrives right
                // after the connection is not missed.
                objAsyncSocketClient.CommandReceived += OnCommandReceived;
                objAsyncSocketClient.ConnectionLost += () => Device.BeginInvokeOnMainThread(() => NoInternetConnection?.Invoke(true));
                // A tournament table plays on its tournament's server.
                if (objTable is Lobby.GameLobbyViewModel.ActiveTableTabModel { IsTourney: true } Tourney)
                {
                    // These values come from the typed row rather than through dynamic lookup.
                    TourneyID = Tourney.Tournamentid.ToString();
                    TourneyName = Tourney.TournamentName;
                    // Host and port are passed as a two-element array, host first, in the same
                    // shape GetServerIPPort returns.
                    ConnectSocket(new[] { Tourney.TourneyIP, Tourney.TourneyPORT });
                }
                else
                    ConnectSocket(ModCommon.GetServerIPPort(GameType.TEENPATTI));
            }
            catch (Exception ex)
            {
                // Only logged; for a failure here the page receives no NoInternetConnection
                // signal.
                ModCommon.TraceLog("Error TeenPattiGameTableViewModel " + ex.Message);
            }
        }

        /// <summary>
        /// async void lets the constructor start the connection without awaiting it; failures are
        /// caught here, so none escape unobserved.
        /// </summary>
        async void ConnectSocket(string[] IPPort)
        {
            try
            {
                // IPPort[0] is the host and IPPort[1] the port as text; port text that is not a
                // number throws into the catch below.
                await objAsyncSocketClient.Connect(IPPort[0], Convert.ToInt32(IPPort[1]));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TeenPattiGameTableViewModel-ConnectSocket " + ex.Message);
                Device.BeginInvokeOnMainThread(() => NoInternetConnection?.Invoke(true));
            }
        }

        /// <summary>
        /// Runs on the socket's reading thread; the page is updated on the main thread, one line
        /// after another in the order they came.
        /// </summary>
        void OnCommandReceived(string[] cmdArray)
        {
            Device.BeginInvokeOnMainThread(() => DispatchCommand(cmdArray));
        }

        internal void DispatchCommand(string[] cmdArray)
        {
            try
            {
                // The first field is the command name, trimmed; a line with an empty name is
                // logged and dropped.
                string Command = cmdArray[0].Trim();
                if (Command.Length == 0)
                {
                    ModCommon.TraceLog("TeenPattiGameTableViewModel skipped a line with no command");
                    return;
                }
                if (Array.IndexOf(PlayerCommands, Command) >= 0)
                {
                    // Seat commands carry the seat number in field 1; a seat that is not a number
                    // throws, and the whole line is logged and dropped.
                    int SeatNo = Convert.ToInt32(cmdArray[1]);
                    // Field 2 is compared with the signed-in login ignoring case, so "ABC" matches
                    // "abc"; a match means this player is now seated, and any pending reservation
                    // is cleared.
                    if (Command == "PLAYERINFO" && cmdArray[2].Trim().ToUpper() == App.objMainUserViewModel.UserEmail.ToUpper())
                    {
                        MySeatNo = SeatNo;
                        SeatNoForReserve = 0;
                    }
                    else if (Command == "EMPTYSEAT" && (SeatNo == MySeatNo || SeatNo == SeatNoForReserve))
                    {
                        // With MySeatNo 3 and SeatNoForReserve 5, EMPTYSEAT 5 clears only the
                        // reservation and keeps seat 3; EMPTYSEAT 3 sets MySeatNo to -1.
                        MySeatNo = SeatNo == MySeatNo ? -1 : MySeatNo;
                        SeatNoForReserve = 0;
                    }
                    // Raised after the seat state above is updated, so handlers already see the
                    // new MySeatNo.
                    UpdateGameTablePlayerCommands?.Invoke(new CmdEventArgs(SeatNo, Command, cmdArray));
                }
                else if (Command == "MOVE")
                    UpdateGameTableMove?.Invoke(new CmdEventArgs(Convert.ToInt32(cmdArray[1]), Command, cmdArray));
                else if (Array.IndexOf(TableCommands, Command) >= 0)
                    UpdateGameTable?.Invoke(new CmdEventArgs(0, Command, cmdArray));
                else
                {
                    // JOINCOUNT's count is stored for binding and the line is still passed on to
                    // the page.
                    if (Command == "JOINCOUNT")
                        WaitListCount = Convert.ToInt32(cmdArray[1]);
                    UpdateGameTableAllCommands?.Invoke(new CmdEventArgs(0, Command, cmdArray));
                }
            }
            catch (Exception ex)
            {
                // The whole line is logged so a malformed one can be matched with its fields; a
                // line missing a needed field also ends here.
                ModCommon.TraceLog("Error TeenPattiGameTableViewModel-DispatchCommand " + string.Join(" ", cmdArray) + " " + ex.Message);
            }
        }

        public void SetAnimationDuration(bool IsFast)
        {
            AnimationDuration = IsFast ? 100u : 250u;
        }

        /// <summary>
        /// Emojis to other players may be sent once every five seconds.
        /// </summary>
        public void StartEmojiTimer()
        {
            // The flag is cleared first, so sending is blocked from this call on; calling again
            // replaces the earlier timer and restarts the full five seconds.
            IsEmojiTimerEnds = false;
            EmojiTimer?.Dispose();
            // AutoReset false makes the timer fire only once.
            EmojiTimer = new Timer(5000) { AutoReset = false };
            // Runs on a thread-pool thread; the flag is a plain property without SetProperty, so
            // no change notice is raised.
            EmojiTimer.Elapsed += (sender, e) => { IsEmojiTimerEnds = true; };
            EmojiTimer.Start();
        }

        public void CloseSocketConnection()
        {
            try
            {
                // Unhooked before disconnecting, so no further lines from the socket reach
                // DispatchCommand; lines already queued on the main thread still run.
                objAsyncSocketClient.CommandReceived -= OnCommandReceived;
                objAsyncSocketClient.Disconnect();
                // Disposing stops a pending cooldown; IsEmojiTimerEnds keeps its current value.
                EmojiTimer?.Dispose();
            }
            catch (Exception ex)
            {
                // If a step throws, the steps after it in the try block are skipped.
                ModCommon.TraceLog("Error TeenPattiGameTableViewModel-CloseSocketConnection " + ex.Message);
            }
        }
    }
}
