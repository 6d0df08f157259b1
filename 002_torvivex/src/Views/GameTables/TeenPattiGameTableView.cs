/*
 * Builds the Teen Patti game table page entirely in code. The constructor stores the table data it
 * is given, hides the navigation bar and runs a fixed series of builder steps, then makes the root
 * grid the page's content. The fields hold the views for ten numbered seats, the pot and side-pot
 * chips, popups, tap and swipe recognizers, timers and the per-hand state that those steps and
 * later handlers share. Any exception during construction is written to the trace log and is not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using torvivex.Models;
using torvivex.NativeControls;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using torvivex.Views.CommanPages;
using torvivex.Views.GameTables.SubViews;
using torvivex.Views.GlobalTournaments;
using Xamarin.Forms;

namespace torvivex.Views.GameTables {
	public partial class TeenPattiGameTableView : ContentPage, IDisposable {
		/// <summary>
		/// Root layout of the page; the constructor assigns it to Content after all builder steps
		/// have run.
		/// </summary>
		private Grid MainGridLayout;
		private Image MainTableBackgroundImage;
		private Image TableBackgroundImage;
		private Image SponserLogo;
		private Image TableTypeWaterMarkLogo;
		private Image TableGamePotChips;
		private Image TableMainPotBg;
		private Label lblMyRank;
		private Label lblTableName;
		private Label lblTableVariantName;
		private Label lblTournamentName;
		private Label lblTournamentRunningTime;
		private Label lblTablePotChipsTxt;
		private Label lblAnteValues;
		private Label lblBlinds;
		private Label lblTableid;
		private Label lblBoot;
		private Label lblTournamentID;
		private Label lblEVChop;
		private Label lblTableID;
		private Label lblDealerTableSelectmsg;
		private Label lblRebuy;
		private Label lblGPS;
		private Label LevelTime;
		private Label PlayerName;
		private Label StartTableWaitingPlayerInfo;
		private Label lblAutoStart;
		private Label lblAutoStartCount;
		private Image ImgAutoStart;
		private Label lblGPSIP;
		private Label lblCallTime;
		private Label lblRiskManagememt;
		private Label lblVPIPLevelPercent;
		private Label lblMainPot;
		/// <summary>
		/// Ten player chip views and nine side-pot views are declared, each as its own field, so
		/// per-seat code has to pick the matching field by number.
		/// </summary>
		private CSTImageChip MainPot;
		private CSTImageChip PlayerChip1;
		private CSTImageChip PlayerChip2;
		private CSTImageChip PlayerChip3;
		private CSTImageChip PlayerChip4;
		private CSTImageChip PlayerChip5;
		private CSTImageChip PlayerChip6;
		private CSTImageChip PlayerChip7;
		private CSTImageChip PlayerChip8;
		private CSTImageChip PlayerChip9;
		private CSTImageChip PlayerChip10;
		private CSTImageChip SidePot1;
		private CSTImageChip SidePot2;
		private CSTImageChip SidePot3;
		private CSTImageChip SidePot4;
		private CSTImageChip SidePot5;
		private CSTImageChip SidePot6;
		private CSTImageChip SidePot7;
		private CSTImageChip SidePot8;
		private CSTImageChip SidePot9;
		private Image DealerBtn;
		private Image DealCards1;
		private Image DealCards2;
		private Image DealCards3;
		private Image DealCards4;
		private Image DealCards5;
		private Image DealCards6;
		private Image DealCards7;
		private Image DealCards8;
		private Image DealCards9;
		private Image DealCards10;
		private CSTImageFrame JokerCard;
		private CSTImageFrame JhanduCard1;
		private CSTImageFrame JhanduCard2;
		private CSTImageFrame JhanduCard3;
		private KeepAliveCtrGrid networkCNTRL;
		private Grid PlayerControlSet;
		private CSTMultiTableTabBar MultiTableTabBarView;
		private CSTTeenPattiPlayerControl Player1;
		private CSTTeenPattiPlayerControl Player2;
		private CSTTeenPattiPlayerControl Player3;
		private CSTTeenPattiPlayerControl Player4;
		private CSTTeenPattiPlayerControl Player5;
		private CSTTeenPattiPlayerControl Player6;
		private CSTTeenPattiPlayerControl Player7;
		private CSTTeenPattiPlayerControl Player8;
		private CSTTeenPattiPlayerControl Player9;
		private CSTTeenPattiPlayerControl Player10;
		/// <summary>
		/// Five BaseGameTable references are public fields, so other objects can read or replace
		/// them at any time.
		/// </summary>
		public BaseGameTable objBaseGameTable;
		public BaseGameTable objBaseGameTableAction;
		public BaseGameTable objBaseGameTablePrePlayeAction;
		public BaseGameTable objBaseGameTableAllCommandAction;
		public BaseGameTable objBaseGamePlayerAllCommandAction;
		private Image IconChat;
		private Image IconStats;
		private Image imgSlider;
		private Image IconAuthorizedToBuyIn;
		private Label AuthorizedToBuyInWaitingCount;
		private Image IconExclusiveTbl;
		private Image IconShop;
		private Image IconClose;
		private Image IconFreeTips;
		private Label lblFreeTip;
		private Image ImageFreeTip;
		private StackLayout ObjFreeTipStackLayout;
		private Image IconLobbyDealer;
		private Image IconLuckyDraw;
		private Image IconLuckyDrawKnob;
		private Image IconLobbyPoints;
		private Image IconLuckyDrawAninationImg;
		private Image IconLuckyWinner;
		/// <summary>
		/// Declared without an initializer, so it stays null until some code assigns it.
		/// </summary>
		private SharedTimer EVChopButtonVisibleTimer;
		private Image EmojiMover1;
		private Image EmojiMover2;
		private Image EmojiMover3;
		private Image EmojiMover4;
		private Image EmojiMover5;
		private Image EmojiMover6;
		private Image EmojiMover7;
		private Image EmojiMover8;
		private Image EmojiMover9;
		private Image EmojiMover10;
		private CSTTeenPattiActionBtns PlayerActionButton;
		private SubmitImage StartTableButton;
		private ViewModels.GameTables.TeenPattiGameTableViewModel objGameTablesViewModel;
		private string ShowMuckOtherUserName;
		/// <summary>
		/// True only when objTable is at runtime an ActiveTableTabModel whose IsTourney is true. A
		/// null objTable or any other type gives false rather than throwing.
		/// </summary>
		public bool IsTourney => objTable is ViewModels.Lobby.GameLobbyViewModel.ActiveTableTabModel { IsTourney: true };
		public bool IsAnonymous;
		private bool IsAutoMuck;
		private bool IsRITTable;
		private bool IsOmahaTable;
		private bool IsTexasTourney;
		private bool IsOmahaTourney;
		private bool IsOmahaTable5;
		private bool IsOmahaTable6;
		private bool IsActionTaken;
		private bool IsReleaseMemory;
		private int levelChangeCounter;
		private int tourneyCounter;
		/// <summary>
		/// Elapsed events of System.Timers.Timer are raised on a thread-pool thread, so any handler
		/// that touches these views has to marshal back to the main thread.
		/// </summary>
		private System.Timers.Timer levelChangeTimer;
		private System.Timers.Timer TournamentStartTimer;
		private int SplitPotCount;
		/// <summary>
		/// These position and coordinate collections have no initializer, so they are null until
		/// something assigns them.
		/// </summary>
		public List<int> PlayerPositionArray;
		public Dictionary<int, PlayerChipCoOrdinates> PlayerDealerCoordinate;
		public Dictionary<int, PlayerChipCoOrdinates> TempPlayerDealerCoordinate;
		public Dictionary<int, PlayerChipCoOrdinates> PlayerChipCoordinate;
		public Dictionary<int, PlayerChipCoOrdinates> PlayerSeatCoordinate;
		private LastHandDetailsList CurrentHandDeatials;
		private Models.PlayerCards ObjPlayerCards;
		private bool CreditPopupManually;
		private double currentHandRake;
		private double ObjMainPot;
		private int DealerSeatNo;
		private GameTableSettingPopup ObjTableSettingPopup;
		private Chat.ChatBox ObjChatBox;
		private PlayerHandHistory ObjPlayerHandHistory;
		private PlayerRealtimeResult ObjplayerRealtimeResult;
		private WaitingPlayersPage objWaitingPlayersPage;
		/// <summary>
		/// Static, so one wait-list button is shared by every instance of this page rather than
		/// belonging to a single table.
		/// </summary>
		public static CSTWaitListButton BtnWaitList;
		private RunningTourneyInfo ObjrunningTourneyInfo;
		private ShowOwnProfileData ObjShowOwnProfileData;
		private Popup.DealerChoicePanel SelectGameVarint;
		private ShowOtherProfileData ObjShowOtherProfileData;
		private CreditForm ObjTableCreditForm;
		private Popup.TeenPattiSideShowPopup objsideshowpanel;
		private TableExitPopup ObjTableExitPopup;
		private GameTableInfoPopup ObjgameTableInfoPopup;
		private TableMenuOption objmenuOption;
		private TourneyInfo ObjTourneyInfo;
		private CSTGameTableSlideUpPanel slideUp;
		private BoxView BottomMenuBG;
		private BoxView LuckyWinnerArrowBG;
		private BoxView NetworkBG;
		private ProfileWebView ObjWebView;
		/// <summary>
		/// Each tap recognizer is created once, as the page is constructed, so the same instance is
		/// reused however many times it is attached to a view.
		/// </summary>
		private TapGestureRecognizer ChatIconRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer SloderIconRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer SponserLogoRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer BottomMenuBGRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer TableBgRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer AuthorizedToBuyInRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer ExclusiveTableRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer ShopRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer FreeTipsRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer LobbyDealerRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer LuckyDrawRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer LuckyDrawKnobRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer LobbyPointsRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer LuckyWinnerRecognizer = new TapGestureRecognizer();
		private TapGestureRecognizer CloseRecognizer = new TapGestureRecognizer();
		/// <summary>
		/// Recognizes only upward swipes; swipes in any other direction never raise its event.
		/// </summary>
		private SwipeGestureRecognizer SwipeUpGeasture = new SwipeGestureRecognizer {
			Direction = SwipeDirection.Up
		};
		public bool IsGpsRestrictedTable;
		public bool IsDeviceGPSIsEnable;
		private double defualtCardYLocation;
		/// <summary>
		/// Declared dynamic, so member lookups on the table data are resolved at runtime, and a
		/// missing member throws a binder exception at runtime instead of failing the build.
		/// </summary>
		private dynamic objTable;
		public int SeatNoUsedForCalltime;
		public string ActionTypeUsedForCalltime;
		private FoldCheckPopup ObjFoldCheckPopup;
		private string ActionButtons = string.Empty;
		private CSTActionControl ActionControl;
		private Image IconSwipeUpGesture;
		private NativeLabel LblSwipeUpGesture;
		private Image IconScrollGesture;
		private NativeLabel LblScrollGesture;
		private CSTNotificationBox TableNotifier;
		private CSTGameTableMenuControl PlayerMenuControl;
		private CSTNoInternetView NoInterNetConnectionView;
		public string AnteValueString;
		public int MyReserveSeat;
		private TourneyAddOnRebuyView TourneyAddOnRebuy;
		/// <summary>
		/// Several model objects are created eagerly as fields, so they exist before the
		/// constructor body runs and are never null unless reassigned.
		/// </summary>
		private AskCreditData ObjCreditData = new AskCreditData();
		private double newWidth;
		private double scaleFactor;
		private double newHeight;
		private double OffsetWidth;
		private bool disposed;
		private TeenPattiSideShowViewModel Objsideshowmodel = new TeenPattiSideShowViewModel();
		private TournamentRebuyAddOnData ObjTournamentRebuyData = new TournamentRebuyAddOnData();
		private TourneyDealDetailsView TourneyDealView;
		/// <summary>
		/// These pot dictionaries start empty rather than null; being public, outside code can
		/// still replace them.
		/// </summary>
		public Dictionary<int, float> sidePotArray = new Dictionary<int, float>();
		public Dictionary<int, int> moveSidePotArray = new Dictionary<int, int>();
		public Dictionary<int, float> splitPotList = new Dictionary<int, float>();
		/// <summary>
		/// ObservableCollection raises change notifications on add and remove, so any view bound to
		/// these lists updates without a manual refresh.
		/// </summary>
		public ObservableCollection<TableResult> tablePlayerList = new ObservableCollection<TableResult>();
		public ObservableCollection<TableResult> tableWatcherList = new ObservableCollection<TableResult>();
		public ObservableCollection<LastHandDetailsList> tablePlayerHandList = new ObservableCollection<LastHandDetailsList>();
		public string RefererID = string.Empty;
		private CloseGameTableView ObjCloseGameTableView;
		GameTableSPONSERLOGOFromURL SetTableSponserLogo = new GameTableSPONSERLOGOFromURL();
		OpacityConverter ObjOpacityConverter = new OpacityConverter();
		private GameVariantNameToGameTypeIconConverter ObjVariantImageConverter = new GameVariantNameToGameTypeIconConverter();
		/// <summary>
		/// Both sizes are divided by App.DSF as the page is constructed; for example, if DSF were
		/// 3, the width would be 156.06 / 3 = 52.02.
		/// </summary>
		private double initialWidth = 156.06 / App.DSF;
		private double initialHeight = 218.79 / App.DSF;
		/// <summary>
		/// Converts 20 width pixels to device-independent units once, as the page is constructed.
		/// </summary>
		private double OffsetFlipper = App.ConvertWidthPixelsToDp(20);
		private TourneyWinnerPanel ObjTourneyWinnerPanel;
		/// <summary>
		/// Wraps a zero handle with ownsHandle set to false, so neither Dispose nor the finalizer
		/// closes descriptor 0, which the table never opened. It is kept for the IDisposable
		/// pattern that the disposed flag also serves.
		/// </summary>
		private System.Runtime.InteropServices.SafeHandle handle = new Microsoft.Win32.SafeHandles.SafeFileHandle(IntPtr.Zero, false);
		/// <summary>
		/// Takes untyped table data and keeps it in the dynamic objTable field, which IsTourney
		/// inspects.
		/// </summary>
		public TeenPattiGameTableView(object TableData) {
			try {
				// Both assignments come before any builder step, so the card model and the table
				// data are already set whenever those steps run.
				ObjPlayerCards = new Models.PlayerCards();
				this.objTable = TableData;
				// Hides the navigation bar that a NavigationPage would otherwise show above this
				// page.
				NavigationPage.SetHasNavigationBar(this, false);
				// Order matters: MainGridLayout must be assigned by one of these steps before
				// Content = MainGridLayout below, otherwise Content is set to null.
				TableBackground();
				// Subscriptions for reserved-seat answers are set up before the player and chip
				// views are built, while the general message subscriptions come near the end of
				// the sequence.
				SubscribeReservedSeatAnswers();
				PlayerChips();
				PlayerSidePots();
				DealerButton();
				DealCards();
				AddPlayerControls();
				// Runs right after AddPlayerControls, so the seat controls already exist when the
				// game type is applied to them.
				SetGameTypeToPlayerControl();
				ChatIcon();
				TableInfo();
				SetJokerCardsAndJhanduCards();
				EmojiMover();
				AddActionButtons();
				AddPopups();
				GameTablePanel();
				SubscribeMessages();
				AddSmallTableTabBar();
				AddMenuOptionView();
				// Content is set before InitializeComponent is called.
				Content = MainGridLayout;
				InitializeComponent();
			} catch(Exception ex) {
				// Only the exception message is logged, without the stack trace. The constructor
				// still returns normally, so the caller gets a page whose later builder steps may
				// not have run.
				ModCommon.TraceLog(string.Format("TeenPattiGameTableView(object TableData) {0}", ex.Message));
			}
		}
	}
}
