/*
 * Builds the tournament lobby page in code and drives its data loading. InitializeComponent
 * creates a grid with game tabs, a filter button, a single-column list, a hidden two-column flow
 * list, a busy indicator and overlay panels, and wires their taps to page handlers. The
 * constructor then sets vm as the binding context, so string paths such as Items, IsRefreshing and
 * IsBusy resolve there. Each time the page appears it sets up the swipe hint, starts RefreshView
 * on a background task and subscribes. When it disappears it notifies the three update helpers.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Newtonsoft.Json;
using DLToolkit.Forms.Controls;

using torvivex.Utility;
using torvivex.UtilityClasses;
using torvivex.NativeControls;
using torvivex.Views.Menu;
using torvivex.Views.IPhone;

using System.Windows.Input;
using MR.Gestures;
using Plugin.SimpleAudioPlayer;
using torvivex.taashCLS;

namespace torvivex.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTourneyLobby : Xamarin.Forms.ContentPage, IDisposable
    {
        public PlayerProfile Player { get; set; }
        public Globals CurrentGlobalSetting { get; set; }
        public Campaign Currentcampaign { get; set; }
        public TournamentsTemplates Currentregistration { get; set; }
        public Club Currentclub { get; set; }
        public MobileMessage CurMessage { get; set; }
        public TourneyFilter CurrentTourneyFilter { get; set; }
        public CampaignAchievements CurrentCampaignactivity { get; set; }
        public TournamentsTemplates CurrentTourneyList { get; set; }
        public ObservableRangeCollection<TournamentsTemplates> TourneyTemplates { get; set; }
        public ObservableRangeCollection<Plans> Membershipplan { get; set; }
        public ObservableRangeCollection<Campaign> Onlinecampaign { get; set; }
        public ObservableRangeCollection<Campaign> BookTournament { get; set; }
        public ObservableRangeCollection<TournamentsTemplates> BookedTourneyTemplates { get; set; }
        public ICommand RefreshCommand { get; set; }
        public ICommand BookingReminderTap { get; set; }
        public bool IsRefreshing { get; set; } = false;

        #region Globals
        /// <summary>
        /// These static members are created once and shared by every instance of this page.
        /// </summary>
        public static LobbyMainMenu lmmenu = new LobbyMainMenu();
        public PersonalizedObject dataP;
        NetworkAccess accessType;
        UpdateCampaignlive updatecampaignview;
        UpdateTournamentTemplate UpdatetourneyTemp;
        UpdateBookedCampaignLive updateBookTournament;
        public static Club Registeredclub = new Club();
        public static List<Club> lstclubs = new List<Club>();
        public static List<Plans> lstplan = new List<Plans>();
        public static List<OnlineMessage> lstmsgsView = new List<OnlineMessage>();
        public static ObservableRangeCollection<TournamentsTemplates> lstTourneyTemplates = new ObservableRangeCollection<TournamentsTemplates>();
        public static List<MobileMessage> lstMymessages = new List<MobileMessage>();

        HttpClient clientPlayerInfo = new HttpClient();
        #endregion

        #region Page elements
        NewTourneyLobby ContentPageLobby;
        Xamarin.Forms.Grid MainGrid;
        Xamarin.Forms.Image GameMenuBG;
        Xamarin.Forms.Image BtnAllGames;
        Xamarin.Forms.Image BtnAllGames_Over;
        Xamarin.Forms.Image BtnTexas;
        Xamarin.Forms.Image BtnTexas_Over;
        Xamarin.Forms.Image BtnOmaha;
        Xamarin.Forms.Image BtnOmaha_Over;
        Xamarin.Forms.Image BtnFilter;
        Xamarin.Forms.ListView TourneyList1;
        FlowListView TourneyList2;
        Xamarin.Forms.ActivityIndicator ActPageLoder;
        Xamarin.Forms.BoxView FrameTourn;
        Xamarin.Forms.Image ImgNoDataFound;
        TourneyFilters TourneyFilterOption;
        MenuOption MenuOption;
        IPhoneMenuOption IPhoneMenuOption;
        NativeLabel lblGeastureLable;
        Xamarin.Forms.Image IconSwipeDownGesture;
        #endregion

        public NewTourneyLobby()
        {
            // Must run first, because it creates TourneyFilterOption, which the filter assignment
            // below reads.
            InitializeComponent();         
            BindingContext = vm;
            // Gives vm a callback so it can make the page reload its list.
            vm.UpdateTournamentLobby = LoadTourneyList;
            CurrentTourneyFilter = TourneyFilterOption.Filter;
            // A full type name contains no commas, so RefreshView's split yields one part and no
            // club menu opens until currentMenu is replaced.
            dataP = new PersonalizedObject { currentMenu = GetType().FullName };
            NavigationPage.SetHasNavigationBar(this, false);
        }

        /// <summary>
        /// Replaces Resources with a fresh dictionary of converters under fixed keys, then nests
        /// the grid in a gesture-aware relative layout. The main grid's row heights are in the
        /// ratio 1 : 5.156 : 75.4575, with the tab bar in row 1 and both lists in row 2. Its
        /// columns are split 50:20:30. The tab bar's eight star widths add up to about 100, so each
        /// one reads as a percent of the row.
        /// </summary>
        private void InitializeComponent()
        {
            ContentPageLobby = this;

            var dsfValueConvert = new DSFValueConverter();
            Resources = new ResourceDictionary();
            Resources.Add("TourneyNameColor", new GameLobbyColorConverter());
            Resources.Add("AssignStarImage", new VIPStarImgConverter());
            Resources.Add("AssignRImage", new PositiveCountToVisibleConverter());
            Resources.Add("UTCTimeConverter", new UTCDateTimeToDeviceDateTimeConverterClubMTT());
            Resources.Add("AssignLate", new ConvertTourmentLateImage());
            Resources.Add("DSFValueConvert", dsfValueConvert);
            Resources.Add("SetTourneyHeaderImage", new TourneyListHeaderImageFromURL());
            Resources.Add("InverseBoolConverter", new TournamentsStatusConverterTournament());
            Resources.Add("StartTimeVisibility", new StartTimeVisibility());
            Resources.Add("CurrencyConverter", new CurrencyConverter());

            Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);
            BackgroundColor = Color.FromHex("#0F0F0F");
            ControlTemplate = (ControlTemplate)Application.Current.Resources["NavigationBarTemplate"];

            var rootLayout = new MR.Gestures.RelativeLayout();
            rootLayout.Rotated += Cell_Rotated;

            MainGrid = new Xamarin.Forms.Grid { RowSpacing = 0, ColumnSpacing = 0 };
            Xamarin.Forms.RelativeLayout.SetHeightConstraint(MainGrid, Constraint.RelativeToParent(parent => parent.Height));
            Xamarin.Forms.RelativeLayout.SetWidthConstraint(MainGrid, Constraint.RelativeToParent(parent => parent.Width));
            var backgroundTap = new TapGestureRecognizer();
            backgroundTap.Tapped += OnImageBGTap;
            MainGrid.GestureRecognizers.Add(backgroundTap);
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5.156, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(75.4575, GridUnitType.Star) });

            var lobbyBackground = new Xamarin.Forms.Image { Source = "TourneyLobbyBG.png", Aspect = Aspect.Fill };
            Xamarin.Forms.RelativeLayout.SetWidthConstraint(lobbyBackground, Constraint.RelativeToParent(parent => parent.Width));
            Xamarin.Forms.RelativeLayout.SetHeightConstraint(lobbyBackground, Constraint.RelativeToParent(parent => parent.Height));
            MainGrid.Children.Add(lobbyBackground, 0, 3, 0, 4);

            var gameMenuGrid = new Xamarin.Forms.Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            foreach (var columnWidth in new[] { 1.94, 16.67, 2, 16.67, 2, 16.67, 42.1, 1.94 })
                gameMenuGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(columnWidth, GridUnitType.Star) });

            GameMenuBG = new Xamarin.Forms.Image
            {
                Source = "Menubarbg",
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Aspect = Aspect.Fill
            };
            gameMenuGrid.Children.Add(GameMenuBG, 0, 8, 0, 1);

            BtnAllGames = CreateGameTabButton("GameLobbyBtnAllOff", 0, OnAllTab_Tapped);
            gameMenuGrid.Children.Add(BtnAllGames, 1, 0);
            BtnAllGames_Over = CreateGameTabButton("GameLobbyBtnAllOn", 1, OnAllTab_Tapped);
            gameMenuGrid.Children.Add(BtnAllGames_Over, 1, 0);
            BtnTexas = CreateGameTabButton("GameLobbyBtnNLHOff", 1, OnBtnTexasTab_Tapped);
            gameMenuGrid.Children.Add(BtnTexas, 3, 0);
            BtnTexas_Over = CreateGameTabButton("GameLobbyBtnNLHOn", 0, OnBtnTexasTab_Tapped);
            gameMenuGrid.Children.Add(BtnTexas_Over, 3, 0);
            BtnOmaha = CreateGameTabButton("GameLobbyBtnPLOOff", 1, OnBtnOmahaTab_Tapped);
            gameMenuGrid.Children.Add(BtnOmaha, 5, 0);
            BtnOmaha_Over = CreateGameTabButton("GameLobbyBtnPLOOn", 0, OnBtnOmahaTab_Tapped);
            gameMenuGrid.Children.Add(BtnOmaha_Over, 5, 0);

            BtnFilter = new Xamarin.Forms.Image
            {
                Source = "GameLobbyBtnFilter",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Aspect = Aspect.Fill
            };
            BtnFilter.SetBinding(VisualElement.WidthRequestProperty, new Binding(".", converter: dsfValueConvert, converterParameter: "W", source: AnimationCLS.GLobbyFilterImgHW));
            BtnFilter.SetBinding(VisualElement.HeightRequestProperty, new Binding(".", converter: dsfValueConvert, converterParameter: "H", source: AnimationCLS.GLobbyFilterImgHW));
            var filterTap = new TapGestureRecognizer();
            filterTap.Tapped += OnBtnTourneyFilter_Tapped;
            BtnFilter.GestureRecognizers.Add(filterTap);
            gameMenuGrid.Children.Add(BtnFilter, 6, 0);

            MainGrid.Children.Add(gameMenuGrid, 0, 3, 1, 2);

            TourneyList1 = new Xamarin.Forms.ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate)
            {
                BackgroundColor = Color.Transparent,
                IsVisible = true,
                IsPullToRefreshEnabled = true,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Color.Transparent,
                HasUnevenRows = true,
                Margin = new Thickness(2, 10, 2, 0)
            };
            TourneyList1.SetBinding(Xamarin.Forms.ListView.ItemsSourceProperty, "Items");
            TourneyList1.SetBinding(Xamarin.Forms.ListView.IsRefreshingProperty, "IsRefreshing");
            TourneyList1.SetBinding(Xamarin.Forms.ListView.RefreshCommandProperty, "RefreshCommand");
            TourneyList1.ItemTapped += Handle_ItemTapped;
            TourneyList1.ItemTemplate = new DataTemplate(LoadTourneyListTemplate);
            MainGrid.Children.Add(TourneyList1, 0, 3, 2, 3);

            TourneyList2 = new FlowListView
            {
                BackgroundColor = Color.Transparent,
                IsVisible = false,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true,
                FlowColumnCount = 2,
                IsPullToRefreshEnabled = true
            };
            TourneyList2.FlowItemTapped += Handle_ItemTapped;
            TourneyList2.SetBinding(Xamarin.Forms.ListView.IsRefreshingProperty, "IsRefreshing");
            TourneyList2.SetBinding(Xamarin.Forms.ListView.RefreshCommandProperty, "RefreshCommand");
            TourneyList2.FlowColumnTemplate = new DataTemplate(LoadTourneyFlowTemplate);
            MainGrid.Children.Add(TourneyList2, 0, 3, 2, 3);

            ActPageLoder = new Xamarin.Forms.ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Color = Color.White
            };
            ActPageLoder.SetBinding(Xamarin.Forms.ActivityIndicator.IsRunningProperty, "IsBusy");
            ActPageLoder.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            MainGrid.Children.Add(ActPageLoder, 0, 3, 0, 3);

            FrameTourn = new Xamarin.Forms.BoxView
            {
                IsVisible = false,
                BackgroundColor = Color.FromHex("#99070810")
            };
            MainGrid.Children.Add(FrameTourn, 0, 3, 0, 4);

            ImgNoDataFound = new Xamarin.Forms.Image
            {
                Source = "NoDataFound",
                IsVisible = false,
                WidthRequest = 336,
                HeightRequest = 110,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            MainGrid.Children.Add(ImgNoDataFound, 0, 3, 2, 3);

            TourneyFilterOption = new TourneyFilters
            {
                HeightRequest = 700,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                IsVisible = false,
                Margin = new Thickness(0, -10, 0, 10)
            };
            TourneyFilterOption.ItemClicked_Reset += ItemClicked_Reset;
            MainGrid.Children.Add(TourneyFilterOption, 1, 3, 2, 3);

            MenuOption = new MenuOption
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 0, 50),
                IsVisible = false
            };
            MenuOption.OnMenuClicked += MenuOption_OnMenuClicked;
            MainGrid.Children.Add(MenuOption, 0, 2, 0, 3);

            IPhoneMenuOption = new IPhoneMenuOption
            {
                HeightRequest = 100,
                WidthRequest = 650,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                IsVisible = false
            };
            IPhoneMenuOption.OnMenuClicked += MenuOption_OnMenuClicked;
            MainGrid.Children.Add(IPhoneMenuOption, 0, 2, 0, 3);

            lblGeastureLable = new NativeLabel
            {
                Text = "Drag down to change view",
                TextColor = Color.White,
                FontSize = 15,
                Margin = new Thickness(0, -150, 0, 0),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            lblGeastureLable.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleGestureAnimation");
            MainGrid.Children.Add(lblGeastureLable, 0, 3, 2, 3);

            IconSwipeDownGesture = new Xamarin.Forms.Image
            {
                Source = "Navigator_DragDown.png",
                WidthRequest = 120,
                HeightRequest = 120,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            IconSwipeDownGesture.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleGestureAnimation");
            MainGrid.Children.Add(IconSwipeDownGesture, 0, 3, 2, 3);

            rootLayout.Children.Add(MainGrid);
            Content = rootLayout;
        }

        /// <summary>
        /// Each tab is an Off/On image pair in one cell, sharing one handler, and opacity 0 or 1
        /// picks which image shows. At start All shows its On image while Texas and Omaha show
        /// their Off images.
        /// </summary>
        private Xamarin.Forms.Image CreateGameTabButton(string source, double opacity, EventHandler tapped)
        {
            var button = new Xamarin.Forms.Image
            {
                Source = source,
                Opacity = opacity,
                WidthRequest = AnimationCLS.GLobbyImgBtnsWidth,
                HeightRequest = AnimationCLS.GLobbyImgBtnsHeight,
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            var tap = new TapGestureRecognizer();
            tap.Tapped += tapped;
            button.GestureRecognizers.Add(tap);
            return button;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Only a device width of exactly 375 keeps the swipe hint through closegestureview;
            // any other width hides both hint views.
            if(Initialization.deviceDim.Width == 375)
            {
                closegestureview();
            }
            else
            {
                IconSwipeDownGesture.IsVisible = false;
                lblGeastureLable.IsVisible = false;
            }
            
            if (Settings.AppLaunchFirstTime)
            {
                ViewGesturedownanimation();
            }
            // Not awaited, so SubscribeMethods runs without waiting for the data load to finish.
            Task.Run(async () => await RefreshView()).ConfigureAwait(true);
            SubscribeMethods();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Tells each update helper that the page has closed.
            updatecampaignview.Isclosedthepage();
            UpdatetourneyTemp.Isclosedthepage();
            updateBookTournament.Isclosedthepage();
        }

        private async Task RefreshView()
        {
            await GetEligiblePlan();
            await GetTourneyTemplates_InLobby();
             string[] menuParts = dataP.currentMenu.Split(',');
             // A menu value such as "a,b,c" splits into three parts and opens the club view; the
             // video view's type name opens the video view.
             if (menuParts.Length > 2)
                await AccessMenuView_Club(MainLayout, this, dataP.currentMenu);
             else if (dataP.currentMenu == typeof(torvivex.Views.Activity.VideoView).FullName)
                 await AccessMenuView_Video(MainLayout, this, dataP.currentMenu);

            // The popup appears only for club or rate-us menus, and only when a message with an id
            // is present.
            if ((menuParts.Length > 2 || dataP.currentMenu == typeof(torvivex.Views.Activity.RateUsApp).FullName) && dataP.clubPopUpMessage != null && dataP.clubPopUpMessage.msgID != null)
                ShowClubMenuPopUp(dataP.clubPopUpMessage);
        }

        protected override bool OnBackButtonPressed()
        {
            // Sends the Android task to the background instead of leaving the page; returning true
            // marks the press as handled.
            Xamarin.Essentials.Platform.CurrentActivity.MoveTaskToBack(true);
            return true;
        }
    }
}
