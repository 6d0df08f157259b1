/*
 * Starts the player's session and owns the app's navigation. StartSession loads the settings and
 * game list, connects the main socket with the saved e-mail and password, subscribes to
 * MessagingCenter messages, asks for balances every 30 seconds and shows the cash-game lobby. Open
 * game tables are kept in a dictionary keyed by table id, or by "Tournamentid-tableid" for
 * tournament tables, and one of them is the front table. Messages open, switch, re-key and close
 * these tables, and ShowGameTable shows the front table as a modal page over the lobby. Logout
 * closes every table, disconnects the socket and clears the saved password.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.Utility;
using torvivex.ViewModels;
using torvivex.ViewModels.Lobby;
using torvivex.Views.Cashier;
using torvivex.Views.CommanPages;
using torvivex.Views.GameTables;
using torvivex.Views.Lobby;
using torvivex.Views.Profile;
using Xamarin.Forms;

namespace torvivex
{
    public class App : Application
    {
        /// <summary>
        /// Set by the constructor, so it points at the running app.
        /// </summary>
        public static App Instance;
        /// <summary>
        /// Assigned only in StartSession. SendCreditInfo dereferences it, so a call before that
        /// point throws.
        /// </summary>
        public static MainUserViewModel objMainUserViewModel;
        public static List<PlayerCards> PlayerCardsList = new List<PlayerCards>();
        /// <summary>
        /// The player's favourite games; entry 0 is the favourite cash-game variant the career
        /// menu saves.
        /// </summary>
        public static List<FavouriteGame> Favlist = new List<FavouriteGame> { new FavouriteGame() };
        public static IpadLoginInfo IpadLoginData;
        public static bool isFreshCoins;
        public static string CurrentLobby;
        /// <summary>
        /// The KYC upload popup while it is open.
        /// </summary>
        public UploadKYCDocument UploadKYCPopup;
        public static string Near_Expiry_Date = "";
        /// <summary>
        /// Created on the first OpenCashierPage message and reused by every later one.
        /// </summary>
        CashierWebView ObjCashierWebView;
        /// <summary>
        /// Holds the same keys as ModCommon.ActiveGameList, which maps each key to its game id.
        /// Open, re-key and close update both.
        /// </summary>
        readonly Dictionary<string, TeenPattiGameTableView> GameTables = new Dictionary<string, TeenPattiGameTableView>();
        /// <summary>
        /// The table in front. It is null when no table is open or none has been chosen.
        /// </summary>
        TeenPattiGameTableView CurrentGameTable;

        /// <summary>
        /// Display scale factor: design sizes are multiplied by it.
        /// </summary>
        public static double DSF = 1;
        public static double DisplayScaleX = 1;
        public static double DisplayScaleY = 1;
        public static double DefaultFontSize8 = 8;
        public static double DefaultFontSize10 = 10;
        public static double DefaultFontSize11 = 11;
        public static double DefaultFontSize12 = 12;
        public static double DefaultFontSize13 = 13;
        public static double DefaultFontSize14 = 14;
        public static double DefaultFontSize15 = 15;
        public static double DefaultFontSize16 = 16;
        public static double DefaultFontSize18 = 18;
        public static double DefaultFontSize19 = 19;
        public static double DefaultFontSize20 = 20;
        public static double DefaultFontSize25 = 25;

        /// <summary>
        /// The three control templates are registered by key, and each one builds its bar whenever
        /// it is applied to a page.
        /// </summary>
        public App()
        {
            Instance = this;
            Resources = new ResourceDictionary
            {
                { "NavigationBarTemplate", new ControlTemplate(CreateNavigationBar) },
                { "NavigationBarTemplateCashier", new ControlTemplate(CashierNavigationBars.CreateCashierBar) },
                { "NavigationBarPaymentGateway", new ControlTemplate(CashierNavigationBars.CreatePaymentGatewayBar) }
            };
            // A spinner shows until StartSession shows the lobby. If the session fails, the
            // spinner stays, because errors are only logged.
            MainPage = new ContentPage { Content = new ActivityIndicator { IsRunning = true } };
        }

        /// <summary>
        /// StartSession catches its own exceptions, so none escape this async void handler.
        /// </summary>
        protected override async void OnStart()
        {
            await StartSession();
        }

        /// <summary>
        /// Loads the server configuration, this device's address and the game list, connects the
        /// player's main socket and asks for the balances, then shows the cash-game lobby.
        /// </summary>
        public async Task StartSession()
        {
            try
            {
                // Defaults and server settings load first because Connect below reads
                // ModCommon.IP_ADDRESS and PORT.
                ModCommon.SetDefaultValues();
                await ModCommon.LoadDefaults();
                await ModCommon.GetMyIPAddress();
                await ModCommon.GetGameList();

                objMainUserViewModel = new MainUserViewModel
                {
                    UserEmail = SettingsImplementationChanges.UserEmail,
                    Password = SettingsImplementationChanges.Password
                };
                // Connect is awaited, so a failed connection skips the login flag, the
                // subscriptions, the timer and the lobby.
                await objMainUserViewModel.objAsyncSocketClient.Connect(ModCommon.IP_ADDRESS, ModCommon.PORT);
                ModCommon.IsUserLogin = true;
                SubscribeMessages();
                // Balances are requested once now and then every 30 seconds by the timer.
                SendCreditInfo();
                ModCommon.CreditInfoTimer = new SharedTimer(TimeSpan.FromSeconds(30), SendCreditInfo);
                ShowCashGameLobby();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error App-StartSession " + ex.Message);
            }
        }

        static void SendCreditInfo()
        {
            // The server reads newline-terminated text commands.
            objMainUserViewModel.objAsyncSocketClient.SendCommand.Execute("CREDITINFO\n");
        }

        /// <summary>
        /// Asks the server for fresh balances (chips and tickets).
        /// </summary>
        public static void OnWoozerTicketHOD(bool IsShowLoader)
        {
            try
            {
                // Only the CREDITINFO request is sent. A failure to send is logged.
                SendCreditInfo();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error App-OnWoozerTicketHOD " + ex.Message);
            }
        }

        /// <summary>
        /// Closes the popup on top (the KYC upload).
        /// </summary>
        public static async void CloseTopPopup()
        {
            try
            {
                // PopAsync removes only the topmost popup page.
                await PopupNavigation.Instance.PopAsync();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error App-CloseTopPopup " + ex.Message);
            }
        }

        public static double ConvertWidthPixelsToDp(int Pixels)
        {
            // Device pixels are divided by the device's scaling factor, so 1080 px at a factor of
            // 3 gives 360 dp.
            return Pixels / Device.Info.ScalingFactor;
        }

        public static double ConvertHeightPixelsToDp(int Pixels)
        {
            // Uses the same factor as the width conversion.
            return Pixels / Device.Info.ScalingFactor;
        }

        void ShowCashGameLobby()
        {
            // CurrentLobby records which screen is showing.
            CurrentLobby = Constants.SCREEN_LOBBY_PAGE;
            // The lobby is wrapped in a NavigationPage because ShowPage, UpdateWatchers and
            // RefreshMTTList read its RootPage.
            ShowPage(new NavigationPage(new NewGameLobby()));
        }

        void ShowTourneyLobby()
        {
            CurrentLobby = Constants.SCREEN_TOURNEY_PAGE;
            ShowPage(new NavigationPage(new NewTourneyLobby()));
        }

        /// <summary>
        /// Shows a page in place of the one on screen, whose timers stop.
        /// </summary>
        void ShowPage(Page ObjPage)
        {
            ((MainPage as NavigationPage)?.RootPage as IDisposable)?.Dispose();
            // The old root page is disposed first if it implements IDisposable. The startup
            // spinner is not a NavigationPage, so nothing is disposed the first time.
            MainPage = ObjPage;
        }

        void SubscribeMessages()
        {
            // A new invoker is made on every call, and its UpdateMultiTable event opens tables
            // through OpenGameTable.
            ModCommon.ImplemultiTable = new ObjInvokeGameTable();
            ModCommon.ImplemultiTable.UpdateMultiTable += OpenGameTable;
            // Every subscription expects App as the sender type and is tied to this instance.
            MessagingCenter.Subscribe<App, bool>(this, "ShowTableGameTable", (s, IsShow) => ShowGameTable(IsShow));
            MessagingCenter.Subscribe<App, string>(this, "CloseTab", (s, TableId) => CloseGameTable(TableId));
            MessagingCenter.Subscribe<App, string>(this, "CardTabInfo", (s, TableId) =>
            {
                // An unknown table id is ignored, so the front table does not change.
                if (GameTables.TryGetValue(TableId, out TeenPattiGameTableView ObjGameTable))
                {
                    CurrentGameTable = ObjGameTable;
                    ShowGameTable(true);
                }
            });
            MessagingCenter.Subscribe<App, string[]>(this, "OPENTOURNAMENTTABLE", async (s, TableData) => await OpenTournamentTable(TableData));
            // A tournament table moved by its server keeps its page under the new "Tournamentid-tableid".
            MessagingCenter.Subscribe<App, string[]>(this, "CHANGETABLEID", (s, TableIds) =>
            {
                // If the old key is missing, nothing moves in that collection. ActiveGameList is
                // re-keyed separately, so either collection can move without the other.
                if (GameTables.Remove(TableIds[0], out TeenPattiGameTableView ObjGameTable))
                    GameTables[TableIds[1]] = ObjGameTable;
                if (ModCommon.ActiveGameList.TryRemove(TableIds[0], out int GameId))
                    ModCommon.ActiveGameList[TableIds[1]] = GameId;
            });
            // A header change only refreshes the balances.
            MessagingCenter.Subscribe<App>(this, "ChangeTopHeader", s => SendCreditInfo());
            MessagingCenter.Subscribe<App>(this, "SETCASHGAMEPAGE", s => ShowCashGameLobby());
            MessagingCenter.Subscribe<App>(this, "SETTURNIESPAGE", s => ShowTourneyLobby());
            // A tournament table watched or left joins or leaves the lobby's watchers and its count.
            MessagingCenter.Subscribe<App, TournamentInfo>(this, "AddTourneyWatcherTables", (s, Tourney) => UpdateWatchers(ObjLobby => ObjLobby.AddWatcherTourney(Tourney)));
            MessagingCenter.Subscribe<App, string>(this, "RemoveTourneyWatcherTables", (s, TableKey) => UpdateWatchers(ObjLobby => ObjLobby.CloseWatcherFromTable(TableKey)));
            // The tournament list reloads only while the tournament lobby is the root page.
            MessagingCenter.Subscribe<App>(this, "RefreshMTTList", s => ((MainPage as NavigationPage)?.RootPage as NewTourneyLobby)?.LoadTourneyList());
            MessagingCenter.Subscribe<App>(this, "OpenCashierPage", async s =>
            {
                CurrentLobby = Constants.SCREEN_CASHIER_PAGE;
                ObjCashierWebView = ObjCashierWebView ?? new CashierWebView();
                // The cashier page is pushed only when it is not already on the stack, so repeated
                // opens do not add duplicates. The message that follows is sent either way.
                if (!MainPage.Navigation.NavigationStack.Contains(ObjCashierWebView))
                    await MainPage.Navigation.PushAsync(ObjCashierWebView);
                MessagingCenter.Send(this, "SetCahierViewCashierPage");
            });
            MessagingCenter.Subscribe<App>(this, "SETPROFILEPAGE", async s =>
            {
                CurrentLobby = Constants.SCREEN_PROFILE_PAGE;
                // A new profile page is pushed on each message.
                await MainPage.Navigation.PushAsync(new ProfilePage());
            });
            MessagingCenter.Subscribe<App>(this, "AddLoadingPage", async s => await ModCommon.ShowGamePageLoading());
            MessagingCenter.Subscribe<App>(this, "RemoveLoadingPage", async s => await ModCommon.ClosePopupPage());
            // The game-table loading messages make the same calls as the lobby ones above.
            MessagingCenter.Subscribe<App>(this, "AddGameLoadingPage", async s => await ModCommon.ShowGamePageLoading());
            MessagingCenter.Subscribe<App>(this, "RemoveGameLoadingPage", async s => await ModCommon.ClosePopupPage());
            MessagingCenter.Subscribe<App, string>(this, "ShowLogoutPage", async (s, UserEmail) =>
            {
                var ObjConfirm = new ConfirmationPage();
                // Logout runs when the confirmation popup raises PopupClose. Logout is
                // synchronous, so a completed task is returned.
                ObjConfirm.PopupClose += () => { Logout(); return Task.CompletedTask; };
                await PopupNavigation.Instance.PushAsync(ObjConfirm);
            });
            MessagingCenter.Subscribe<App, string[]>(this, "OPENVISUALIZERFILTER", async (s, Data) => await PopupNavigation.Instance.PushAsync(new Views.CocossharpGameTable.POPUPPAGES.SelectHandForVisualizer()));
        }

        async void UpdateWatchers(Action<GameLobbyViewModel> Update)
        {
            // Nothing happens unless the root page's BindingContext is a GameLobbyViewModel.
            // Afterwards the active-table count is reloaded.
            if ((MainPage as NavigationPage)?.RootPage.BindingContext is GameLobbyViewModel ObjLobby)
            {
                Update(ObjLobby);
                await ObjLobby.GetActiveTablesCount();
            }
        }

        /// <summary>
        /// A table chosen in a lobby joins the open tables and comes to the front; a table already
        /// open is brought back as it is. A tournament table is known as "Tournamentid-tableid",
        /// the key its CloseTab names.
        /// </summary>
        Task OpenGameTable(object TableData)
        {
            // The data is read dynamically, so any object with tableid and GameID members can be
            // passed.
            dynamic ObjTable = TableData;
            // A tournament with Tournamentid 12 and tableid "7" gets the key "12-7". A cash table
            // uses its tableid as it is.
            string TableKey = TableData is GameLobbyViewModel.ActiveTableTabModel { IsTourney: true } Tourney ? Tourney.Tournamentid + "-" + Tourney.tableid : (string)ObjTable.tableid;
            // A non-numeric GameID throws here, before the table is stored.
            ModCommon.ActiveGameList[TableKey] = Convert.ToInt32(ObjTable.GameID);
            // On a miss, TryGetValue sets CurrentGameTable to null, and the new view replaces it
            // in the same step. On a hit, the existing view becomes the front table unchanged.
            if (!GameTables.TryGetValue(TableKey, out CurrentGameTable))
                GameTables[TableKey] = CurrentGameTable = new TeenPattiGameTableView(TableData);
            // Nothing is shown here. Callers such as OpenTournamentTable call ShowGameTable
            // afterwards.
            return Task.CompletedTask;
        }

        /// <summary>
        /// A tournament table to join: [0] tournament id, [1] tournament name, [2] table name,
        /// [3] table id, [4] money type, [5] game id, [6] limit, [7] server address, [8] port,
        /// [9] tournament type, [10] game type, [11] seats. It opens in front of the lobby.
        /// </summary>
        async Task OpenTournamentTable(string[] TableData)
        {
            try
            {
                // Fewer than 12 entries or a non-numeric tournament id throws. The catch below
                // logs it, and no table opens.
                await OpenGameTable(new GameLobbyViewModel.ActiveTableTabModel
                {
                    IsTourney = true,
                    Tournamentid = Convert.ToInt32(TableData[0]),
                    TournamentName = TableData[1],
                    TableName = TableData[2],
                    tableid = TableData[3],
                    MoneyType = TableData[4],
                    GameID = TableData[5],
                    Limit = TableData[6],
                    TourneyIP = TableData[7],
                    TourneyPORT = TableData[8],
                    TournamentType = TableData[9],
                    GameType = TableData[10],
                    MaxPlayers = TableData[11]
                });
                ShowGameTable(true);
                // The loading popup is closed only after the table is shown.
                await ModCommon.ClosePopupPage();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error App OpenTournamentTable " + ex.Message);
            }
        }

        /// <summary>
        /// The table in front is shown over the lobby, or the lobby alone; only the table in front
        /// has its tab highlighted and takes touches.
        /// </summary>
        async void ShowGameTable(bool IsShow)
        {
            try
            {
                // The flag is set before any table or page changes.
                ModCommon.IsGameTableOpen = IsShow;
                foreach (TeenPattiGameTableView ObjGameTable in GameTables.Values)
                {
                    // Each open table is told whether it is on top, so only the front one is
                    // highlighted.
                    if (IsShow && ObjGameTable == CurrentGameTable)
                        ObjGameTable.ChangeSetTopTable();
                    else
                        ObjGameTable.ChangeHideTopTable();
                }
                INavigation ObjNavigation = MainPage.Navigation;
                // The top modal page is popped without animation, so the next push replaces the
                // shown table instead of stacking on it.
                if (ObjNavigation.ModalStack.Count > 0)
                    await ObjNavigation.PopModalAsync(false);
                // When IsShow is false or no table exists, only the pop happens and the lobby
                // shows.
                if (IsShow && CurrentGameTable != null)
                    await ObjNavigation.PushModalAsync(CurrentGameTable, false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error App ShowGameTable " + ex.Message);
            }
        }

        /// <summary>
        /// A closed table leaves the open tables; if it was in front, the lobby shows.
        /// </summary>
        void CloseGameTable(string TableId)
        {
            // The game-list entry is removed even if no table page is stored under this id.
            ModCommon.ActiveGameList.TryRemove(TableId, out _);
            if (GameTables.Remove(TableId, out TeenPattiGameTableView ObjGameTable))
            {
                // The closed view is disposed before a new front table is chosen.
                ObjGameTable.Dispose();
                if (ObjGameTable == CurrentGameTable)
                {
                    // The first remaining table in dictionary order becomes the front table, or
                    // null when none remain. The lobby shows until a table is brought forward
                    // again.
                    CurrentGameTable = GameTables.Values.FirstOrDefault();
                    ShowGameTable(false);
                }
            }
        }

        void Logout()
        {
            // The keys are copied first because CloseGameTable removes entries from GameTables
            // during the loop.
            foreach (string TableId in GameTables.Keys.ToList())
                CloseGameTable(TableId);
            ModCommon.UnsubscribeMessage();
            objMainUserViewModel.objAsyncSocketClient.Disconnect();
            // Only the password is cleared. The saved e-mail stays.
            SettingsImplementationChanges.Password = "";
            ShowPage(new ContentPage { Content = new Label { Text = "You have logged out.", HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center } });
        }

        /// <summary>
        /// The lobby's top bar: the player's balances, the count of the player's open tables and the
        /// key of the lobby menu, over the page's content.
        /// </summary>
        static View CreateNavigationBar()
        {
            var lblBalance = new Label { TextColor = Color.White, VerticalOptions = LayoutOptions.Center };
            // The two balances fill the format in order, so 500 and 20 read "Chips: 500  Cash:
            // 20".
            lblBalance.SetBinding(Label.TextProperty, new MultiBinding
            {
                Bindings = { new Binding("PlayerPlayChip", source: objMainUserViewModel), new Binding("PlayerChip", source: objMainUserViewModel) },
                StringFormat = "Chips: {0}  Cash: {1}"
            });
            var lblActiveTables = new Label { TextColor = Color.White, VerticalOptions = LayoutOptions.Center };
            // TemplateBinding reads ActiveTableCount from the templated page's BindingContext.
            lblActiveTables.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.ActiveTableCount", stringFormat: "My Tables: {0}"));
            var imgMenu = new Image { Source = "icon_menu", WidthRequest = 40, HeightRequest = 40 };
            var ObjMenuTap = new TapGestureRecognizer();
            ObjMenuTap.Tapped += (s, e) =>
            {
                Element ObjParent = (Element)s;
                // The loop climbs the parent chain from the tapped image to the first
                // IMenuContainerPage. If there is none, the tap does nothing.
                while (ObjParent != null && !(ObjParent is IMenuContainerPage))
                    ObjParent = ObjParent.Parent;
                if (ObjParent is IMenuContainerPage ObjPage)
                    (ObjPage.IsShown ? ObjPage.HideMenuAction : ObjPage.ShowMenuAction)();
            };
            imgMenu.GestureRecognizers.Add(ObjMenuTap);
            return WithContent(NewNavigationBar(imgMenu, lblBalance, lblActiveTables));
        }

        /// <summary>
        /// A dark bar across the top: a key on the left, the middle filling the rest, and an
        /// optional view on the right.
        /// </summary>
        internal static Grid NewNavigationBar(View Left, View Middle, View Right = null)
        {
            var ObjBar = new Grid { BackgroundColor = Color.FromHex("#101010"), Padding = new Thickness(10, 5) };
            // The left and right columns size to their views, and the middle column takes the
            // remaining width.
            ObjBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ObjBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            ObjBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            ObjBar.Children.Add(Left, 0, 0);
            ObjBar.Children.Add(Middle, 1, 0);
            if (Right != null)
                ObjBar.Children.Add(Right, 2, 0);
            return ObjBar;
        }

        /// <summary>
        /// A control template's layout: the bar over the page's own content.
        /// </summary>
        internal static View WithContent(View ObjBar)
        {
            var ObjLayout = new Grid { RowSpacing = 0 };
            // The bar's row sizes to the bar, and the ContentPresenter row takes the rest, where
            // the page's own content appears.
            ObjLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ObjLayout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            ObjLayout.Children.Add(ObjBar, 0, 0);
            ObjLayout.Children.Add(new ContentPresenter(), 0, 1);
            return ObjLayout;
        }
    }

    /// <summary>
    /// A game to open as soon as the lobby appears, handed over by a sign-in on a tablet.
    /// </summary>
    public class IpadLoginInfo
    {
        public string gameID { get; set; }
    }
}
