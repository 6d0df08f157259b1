/*
 * Backs the game lobby screen: it fetches ring tables, tournaments, the player's active tables,
 * their count, banners and rewards from the web service, and exposes bindable state for the view.
 * Each fetch builds a filter object from the signed-in user in App.objMainUserViewModel and, for
 * ring tables, from the static LobbyFilters. It posts the filter through
 * WebServiceCall.GetDataFromAPI and deserializes the JSON reply with Newtonsoft. Bindable
 * properties raise change notification through SetProperty from ChangePropertyClass. Tournament
 * tables the user is watching are held only in memory in TourneyWatchers. GetActiveTables merges
 * them into the watcher list and GetActiveTablesCount adds them to the count, so both should run
 * after any AddWatcherTourney or RemoveWatcherTourney call for the view to see the change.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using torvivex;
using torvivex.Models;
using torvivex.taashCLS;
using torvivex.WebCall;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.ViewModels.Lobby
{
    /// <summary>
    /// Refreshes and tab commands call into the view through the Action fields below; the view must
    /// assign those actions before they are triggered.
    /// </summary>
    internal class GameLobbyViewModel : ChangePropertyClass
    {
        /// <summary>
        /// The view assigns these callbacks. They are invoked without a null check, so an
        /// unassigned action throws NullReferenceException when its command or refresh runs.
        /// </summary>
        public Action ShowTexasTables;
        public Action ShowOmahaTables;
        public Action ShowAllTables;
        /// <summary>
        /// Invoked by the three refresh handlers. A throw from these is caught and logged; a throw
        /// from the ShowXxxTables actions reaches the Command caller.
        /// </summary>
        public Action UpdateGameLobby;
        public Action UpdateTournamentLobby;
        public Action UpdateActiveTableLobby;

        /// <summary>
        /// These fields are public and writable directly. Writing _Password, _ActiveTableCount or
        /// _BadgePosition skips the change notification that the matching properties raise through
        /// SetProperty.
        /// </summary>
        public MTTTables MTTListObj = new MTTTables();
        public string _Password = "";
        public int _ActiveTableCount = 0;
        public int _BadgePosition = 9;

        public ICommand SubmitTexasCommand { get; protected set; }
        public ICommand SubmitOmahaCommand { get; protected set; }
        public ICommand SubmitAllCommand { get; protected set; }

        /// <summary>
        /// Holds the last ring-table reply. GetLobbyTables returns it unchanged when a later fetch
        /// fails, so a failed refresh keeps showing the previous tables; it starts as an empty
        /// RingTables.
        /// </summary>
        private RingTables ObjTable = new RingTables();
        public AdvertiseBanner BannerList { get; set; }

        public string Password
        {
            set
            {
                SetProperty(ref _Password, value, "Password");
            }
            get
            {
                return _Password;
            }
        }

        public int ActiveTableCount
        {
            set
            {
                SetProperty(ref _ActiveTableCount, value, "ActiveTableCount");
            }
            get
            {
                return _ActiveTableCount;
            }
        }

        public int BadgePosition
        {
            set
            {
                SetProperty(ref _BadgePosition, value, "BadgePosition");
            }
            get
            {
                return _BadgePosition;
            }
        }

        /// <summary>
        /// Tournament tables being watched, kept only in this instance. AddWatcherTourney adds to
        /// it, and CloseWatcherFromTable and RemoveWatcherTourney take entries out. Each
        /// GetActiveTables call copies its entries into WatcherList and each GetActiveTablesCount
        /// call adds its Count.
        /// </summary>
        public ObservableCollection<ActiveTableTabModel> TourneyWatchers = new ObservableCollection<ActiveTableTabModel>();

        /// <summary>
        /// These two instances are cleared and refilled in place on every GetActiveTables call, so
        /// Items and WatcherItems keep pointing at the same collection objects from one call to the
        /// next.
        /// </summary>
        private ObservableCollection<ActiveTableTabModel> TableList = new ObservableCollection<ActiveTableTabModel>();
        private ObservableCollection<ActiveTableTabModel> WatcherList = new ObservableCollection<ActiveTableTabModel>();

        bool isBusy = false;
        public bool IsBusy
        {
            set
            {
                SetProperty(ref isBusy, value, "IsBusy");
            }
            get
            {
                return isBusy;
            }
        }

        private bool _isRefreshing = false;
        public ICommand RefreshCommand { get; protected set; }
        public ICommand FlowListRefreshCommand { get; protected set; }
        public ICommand ActiveTableRefreshCommand { get; protected set; }
        public bool IsRefreshing
        {
            set
            {
                SetProperty(ref _isRefreshing, value, "IsRefreshing");
            }
            get
            {
                return _isRefreshing;
            }
        }

        /// <summary>
        /// Nothing is awaited here, so the action runs synchronously between the two IsRefreshing
        /// writes. The spinner covers only the work the action does before it returns. If the
        /// action throws, the error is logged and IsRefreshing stays true.
        /// </summary>
        public async void OnActiveTableRefreshTap()
        {
            try
            {
                IsRefreshing = true;
                UpdateActiveTableLobby();
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-OnActiveTableRefreshTap " + ex.Message);
            }
        }

        /// <summary>
        /// Both are assigned only at the end of a GetActiveTables call that succeeds, so they stay
        /// null until the first such call.
        /// </summary>
        public ObservableCollection<ActiveTableTabModel> Items;
        public ObservableCollection<ActiveTableTabModel> WatcherItems;
        private int SlidePosition = 0;
        private int Count = 0;

        /// <summary>
        /// Same pattern as OnActiveTableRefreshTap, but for the game lobby list; bound through
        /// FlowListRefreshCommand.
        /// </summary>
        public async void OnFlowRefreshTap()
        {
            try
            {
                IsRefreshing = true;
                UpdateGameLobby();
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-OnFlowRefreshTap " + ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for the tournament list; bound through RefreshCommand.
        /// </summary>
        public async void OnRefreshTap()
        {
            try
            {
                IsRefreshing = true;
                UpdateTournamentLobby();
                IsRefreshing = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-OnRefreshTap " + ex.Message);
            }
        }

        /// <summary>
        /// Posts only the user's SkinId to GetBannerList and keeps the parsed reply in BannerList.
        /// On a failed call or parse it returns whatever BannerList held before, which is null if
        /// no call has succeeded.
        /// </summary>
        public async Task<AdvertiseBanner> BannerData()
        {
            try
            {
                CommonFilter ObjCommonFilter = new CommonFilter();
                ObjCommonFilter.SkinId = App.objMainUserViewModel.SkinID;
                string res = await WebServiceCall.GetDataFromAPI("GetBannerList", ObjCommonFilter);
                BannerList = JsonConvert.DeserializeObject<AdvertiseBanner>(res);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-BannerData " + ex.Message);
            }

            return BannerList;
        }
        /// <summary>
        /// These three methods only forward to the view's actions and have no try block, so a
        /// missing action throws to the Command that invoked them.
        /// </summary>
        public void OnShowTexasTables()
        {
            ShowTexasTables();
        }
        public void OnShowOmahaTables()
        {
            ShowOmahaTables();
        }
        public void OnShowAllTables()
        {
            ShowAllTables();
        }

        /// <summary>
        /// Each command is wired to its handler. _FormTitle and _IsBackVisible are written through
        /// their fields, so no change notification fires during construction.
        /// </summary>
        public GameLobbyViewModel()
        {
            SubmitTexasCommand = new Command(OnShowTexasTables);
            SubmitOmahaCommand = new Command(OnShowOmahaTables);
            SubmitAllCommand = new Command(OnShowAllTables);
            _FormTitle = "Game Lobby";
            _IsBackVisible = true;
            RefreshCommand = new Command(OnRefreshTap);
            FlowListRefreshCommand = new Command(OnFlowRefreshTap);
            ActiveTableRefreshCommand = new Command(OnActiveTableRefreshTap);
        }

        /// <summary>
        /// Copies the current LobbyFilters selection into a TableFilter, adds the user's skin and
        /// email, and posts it to GetTeenPattiTablesFilters. The parsed reply replaces ObjTable,
        /// which is then returned. On any exception the previous ObjTable is returned. A reply that
        /// parses to null sets ObjTable to null.
        /// </summary>
        public async Task<RingTables> GetLobbyTables()
        {
            try
            {
                TableFilter ObjFilter = new TableFilter();
                ObjFilter.GameVariant = LobbyFilters.GameVariant.ToString();
                // The list filters are copied with ToArray, so later edits to LobbyFilters do not
                // change a request already built.
                ObjFilter.GameSpeed = LobbyFilters.l_GameSpeed.ToArray();
                // bool.ToString yields "True" or "False", which is the form these flag fields
                // carry.
                ObjFilter.PT = LobbyFilters.b_PrivateTbl.ToString();
                ObjFilter.HE = LobbyFilters.b_HideEmptyTbl.ToString();
                ObjFilter.HF = LobbyFilters.b_HideFullTbl.ToString();
                ObjFilter.Limit = LobbyFilters.l_LimitType.ToArray();
                // A play-money user always requests "P" whatever the filter panel holds. For
                // example, with IsPlayMoneyUser false and Moneytype "R", the request carries "R".
                ObjFilter.MoneyType = ModCommon.IsPlayMoneyUser ? "P" : LobbyFilters.Moneytype;
                ObjFilter.Players = LobbyFilters.l_PlayersType.ToArray();
                ObjFilter.SkinID = App.objMainUserViewModel.SkinID;
                ObjFilter.Stakes = LobbyFilters.l_StakesType.ToArray();
                ObjFilter.PlayerName = App.objMainUserViewModel.UserEmail;
                string strretVal = await WebServiceCall.GetDataFromAPI("GetTeenPattiTablesFilters", ObjFilter);
                ObjTable = JsonConvert.DeserializeObject<RingTables>(strretVal);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-GetLobbyTables " + ex.Message);
            }
            return ObjTable;
        }

        /// <summary>
        /// Builds the tournament filter from the lobby's tab and filter panel and the signed-in
        /// user. On failure it returns the last tournament list loaded (MTTListObj).
        /// </summary>
        public async Task<MTTTables> GetTourneyTables(TourneyFilter Filter)
        {
            try
            {
                // Unlike GetLobbyTables, every filter value here comes from the Filter argument
                // rather than from LobbyFilters. A null list in Filter throws on ToArray, which is
                // caught, and the cached list is returned.
                MTTTableFilter ObjFilter = new MTTTableFilter();
                ObjFilter.GameTableType = Filter.GameTableType.ToArray();
                ObjFilter.GameSpeed = Filter.GameSpeed.ToArray();
                ObjFilter.Limit = Filter.Limit.ToArray();
                ObjFilter.TourType = Filter.TourType.ToArray();
                ObjFilter.TourStatus = Filter.TourStatus.ToArray();
                ObjFilter.PVT = Filter.PrivateTourney.ToString();
                ObjFilter.LR = Filter.LateReg.ToString();
                ObjFilter.isReEntryFlag = Filter.ReEntry.ToString();
                ObjFilter.HE = Filter.HideEmpty.ToString();
                ObjFilter.HF = Filter.HideFull.ToString();
                ObjFilter.SkinID = App.objMainUserViewModel.SkinID.ToString();
                ObjFilter.PlayerName = App.objMainUserViewModel.UserEmail;
                string strretVal = await WebServiceCall.GetDataFromAPI("GetMTTTablesFilters", ObjFilter);
                // A successful call overwrites the shared MTTListObj, which is also the fallback
                // value returned on later failures.
                MTTListObj = JsonConvert.DeserializeObject<MTTTables>(strretVal);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Tourney-GetTourneyTables " + ex.Message);
            }
            return MTTListObj;
        }

        /// <summary>
        /// Posts the user's skin and email to GetMyActiveTableData and rebuilds both lists from the
        /// reply. Each ActiveTable becomes an ActiveTableTabModel and goes to WatcherList or
        /// TableList by its IsWatcher flag. All current TourneyWatchers are then appended to
        /// WatcherList. Nothing is returned; callers read Items and WatcherItems afterwards.
        /// </summary>
        public async Task GetActiveTables()
        {
            ActiveTablesList objlst = new ActiveTablesList();
            try
            {
                ActiveTableFilter ObjFilter = new ActiveTableFilter();
                ObjFilter.SkinId = App.objMainUserViewModel.SkinID;
                ObjFilter.PlayerName = App.objMainUserViewModel.UserEmail;
                string strretVal = await WebServiceCall.GetDataFromAPI("GetMyActiveTableData", ObjFilter);

                objlst = JsonConvert.DeserializeObject<ActiveTablesList>(strretVal);

                // The lists are cleared only after the call and parse succeed. A failed fetch
                // leaves the previous contents, and a throw inside the loop leaves them partly
                // rebuilt. Items already references TableList, so the view sees that partial
                // state.
                TableList.Clear();
                WatcherList.Clear();

                if (objlst != null)
                {
                    if (objlst != null)
                    {
                        foreach (ActiveTable item in objlst)
                        {
                            ActiveTableTabModel Obj = new ActiveTableTabModel();
                            Obj.IsTable = true;
                            Obj.IsTourney = false;
                            // From here down, only the fields copied from item vary between rows;
                            // every other field gets the same fixed value for each ring table.
                            Obj.ImageUrl = "ShowActiveTablesPLO.png";
                            Obj.GameID = "7";
                            Obj.tableid = item.tableid;
                            // Names longer than 11 characters are cut to their first 12. For
                            // example, a 15-character name shows its first 12 characters, and an
                            // 11-character name is shown whole. A null tableName throws here, and
                            // the outer catch logs it.
                            Obj.DisplayTableName = item.tableName.Length > 11 ? item.tableName.Substring(0, 12) : item.tableName;
                            Obj.TableName = item.tableName;
                            Obj.GameType = item.GameType;
                            Obj.GameVariant = item.GameType;
                            Obj.MaxPlayers = Convert.ToString(item.MaxPlayers);
                            Obj.GameName = "TeenPatti";
                            Obj.AvlPlayers = Convert.ToString(item.activePlayers);
                            Obj.StakeType = "NL";
                            Obj.Blinds = Convert.ToString(item.Ante);
                            Obj.MinLimit = Convert.ToString(item.minlimit);
                            Obj.MaxLimit = Convert.ToString(item.maxlimit);
                            // The single Ante value is also used as Blinds, MinStake and MaxStake,
                            // so the minimum and maximum stakes are always equal for these rows.
                            Obj.MinStake = item.Ante;
                            Obj.MaxStake = item.Ante;
                            Obj.IsBadBeatJackpot = false;
                            Obj.Images = "";
                            Obj.Password = "";
                            Obj.MoneyType = "R";
                            Obj.RPercent = "5.00";
                            Obj.MRake = "9999999.00";
                            Obj.IsAnonymous = false;
                            Obj.ColorCode = "#000000";
                            Obj.IsForceFullyRIT = false;
                            Obj.IsWatcher = item.IsWatcher;
                            Obj.IsGPSEnable = false;
                            // IsWatcher from the reply decides the list, so one reply can fill
                            // both TableList and WatcherList.
                            if (item.IsWatcher)
                            {
                                WatcherList.Add(Obj);
                            }
                            else
                            {
                                TableList.Add(Obj);
                            }
                        }
                    }
                }
                Items = TableList;
                // Tournament watchers are appended after the ring-table watchers. WatcherList was
                // cleared above, so repeated calls do not duplicate them.
                foreach(ActiveTableTabModel item in TourneyWatchers)
                {
                    WatcherList.Add(item);
                }
                WatcherItems = WatcherList;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-GetActiveTables " + ex.Message);
            }
        }

        /// <summary>
        /// Builds a tournament watcher row from a TournamentInfo and stores it in TourneyWatchers,
        /// unless an entry with the same tournament id and table id is already there. Both ids are
        /// compared as strings against the stored values' ToString. For example, tournament "45" on
        /// table "3" is skipped when a row with Tournamentid 45 and tableid "3" already exists.
        /// </summary>
        public void AddWatcherTourney(TournamentInfo item)
        {
            try
            {
                if (TourneyWatchers.Count > 0)
                {
                    foreach (ActiveTableTabModel Obj in TourneyWatchers)
                    {
                        if (item.Tournamentid == Obj.Tournamentid.ToString() && item.tableid == Obj.tableid.ToString())
                        {
                            return;
                        }
                    }
                }
                ActiveTableTabModel Model = new ActiveTableTabModel();
                Model.IsTable = false;
                Model.IsTourney = true;
                Model.ImageUrl = "ShowActiveTablesMTT.png";
                // A non-numeric Tournamentid makes Convert.ToInt32 throw FormatException. The
                // exception is caught and logged, and nothing is added; a null id converts to 0.
                Model.Tournamentid = Convert.ToInt32(item.Tournamentid);
                // Uses the same rule as DisplayTableName: names over 11 characters keep their
                // first 12.
                Model.DisplayTournamentName = item.TournamentName.Length > 11 ? item.TournamentName.Substring(0, 12) : item.TournamentName;
                Model.TournamentName = item.TournamentName;
                Model.TableName = item.TournamentName;
                // Both tableid and TableID are set here, while GetActiveTables sets only tableid.
                // Code reading TableID sees a value only on tournament rows.
                Model.tableid = item.tableid;
                Model.TableID = item.tableid;
                Model.MoneyType = item.MoneyType;
                Model.GameID = item.GameID;
                Model.Limit = item.StakeType;
                Model.TourneyIP = item.TourneyIP;
                Model.TourneyPORT = item.TourneyPORT.ToString();
                Model.TournamentType = item.TourType;
                Model.GameType = item.GameType;
                Model.MaxPlayers = item.Maxplayers;
                Model.CurrentLevel = item.CurrentLevel;
                Model.ShowStartDateTime = item.TourStart;
                Model.LevelTime = item.LevelTime;
                Model.ReBuyChips = item.ReBuyChips;
                Model.AddonChips = item.AddonChips;
                // Tournament rows are always flagged as watchers, which matches GetActiveTables
                // placing them in WatcherList.
                Model.IsWatcher = true;
                TourneyWatchers.Add(Model);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameLobbyViewModel-AddWatcherTourney " + ex.Message);
            }
        }

        /// <summary>
        /// TableId must be "&lt;Tournamentid&gt;-&lt;tableid&gt;"; for example, tournament 45 on
        /// table "3" matches "45-3". Only the first match is removed. The break is needed because
        /// removing from the collection invalidates the foreach enumerator, and the next MoveNext
        /// would throw. Any exception here is swallowed without logging.
        /// </summary>
        public void CloseWatcherFromTable(string TableId)
        {
            try
            {
                if (TourneyWatchers.Count > 0)
                {
                    foreach (ActiveTableTabModel Obj in TourneyWatchers)
                    {
                        if (TableId == Obj.Tournamentid.ToString() + "-" + Obj.tableid.ToString())
                        {
                            RemoveWatcherTourney(Obj);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// ObservableCollection.Remove matches the entry by Equals and returns false without
        /// throwing when the entry is absent. The collection raises its own change event, but
        /// ActiveTableCount and WatcherItems change only on the next fetch.
        /// </summary>
        public void RemoveWatcherTourney(ActiveTableTabModel WatcherData)
        {
            try
            {
                TourneyWatchers.Remove(WatcherData);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The reply is parsed as a plain object, so a JSON number (read as long) or a numeric
        /// string both convert through Convert.ToInt32. The local watcher count is then added. For
        /// example, 3 server tables plus 2 watched tournaments gives 5, with a change notification
        /// for each of the two writes. A null reply leaves the count unchanged, and any failure
        /// resets it to 0.
        /// </summary>
        public async Task GetActiveTablesCount()
        {
            try
            {
                ActiveTableFilter ObjFilter = new ActiveTableFilter();
                ObjFilter.SkinId = App.objMainUserViewModel.SkinID;
                ObjFilter.PlayerName = App.objMainUserViewModel.UserEmail;

                string strretVal = await WebServiceCall.GetDataFromAPI("ActiveTblListCount", ObjFilter);

                var ObjCount = JsonConvert.DeserializeObject<object>(strretVal);
                if (ObjCount != null)
                {
                    ActiveTableCount = Convert.ToInt32(ObjCount);
                    ActiveTableCount += TourneyWatchers.Count;
                }
            }
            catch (Exception ex)
            {
                ActiveTableCount = 0;
                ModCommon.TraceLog("Error Home-GetActiveTablesCount " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other fetches, nothing is cached: a failed call or parse returns null, so
        /// callers must handle null.
        /// </summary>
        public async Task<RewardDetails> GetRewardDetails()
        {
            try
            {
                CommonFilter ObjCommonFilter = new CommonFilter();
                ObjCommonFilter.SkinId = App.objMainUserViewModel.SkinID;
                string res = await WebServiceCall.GetDataFromAPI("GetRewards", ObjCommonFilter);

                return JsonConvert.DeserializeObject<RewardDetails>(res);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Home-GetRewardDetails " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// One row type for both lists. IsTable marks ring tables built in GetActiveTables, and
        /// IsTourney marks tournament rows built in AddWatcherTourney. The fields below extend the
        /// Table base class with tournament and display data.
        /// </summary>
        public class ActiveTableTabModel : Table
        {
            public bool IsTable { get; set; }
            public bool IsTourney { get; set; }
            public string ImageUrl { get; set; }
            public int Tournamentid { get; set; }
            public string TournamentName { get; set; }
            public string DisplayTournamentName { get; set; }
            public string DisplayTableName { get; set; }
            public string TableID { get; set; }
            public string Limit { get; set; }
            public string TournamentType { get; set; }
            public string GameType { get; set; }
            public string CurrentLevel { get; set; }
            public string ShowStartDateTime { get; set; }
            public string LevelTime { get; set; }
            public string ReBuyChips { get; set; }
            public string AddonChips { get; set; }
        }

        /// <summary>
        /// Set directly by the constructor. Later writes should go through FormTitle and
        /// IsBackVisible so that bound views update.
        /// </summary>
        private string _FormTitle;
        private bool _IsBackVisible;

        public string FormTitle
        {
            set
            {
                SetProperty(ref _FormTitle, value, "FormTitle");
            }
            get
            {
                return _FormTitle;
            }
        }

        public bool IsBackVisible
        {
            set
            {
                SetProperty(ref _IsBackVisible, value, "IsBackVisible");
            }
            get
            {
                return _IsBackVisible;
            }
        }

        /// <summary>
        /// The Btn...Selected flags are plain auto-properties and raise no change notification.
        /// Each Image...Source next to them does notify through SetProperty, so a view bound only
        /// to a flag does not update when it changes.
        /// </summary>
        public bool BtnAllSelected { get; set; }

        private string _ImageAllSource;

        public string ImageAllSource
        {
            get
            {
                return _ImageAllSource;
            }
            set
            {
                SetProperty(ref _ImageAllSource, value, "ImageAllSource");
            }
        }

        public bool Btn2XSelected { get; set; }

        private string _Image2XSource;

        public string Image2XSource
        {
            get
            {
                return _Image2XSource;
            }
            set
            {
                SetProperty(ref _Image2XSource, value, "Image2XSource");
            }
        }

        public bool Btn4XSelected { get; set; }

        private string _Image4XSource;

        public string Image4XSource
        {
            get
            {
                return _Image4XSource;
            }
            set
            {
                SetProperty(ref _Image4XSource, value, "Image4XSource");
            }
        }

        public bool BtnAK47Selected { get; set; }

        private string _ImageAK47Source;

        public string ImageAK47Source
        {
            get
            {
                return _ImageAK47Source;
            }
            set
            {
                SetProperty(ref _ImageAK47Source, value, "ImageAK47Source");
            }
        }

        public bool BtnAK56Selected { get; set; }

        private string _ImageAK56Source;

        public string ImageAK56Source
        {
            get
            {
                return _ImageAK56Source;
            }
            set
            {
                SetProperty(ref _ImageAK56Source, value, "ImageAK56Source");
            }
        }

        public bool BtnAllBlackSelected { get; set; }

        private string _ImageAllBlackSource;

        public string ImageAllBlackSource
        {
            get
            {
                return _ImageAllBlackSource;
            }
            set
            {
                SetProperty(ref _ImageAllBlackSource, value, "ImageAllBlackSource");
            }
        }

        public bool BtnEvenSelected { get; set; }

        private string _ImageEvenSource;

        public string ImageEvenSource
        {
            get
            {
                return _ImageEvenSource;
            }
            set
            {
                SetProperty(ref _ImageEvenSource, value, "ImageEvenSource");
            }
        }

        public bool BtnJhanduSelected { get; set; }

        private string _ImageJhanduSource;

        public string ImageJhanduSource
        {
            get
            {
                return _ImageJhanduSource;
            }
            set
            {
                SetProperty(ref _ImageJhanduSource, value, "ImageJhanduSource");
            }
        }

        public bool BtnJokerCardSelected { get; set; }

        private string _ImageJokerCardSource;

        public string ImageJokerCardSource
        {
            get
            {
                return _ImageJokerCardSource;
            }
            set
            {
                SetProperty(ref _ImageJokerCardSource, value, "ImageJokerCardSource");
            }
        }

        public bool BtnJKUDSelected { get; set; }

        private string _ImageJKUDSource;

        public string ImageJKUDSource
        {
            get
            {
                return _ImageJKUDSource;
            }
            set
            {
                SetProperty(ref _ImageJKUDSource, value, "ImageJKUDSource");
            }
        }

        public bool BtnLowestCardSelected { get; set; }

        private string _ImageLowestCardSource;

        public string ImageLowestCardSource
        {
            get
            {
                return _ImageLowestCardSource;
            }
            set
            {
                SetProperty(ref _ImageLowestCardSource, value, "ImageLowestCardSource");
            }
        }

        public bool BtnMuflisSelected { get; set; }

        private string _ImageMuflisSource;

        public string ImageMuflisSource
        {
            get
            {
                return _ImageMuflisSource;
            }
            set
            {
                SetProperty(ref _ImageMuflisSource, value, "ImageMuflisSource");
            }
        }

        public bool BtnOddCardsSelected { get; set; }

        private string _ImageOddCardsSource;

        public string ImageOddCardsSource
        {
            get
            {
                return _ImageOddCardsSource;
            }
            set
            {
                SetProperty(ref _ImageOddCardsSource, value, "ImageOddCardsSource");
            }
        }

        public bool BtnPairSelected { get; set; }

        private string _ImagePairSource;

        public string ImagePairSource
        {
            get
            {
                return _ImagePairSource;
            }
            set
            {
                SetProperty(ref _ImagePairSource, value, "ImagePairSource");
            }
        }

        public bool BtnAllRedCardsSelected { get; set; }

        private string _ImageAllRedCardsSource;

        public string ImageAllRedCardsSource
        {
            get
            {
                return _ImageAllRedCardsSource;
            }
            set
            {
                SetProperty(ref _ImageAllRedCardsSource, value, "ImageAllRedCardsSource");
            }
        }

        public bool BtnStandardSelected { get; set; }

        private string _ImageStandardSource;

        public string ImageStandardSource
        {
            get
            {
                return _ImageStandardSource;
            }
            set
            {
                SetProperty(ref _ImageStandardSource, value, "ImageStandardSource");
            }
        }

        public bool BtnTopCardsSelected { get; set; }

        private string _ImageTopCardsSource;

        public string ImageTopCardsSource
        {
            get
            {
                return _ImageTopCardsSource;
            }
            set
            {
                SetProperty(ref _ImageTopCardsSource, value, "ImageTopCardsSource");
            }
        }

        public bool BtnDealerChoiceSelected { get; set; }

        private string _ImageDealerChoiceSource;

        public string ImageDealerChoiceSource
        {
            get
            {
                return _ImageDealerChoiceSource;
            }
            set
            {
                SetProperty(ref _ImageDealerChoiceSource, value, "ImageDealerChoiceSource");
            }
        }

        public bool BtnFlipperSelected { get; set; }

        private string _ImageFlipperSource;

        public string ImageFlipperSource
        {
            get
            {
                return _ImageFlipperSource;
            }
            set
            {
                SetProperty(ref _ImageFlipperSource, value, "ImageFlipperSource");
            }
        }

        public bool BtnFilterSelected { get; set; }

        private string _ImageFilterSource;

        public string ImageFilterSource
        {
            get
            {
                return _ImageFilterSource;
            }
            set
            {
                SetProperty(ref _ImageFilterSource, value, "ImageFilterSource");
            }
        }

        /// <summary>
        /// These visibility flags each raise notification under their own property name through
        /// SetProperty, and they all start false.
        /// </summary>
        private bool _IsFilterVisible;

        public bool IsFilterVisible
        {
            set
            {
                SetProperty(ref _IsFilterVisible, value, "IsFilterVisible");
            }
            get
            {
                return _IsFilterVisible;
            }
        }

        private bool _IsLegendinfoVisible;

        public bool IsLegendinfoVisible
        {
            set
            {
                SetProperty(ref _IsLegendinfoVisible, value, "IsLegendinfoVisible");
            }
            get
            {
                return _IsLegendinfoVisible;
            }
        }


        private bool _IsMenuVisible;

        public bool IsMenuVisible
        {
            set
            {
                SetProperty(ref _IsMenuVisible, value, "IsMenuVisible");
            }
            get
            {
                return _IsMenuVisible;
            }
        }

        private bool _IsIPhoneMenuVisible;

        public bool IsIPhoneMenuVisible
        {
            set
            {
                SetProperty(ref _IsIPhoneMenuVisible, value, "IsIPhoneMenuVisible");
            }
            get
            {
                return _IsIPhoneMenuVisible;
            }
        }

        private bool _IsBGFrameVisible;

        public bool IsBGFrameVisible
        {
            set
            {
                SetProperty(ref _IsBGFrameVisible, value, "IsBGFrameVisible");
            }
            get
            {
                return _IsBGFrameVisible;
            }
        }

        private bool _IsShowNoDataFoundIcon;

        public bool IsShowNoDataFoundIcon
        {
            set
            {
                SetProperty(ref _IsShowNoDataFoundIcon, value, "IsShowNoDataFoundIcon");
            }
            get
            {
                return _IsShowNoDataFoundIcon;
            }
        }

        private bool _IsVisibleGestureAnimation;

        public bool IsVisibleGestureAnimation
        {
            set
            {
                SetProperty(ref _IsVisibleGestureAnimation, value, "IsVisibleGestureAnimation");
            }
            get
            {
                return _IsVisibleGestureAnimation;
            }
        }

        #region Image Size

        /// <summary>
        /// These are the default sizes the view binds to. They notify on change, so the view can
        /// rescale them at runtime.
        /// </summary>
        private double _HomeImageBtnsHeight = 650;
        private double _HomeImageBtnsWidth = 850;

        private double _GameImageBtnsHeight = 90;
        private double _GameImageBtnsWidth = 190;

        private double _GLobbyFilterImgHW = 50;

        public double HomeImageBtnsHeight
        {
            get
            {
                return _HomeImageBtnsHeight;
            }
            set
            {
                SetProperty(ref _HomeImageBtnsHeight, value, "HomeImageBtnsHeight");
            }
        }
        public double HomeImageBtnsWidth
        {
            get
            {
                return _HomeImageBtnsWidth;
            }
            set
            {
                SetProperty(ref _HomeImageBtnsWidth, value, "HomeImageBtnsWidth");
            }
        }

        /// <summary>
        /// The backing field is named _GameImageBtnsHeight, but the notification uses the property
        /// name GLobbyImgBtnsHeight, which is the name a binding listens for.
        /// </summary>
        public double GLobbyImgBtnsHeight
        {
            get
            {
                return _GameImageBtnsHeight;
            }
            set
            {
                SetProperty(ref _GameImageBtnsHeight, value, "GLobbyImgBtnsHeight");
            }
        }
        public double GLobbyImgBtnsWidth
        {
            get
            {
                return _GameImageBtnsWidth;
            }
            set
            {
                SetProperty(ref _GameImageBtnsWidth, value, "GLobbyImgBtnsWidth");
            }
        }

        public double GLobbyFilterImgHW
        {
            get
            {
                return _GLobbyFilterImgHW;
            }
            set
            {
                SetProperty(ref _GLobbyFilterImgHW, value, "GLobbyFilterImgHW");
            }
        }

        #endregion Image Size
    }

    /// <summary>
    /// A small bindable item: Color is fixed to red by its private setter, and only Title raises
    /// change notification.
    /// </summary>
    public class SimpleItem : ChangePropertyClass
    {
        public Color Color { get; private set; } = Color.Red;
        private string title;

        public string Title
        {
            set
            {
                SetProperty(ref title, value, "Title");
            }
            get
            {
                return title;
            }
        }
    }
}
