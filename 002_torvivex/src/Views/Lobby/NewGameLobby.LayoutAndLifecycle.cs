/*
 * Builds the lobby page's whole view tree in code and runs its lifecycle. InitializeComponent
 * registers value converters and lays out a star-sized grid: a background image, a banner web
 * view, a horizontal bar of variant buttons, filter check boxes, a one-column table list and a
 * hidden two-column tile list, plus overlays whose visibility is bound to view model properties.
 * OnAppearing and OnDisappearing add and remove the variant-button tap handlers and swap the iOS
 * padding. A change of the Window property starts a periodic table fetch and a messaging
 * subscription when the page is attached, and stops both when it is detached. OnSizeAllocated
 * records the orientation, reloads the background and limits how often coin and ticket sync runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xamarin.Forms;
using DLToolkit.Forms.Controls;
using torvivex.Views.GameTables;
using Xamarin.Essentials;
using torvivex.Env;
using torvivex.Utility;
using torvivex.Views.GameTables.SubViews;
using torvivex.Views.ActionButton;
using torvivex.Views.Menu;
using torvivex.Views.IPhone;
using torvivex.UtilityClasses;
using Rg.Plugins.Popup.Services;
using torvivex.NativeControls;
using Rg.Plugins.Popup.Contracts;

namespace torvivex.Views.Lobby
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class NewGameLobby : ContentPage, IDisposable
    {
        /// <summary>
        /// Display factor, read once from Utils.GetDisplayFactor on the first size allocation.
        /// </summary>
        private double dSFValue = 0.0;
        bool IsNeedPullToRefresh = true;

        /// <summary>
        /// Set to this at the start of InitializeComponent.
        /// </summary>
        NewGameLobby ContentPageLobby;
        Grid MainGrid;
        Image BackgroungBG;
        WebView CV_TopAdvertiseBanner;
        Image GameMenuBG;
        SubmitImage BtnALLGames;
        SubmitImage BtnStandardGames;
        SubmitImage BtnJhanduGames;
        SubmitImage BtnFlipperGames;
        SubmitImage BtnEvenGames;
        SubmitImage BtnOddCardsGames;
        SubmitImage BtnTopCardGames;
        SubmitImage BtnLowestCardGames;
        SubmitImage BtnAK47Games;
        SubmitImage BtnAK56Games;
        SubmitImage BtnAllRedCardsGames;
        SubmitImage BtnAllBlackCardsGames;
        SubmitImage BtnMuflisGames;
        SubmitImage BtnPairGames;
        SubmitImage BtnDealerChoicedGames;
        SubmitImage BtnJokerCardGames;
        SubmitImage BtnJokerUpDownGames;
        SubmitImage Btn2XBootGames;
        SubmitImage Btn4XBootGames;
        Image BtnFilterGames;
        /// <summary>
        /// Row-style list, visible at start; GameTableList2 below is the two-column tile list,
        /// hidden at start, and both sit in grid row 3.
        /// </summary>
        ListView GameTableList;
        FlowListView GameTableList2;
        BoxView BGFrame;
        Image ImgNoDataFound;
        MainLobbyFilters FilterOption;
        MenuOption MenuOption;
        IPhoneMenuOption IPhoneMenuOption;
        ActivityIndicator ActPageLoder;
        NativeLabel lblGeastureLable;
        Image IconSwipeDownGesture;

        /// <summary>
        /// Any exception is logged and not rethrown, so a failure inside InitializeComponent leaves
        /// a partly built page.
        /// </summary>
        public NewGameLobby()
        {
            try
            {
                InitializeComponent();
                BindingContext = vm;
                // Lets the view model ask the page to reload its lobby data.
                vm.UpdateGameLobby = LoadLobbydata;
                Utility.NavigationService.CurrentLobbyPage = this;
                setFontSize(lblGeastureLable);

                NavigationPage.SetHasNavigationBar(this, false);
                setFontSize(lblGeastureLable);
            }
            catch (Exception ex){
                Utility.Utils.LogException("NewGameLobby", "NewGameLobby", ex.ToString(), "");
            }
        }

        #region Private Methods
        /// <summary>
        /// Grid rows are star-sized at 13.385, 5.156, 4.6875 and 58.385, which sum to 81.6135. The
        /// table row therefore gets about 58.385 / 81.6135 ≈ 71.5% of the height, and the banner
        /// row about 16.4%. The columns split 50/20/30. Overlays are added after the lists, so they
        /// draw on top of them: the dimming box, the filter panel, the menus, the spinner and the
        /// drag hint. Both table lists share the same row-3 cell.
        /// </summary>
        private void InitializeComponent()
        {
            var dsfValueConverter = new DSFValueConverter();
            ContentPageLobby = this;
            Resources = new ResourceDictionary
            {
                { "TableNameColor", new GameLobbyColorConverter() },
                { "AssignStarImage", new VIPStarImgConverter() },
                { "ConverterDict2Img", new ConverterDict2Img() },
                { "DSFValueConvert", dsfValueConverter },
                { "SetProfileImage", new ProfileImageFromURL() },
                { "GameIDToGameTypeIconConverter", new GameIDToGameTypeIconConverter() },
                { "GameIDToGameBGImageConverter", new GameIDToGameBGImageConverter() },
                { "GameVariantNameToGameTypeIconConverter", new GameVariantNameToGameTypeIconConverter() },
                { "BigNumberToKMBConverter", new BigNumberToKMBConverter() }
            };
            BackgroundColor = Color.Black;
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            ControlTemplate = (ControlTemplate)Application.Current.Resources["NavigationBarTemplate"];

            var rootLayout = new MR.Gestures.RelativeLayout();
            rootLayout.Rotated += Cell_Rotated;

            MainGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            RelativeLayout.SetWidthConstraint(MainGrid, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(MainGrid, Constraint.RelativeToParent(parent => parent.Height));
            var backgroundTap = new TapGestureRecognizer();
            backgroundTap.Tapped += OnImageBGTap;
            MainGrid.GestureRecognizers.Add(backgroundTap);
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(13.385, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5.156, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(4.6875, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(58.385, GridUnitType.Star) });

            BackgroungBG = new Image
            {
                Source = "HomeLobbyBG.png",
                Aspect = Aspect.Fill
            };
            Grid.SetRow(BackgroungBG, 0);
            Grid.SetRowSpan(BackgroungBG, 4);
            Grid.SetColumn(BackgroungBG, 0);
            Grid.SetColumnSpan(BackgroungBG, 3);
            RelativeLayout.SetWidthConstraint(BackgroungBG, Constraint.RelativeToParent(parent => parent.Width));
            RelativeLayout.SetHeightConstraint(BackgroungBG, Constraint.RelativeToParent(parent => parent.Height));
            MainGrid.Children.Add(BackgroungBG);

            CV_TopAdvertiseBanner = new WebView
            {
                BackgroundColor = Color.FromHex("#101010"),
                IsEnabled = false,
                Margin = new Thickness(0, 6, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(CV_TopAdvertiseBanner, 0);
            Grid.SetColumn(CV_TopAdvertiseBanner, 0);
            Grid.SetColumnSpan(CV_TopAdvertiseBanner, 3);
            MainGrid.Children.Add(CV_TopAdvertiseBanner);

            GameMenuBG = new Image
            {
                Source = "Menubarbg",
                VerticalOptions = LayoutOptions.Center,
                Aspect = Aspect.Fill
            };
            Grid.SetRow(GameMenuBG, 1);
            Grid.SetColumn(GameMenuBG, 0);
            Grid.SetColumnSpan(GameMenuBG, 3);
            MainGrid.Children.Add(GameMenuBG);

            var gameTypeScroll = new ScrollView
            {
                Orientation = ScrollOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0)
            };
            Grid.SetRow(gameTypeScroll, 1);
            Grid.SetColumn(gameTypeScroll, 0);
            Grid.SetColumnSpan(gameTypeScroll, 3);
            gameTypeScroll.SetValue(BiDi.MarginProperty, new Thickness(10, 0, 10, 0));

            var gameTypeStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                Spacing = 4
            };
            BtnALLGames = AddGameTypeButton(gameTypeStack, "ImageAllSource", "All", "ALL", 200);
            BtnStandardGames = AddGameTypeButton(gameTypeStack, "ImageStandardSource", "Standard", "STANDARD", 240);
            BtnJhanduGames = AddGameTypeButton(gameTypeStack, "ImageJhanduSource", "Jhandu", "JHANDU", 200);
            BtnFlipperGames = AddGameTypeButton(gameTypeStack, "ImageFlipperSource", "Flipper", "FLIPPER", 200);
            BtnEvenGames = AddGameTypeButton(gameTypeStack, "ImageEvenSource", "Even", "EVEN", 200);
            BtnOddCardsGames = AddGameTypeButton(gameTypeStack, "ImageOddCardsSource", "Odd Cards", "ODDCARDS", 280);
            BtnTopCardGames = AddGameTypeButton(gameTypeStack, "ImageTopCardsSource", "Top Card", "TOPCARDS", 200);
            BtnLowestCardGames = AddGameTypeButton(gameTypeStack, "ImageLowestCardSource", "Lowest Card", "LOWESTCARD", 330);
            BtnAK47Games = AddGameTypeButton(gameTypeStack, "ImageAK47Source", "AK 47", "AK47", 200);
            BtnAK56Games = AddGameTypeButton(gameTypeStack, "ImageAK56Source", "AK 56", "AK56", 200);
            BtnAllRedCardsGames = AddGameTypeButton(gameTypeStack, "ImageAllRedCardsSource", "All Red Cards", "ALLREDCARDS", 340);
            BtnAllBlackCardsGames = AddGameTypeButton(gameTypeStack, "ImageAllBlackSource", "All Black Cards", "ALLBLACK", 350);
            BtnMuflisGames = AddGameTypeButton(gameTypeStack, "ImageMuflisSource", "Muflis", "MUFLIS", 200);
            BtnPairGames = AddGameTypeButton(gameTypeStack, "ImagePairSource", "Pair", "PAIR", 200);
            BtnDealerChoicedGames = AddGameTypeButton(gameTypeStack, "ImageDealerChoiceSource", "Dealer Choice", "DEALERCHOICE", 340);
            BtnJokerCardGames = AddGameTypeButton(gameTypeStack, "ImageJokerCardSource", "Joker Card", "JOKERCARD", 260);
            BtnJokerUpDownGames = AddGameTypeButton(gameTypeStack, "ImageJKUDSource", "Joker Up Down", "JKUD", 350);
            Btn2XBootGames = AddGameTypeButton(gameTypeStack, "Image2XSource", "2X Boot", "2X", 200);
            Btn4XBootGames = AddGameTypeButton(gameTypeStack, "Image4XSource", "4X Boot", "4X", 200);
            gameTypeScroll.Content = gameTypeStack;
            MainGrid.Children.Add(gameTypeScroll);

            var filterGrid = new Grid
            {
                ColumnSpacing = 1,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Margin = new Thickness(0, 15, 0, 0)
            };
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.93, GridUnitType.Star) });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(88.14, GridUnitType.Star) });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.93, GridUnitType.Star) });
            Grid.SetRow(filterGrid, 2);
            Grid.SetColumn(filterGrid, 0);
            Grid.SetColumnSpan(filterGrid, 3);

            var checkBoxStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 5,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(checkBoxStack, 0);
            Grid.SetColumn(checkBoxStack, 1);
            Grid.SetColumnSpan(checkBoxStack, 2);
            checkBoxStack.SetValue(BiDi.MarginProperty, new Thickness(10, 0, 0, 0));

            var hideFullTablesCheckBox = new CSTCheckBox
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            hideFullTablesCheckBox.SetValue(CSTCheckBox.CheckIDProperty, "HideFullTbl");
            hideFullTablesCheckBox.SetValue(CSTCheckBox.ChackedImageSourceProperty, "CheckLobbyFilter2");
            hideFullTablesCheckBox.SetValue(CSTCheckBox.UnCheckedImageSourceProperty, "CheckLobbyFilter1");
            hideFullTablesCheckBox.SetValue(CSTCheckBox.CheckTextProperty, "Hide Full Tables");
            hideFullTablesCheckBox.OnCheckedChanged += CSTCheckBox_OnCheckedChanged;
            hideFullTablesCheckBox.SetValue(CSTCheckBox.IsCheckedProperty, false);
            checkBoxStack.Children.Add(hideFullTablesCheckBox);

            var hideEmptyTablesCheckBox = new CSTCheckBox
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            hideEmptyTablesCheckBox.SetValue(CSTCheckBox.CheckIDProperty, "HideEmptyTbl");
            hideEmptyTablesCheckBox.SetValue(CSTCheckBox.ChackedImageSourceProperty, "CheckLobbyFilter2");
            hideEmptyTablesCheckBox.SetValue(CSTCheckBox.UnCheckedImageSourceProperty, "CheckLobbyFilter1");
            hideEmptyTablesCheckBox.SetValue(CSTCheckBox.CheckTextProperty, "Hide Empty Tables");
            hideEmptyTablesCheckBox.OnCheckedChanged += CSTCheckBox_OnCheckedChanged;
            hideEmptyTablesCheckBox.SetValue(CSTCheckBox.IsCheckedProperty, false);
            hideEmptyTablesCheckBox.SetValue(BiDi.MarginProperty, new Thickness(50, 0, 0, 0));
            checkBoxStack.Children.Add(hideEmptyTablesCheckBox);
            filterGrid.Children.Add(checkBoxStack);

            BtnFilterGames = new Image
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Aspect = Aspect.Fill,
                IsVisible = false
            };
            BtnFilterGames.SetBinding(Image.SourceProperty, "ImageFilterSource");
            Grid.SetRow(BtnFilterGames, 0);
            Grid.SetColumn(BtnFilterGames, 2);
            BtnFilterGames.SetBinding(VisualElement.WidthRequestProperty, new Binding("GLobbyFilterImgHW", converter: dsfValueConverter, converterParameter: "W"));
            BtnFilterGames.SetBinding(VisualElement.HeightRequestProperty, new Binding("GLobbyFilterImgHW", converter: dsfValueConverter, converterParameter: "H"));
            var filterTap = new TapGestureRecognizer();
            filterTap.Tapped += OnTabFilter_Tapped;
            BtnFilterGames.GestureRecognizers.Add(filterTap);
            filterGrid.Children.Add(BtnFilterGames);
            MainGrid.Children.Add(filterGrid);

            GameTableList = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                BackgroundColor = Color.Transparent,
                Margin = new Thickness(0, 10, 0, 0),
                IsVisible = true,
                SelectionMode = ListViewSelectionMode.None,
                IsPullToRefreshEnabled = true,
                SeparatorVisibility = SeparatorVisibility.Default,
                SeparatorColor = Color.Transparent,
                HasUnevenRows = true
            };
            Grid.SetRow(GameTableList, 3);
            Grid.SetColumn(GameTableList, 0);
            Grid.SetColumnSpan(GameTableList, 3);
            GameTableList.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            GameTableList.SetBinding(ListView.RefreshCommandProperty, "FlowListRefreshCommand");
            GameTableList.ItemTapped += Handle_ItemTapped;
            var tableItemLoader = new GameTableRowTemplate { root = this };
            var tableItemTemplate = new DataTemplate(tableItemLoader.LoadDataTemplate);
            tableItemLoader.parentValues = new object[] { tableItemTemplate, GameTableList, MainGrid, rootLayout, this };
            GameTableList.ItemTemplate = tableItemTemplate;
            MainGrid.Children.Add(GameTableList);

            GameTableList2 = new FlowListView
            {
                BackgroundColor = Color.Transparent,
                IsVisible = false,
                SeparatorVisibility = SeparatorVisibility.Default,
                HasUnevenRows = true,
                FlowColumnCount = 2
            };
            Grid.SetRow(GameTableList2, 3);
            Grid.SetColumn(GameTableList2, 0);
            Grid.SetColumnSpan(GameTableList2, 3);
            GameTableList2.FlowItemTapped += Handle_ItemTapped;
            var tableColumnLoader = new GameTableTileTemplate { root = this };
            var tableColumnTemplate = new DataTemplate(tableColumnLoader.LoadDataTemplate);
            tableColumnLoader.parentValues = new object[] { tableColumnTemplate, GameTableList2, MainGrid, rootLayout, this };
            GameTableList2.FlowColumnTemplate = tableColumnTemplate;
            MainGrid.Children.Add(GameTableList2);

            BGFrame = new BoxView
            {
                BackgroundColor = Color.FromHex("#9907080A")
            };
            BGFrame.SetBinding(VisualElement.IsVisibleProperty, "IsBGFrameVisible");
            Grid.SetRow(BGFrame, 0);
            Grid.SetColumn(BGFrame, 0);
            Grid.SetColumnSpan(BGFrame, 3);
            Grid.SetRowSpan(BGFrame, 4);
            MainGrid.Children.Add(BGFrame);

            ImgNoDataFound = new Image
            {
                Source = "NoDataFound",
                WidthRequest = 218,
                HeightRequest = 100,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(ImgNoDataFound, 3);
            Grid.SetColumn(ImgNoDataFound, 0);
            Grid.SetColumnSpan(ImgNoDataFound, 3);
            ImgNoDataFound.SetBinding(VisualElement.IsVisibleProperty, "IsShowNoDataFoundIcon");
            MainGrid.Children.Add(ImgNoDataFound);

            FilterOption = new MainLobbyFilters
            {
                HeightRequest = 500,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(0, 0, 0, 10)
            };
            Grid.SetRow(FilterOption, 3);
            Grid.SetRowSpan(FilterOption, 2);
            Grid.SetColumn(FilterOption, 1);
            Grid.SetColumnSpan(FilterOption, 3);
            FilterOption.SetBinding(VisualElement.IsVisibleProperty, "IsFilterVisible");
            FilterOption.ItemClicked_Reset += ItemClicked_Reset;
            MainGrid.Children.Add(FilterOption);

            MenuOption = new MenuOption
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 0, 50)
            };
            Grid.SetRow(MenuOption, 0);
            Grid.SetRowSpan(MenuOption, 4);
            Grid.SetColumn(MenuOption, 0);
            Grid.SetColumnSpan(MenuOption, 2);
            MenuOption.SetBinding(VisualElement.IsVisibleProperty, "IsMenuVisible");
            MenuOption.OnMenuClicked += MenuOption_OnMenuClicked;
            MainGrid.Children.Add(MenuOption);

            IPhoneMenuOption = new IPhoneMenuOption
            {
                HeightRequest = 100,
                WidthRequest = 650,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(IPhoneMenuOption, 0);
            Grid.SetRowSpan(IPhoneMenuOption, 4);
            Grid.SetColumn(IPhoneMenuOption, 0);
            Grid.SetColumnSpan(IPhoneMenuOption, 2);
            IPhoneMenuOption.SetBinding(VisualElement.IsVisibleProperty, "IsIPhoneMenuVisible");
            IPhoneMenuOption.OnMenuClicked += MenuOption_OnMenuClicked;
            MainGrid.Children.Add(IPhoneMenuOption);

            ActPageLoder = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Color = Color.White
            };
            Grid.SetRow(ActPageLoder, 3);
            Grid.SetColumn(ActPageLoder, 0);
            Grid.SetColumnSpan(ActPageLoder, 3);
            ActPageLoder.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            ActPageLoder.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            MainGrid.Children.Add(ActPageLoder);

            lblGeastureLable = new NativeLabel
            {
                Text = "Drag down to change view",
                TextColor = Color.White,
                FontSize = 15,
                Margin = new Thickness(0, -150, 0, 0),
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(lblGeastureLable, 3);
            Grid.SetColumn(lblGeastureLable, 0);
            Grid.SetColumnSpan(lblGeastureLable, 3);
            lblGeastureLable.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleGestureAnimation");
            MainGrid.Children.Add(lblGeastureLable);

            IconSwipeDownGesture = new Image
            {
                Source = "Navigator_DragDown.png",
                WidthRequest = 120,
                HeightRequest = 120,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(IconSwipeDownGesture, 3);
            Grid.SetColumn(IconSwipeDownGesture, 0);
            Grid.SetColumnSpan(IconSwipeDownGesture, 3);
            IconSwipeDownGesture.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleGestureAnimation");
            MainGrid.Children.Add(IconSwipeDownGesture);

            rootLayout.Children.Add(MainGrid);
            Content = rootLayout;
        }

        /// <summary>
        /// Builds one variant button and appends it to the scroll bar. commandParameter is the key
        /// passed to OnQuickActionClick. The width grows with the label length, and the
        /// height is fixed at 90.
        /// </summary>
        private SubmitImage AddGameTypeButton(StackLayout container, string sourcePath, string labelText, string commandParameter, double width)
        {
            var button = new SubmitImage();
            button.SetValue(SubmitImage.LabelFontSizeProperty, "14");
            button.VerticalOptions = LayoutOptions.CenterAndExpand;
            button.HorizontalOptions = LayoutOptions.CenterAndExpand;
            button.SetBinding(SubmitImage.RegularSourceProperty, sourcePath);
            button.SetValue(SubmitImage.CheckTextColorProperty, "#FDFFFF");
            button.SetValue(SubmitImage.LabelTextProperty, labelText);
            button.SetValue(SubmitImage.RegularScaleProperty, 1d);
            button.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            // Completed sends the CommandParameter key to OnQuickActionClick. The Tapped handler
            // is attached separately in OnAppearing.
            button.Completed += OnQuickActionClick;
            button.SetValue(SubmitImage.CommandParameterProperty, commandParameter);
            button.SetValue(BiDi.HeightProperty, 90d);
            // Widths are passed in per label: 200 for short names such as "All", and up to 350 for
            // "All Black Cards" and "Joker Up Down".
            button.SetValue(BiDi.WidthProperty, width);
            container.Children.Add(button);
            return button;
        }

        /// <summary>
        /// Sets the landscape template selector and the flow column count, then sizes panel from
        /// Utils.GetPanelSizeScale.
        /// </summary>
        private void ScreenSettings()
        {
            FlowColumnTemplate = new GameLobbyItemLandscapeTemplateSelctor();
            double panelSize = Utils.GetPanelSizeScale();
            SetFlowColumnCount();

            panel.WidthRequest = panelSize;
        }

        /// <summary>
        /// Captured on each appearance so the iPad login path can stamp it as the last tapped time.
        /// </summary>
        DateTime LastItemTap;
        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (AppVariables.IsNeedDisableMusicInPages())
                MusicDuckHelper.Instance.Start();

            LastItemTap = MRGestures.GetLastItemTap();

            // Clears the shared flow-list tap state so that a tap or list from an earlier visit
            // does not carry over.
            FlowListViewStackList.FlowLastTappedItem = null;
            FlowListViewStackList.CheckFLowList = null;
            FlowListViewStackList.FlowList = null;

            // On iOS the top inset moves from Padding to SafeAreaPadding while the page is shown.
            // OnDisappearing swaps it back.
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                this.Padding = new Thickness(0, 0, 0, 0);
                SafeAreaPadding = new Thickness(0, 20, 0, 0);
            }
            mDialogNotifer = this;
            Utility.NavigationService.CurrentLobbyPage = this;
            // Added on each appearance, as OnDisappearing removes it.
            IPhoneMenuOption.OnIMenuClicked += OnMenuButtonClicked;
            if (Utility.PluginPopUp.IsPopupOrToastActiveStatic)
                PopupNavigation.Instance.PopAllAsync();
            // A pending iPad login opens that game on the main thread and clears the data. The
            // early return skips the tap subscriptions and ScreenSettings for this appearance. The
            // matching removals in OnDisappearing still run, which is harmless because removing a
            // handler that was never added does nothing.
            if (App.IpadLoginData != null)
            {
                DateTime tappedTime = FlowListViewStackList.FlowLastTappedTime;
                FlowListViewStackList.FlowLastTappedTime = LastItemTap;
                // On desktop, the earlier tapped time is restored instead of the captured one.
                if (Device.Idiom == TargetIdiom.Desktop)
                {
                    FlowListViewStackList.FlowLastTappedTime = tappedTime;
                }
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    ActPageLoder.IsRunning = false;
                    OnClickedGame(App.IpadLoginData.gameID);
                    App.IpadLoginData = null;
                });
                return;
            }
            LoadBackgroundData();

            // Each += is paired with a -= in OnDisappearing, so a button holds only one
            // subscription however many times the page reappears.
            BtnALLGames.Tapped += OnButtonGameTypeTapped;
            BtnStandardGames.Tapped += OnButtonGameTypeTapped;
            BtnJhanduGames.Tapped += OnButtonGameTypeTapped;
            BtnFlipperGames.Tapped += OnButtonGameTypeTapped;
            BtnEvenGames.Tapped += OnButtonGameTypeTapped;
            BtnOddCardsGames.Tapped += OnButtonGameTypeTapped;
            BtnTopCardGames.Tapped += OnButtonGameTypeTapped;
            BtnLowestCardGames.Tapped += OnButtonGameTypeTapped;
            BtnAK47Games.Tapped += OnButtonGameTypeTapped;
            BtnAK56Games.Tapped += OnButtonGameTypeTapped;
            BtnAllRedCardsGames.Tapped += OnButtonGameTypeTapped;
            BtnAllBlackCardsGames.Tapped += OnButtonGameTypeTapped;
            BtnMuflisGames.Tapped += OnButtonGameTypeTapped;
            BtnPairGames.Tapped += OnButtonGameTypeTapped;
            BtnDealerChoicedGames.Tapped += OnButtonGameTypeTapped;
            BtnJokerCardGames.Tapped += OnButtonGameTypeTapped;
            BtnJokerUpDownGames.Tapped += OnButtonGameTypeTapped;
            Btn4XBootGames.Tapped += OnButtonGameTypeTapped;
            Btn2XBootGames.Tapped += OnButtonGameTypeTapped;

            ScreenSettings();

            // Applies the orientation-dependent layout once the column settings are in place.
            this.Device_OnDeviceOrientationChanged();

            // One-shot flag: it is cleared first, then the quick game is opened and LobbyPage is
            // pushed modally.
            if (App.isFreshCoins)
            {
                App.isFreshCoins = false;
                OnClickedGame(AppVariables.QUICK_TEENPATTI_ID + "");
                App.CurrentLobby = Utility.Constants.SCREEN_LOBBY_PAGE;
                Utility.NavigationService.NavigateModal(new torvivex.Views.Lobby.LobbyPage());
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (AppVariables.IsNeedDisableMusicInPages())
                MusicDuckHelper.Instance.Stop();
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                this.Padding = new Thickness(0, 20, 0, 0);
                SafeAreaPadding = new Thickness(0, 0, 0, 0);
            }
            mDialogNotifer = null;

            Debug.WriteLine("Table list new game lobby on disabbearing");
            BtnALLGames.Tapped -= OnButtonGameTypeTapped;
            BtnStandardGames.Tapped -= OnButtonGameTypeTapped;
            BtnJhanduGames.Tapped -= OnButtonGameTypeTapped;
            BtnFlipperGames.Tapped -= OnButtonGameTypeTapped;
            BtnEvenGames.Tapped -= OnButtonGameTypeTapped;
            BtnOddCardsGames.Tapped -= OnButtonGameTypeTapped;
            BtnTopCardGames.Tapped -= OnButtonGameTypeTapped;
            BtnLowestCardGames.Tapped -= OnButtonGameTypeTapped;
            BtnAK47Games.Tapped -= OnButtonGameTypeTapped;
            BtnAK56Games.Tapped -= OnButtonGameTypeTapped;
            BtnAllRedCardsGames.Tapped -= OnButtonGameTypeTapped;
            BtnAllBlackCardsGames.Tapped -= OnButtonGameTypeTapped;
            BtnMuflisGames.Tapped -= OnButtonGameTypeTapped;
            BtnPairGames.Tapped -= OnButtonGameTypeTapped;
            BtnDealerChoicedGames.Tapped -= OnButtonGameTypeTapped;
            BtnJokerCardGames.Tapped -= OnButtonGameTypeTapped;
            BtnJokerUpDownGames.Tapped -= OnButtonGameTypeTapped;
            Btn4XBootGames.Tapped -= OnButtonGameTypeTapped;
            Btn2XBootGames.Tapped -= OnButtonGameTypeTapped;
            // Resets the filters on leaving. It is called with null sender and args, so that
            // handler has to accept nulls.
            ItemClicked_Reset(null, null);
            // RemoveEvent runs only while the menu is visible.
            if (mMenuOption.IsMenuVisible == true)
            {
                mMenuOption.RemoveEvent();
            }
            mDialogNotifer = null;
            IPhoneMenuOption.OnIMenuClicked -= OnMenuButtonClicked;
        }

        /// <summary>
        /// Guards the one-time display-factor and checkbox-size setup in OnSizeAllocated.
        /// </summary>
        bool isFristTime = true;

        /// <summary>
        /// Tick of the last coin and ticket sync. Example: with the last call at 100000, an
        /// allocation at 115000 is skipped, while one at 125000 exceeds 20000 and syncs again. A
        /// start value of 0 lets the first valid allocation sync.
        /// </summary>
        long SyncCoinAndTicketLastCall = 0;
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateMeasure();
            if (isFristTime)
            {
                dSFValue = Utils.GetDisplayFactor();
                CSTCheckBox.MaxCheckboxSize = Utils.GetCheckBoxMaxSize();
                CSTCheckBox.MinCheckboxSize = Utils.GetCheckBoxMinSize();
                isFristTime = false;
            }

            DebugLog("#262n;width=" + width + " height=" + height + "null=" + (panel == null));
            // Zero sizes, as seen before layout, are ignored. Width below height counts as
            // portrait: 768x1024 is portrait, while 1024x768 and a square 800x800 are landscape.
            if (width > 0 && height > 0)
            {
                isLandscape = true;
                if (width < height)
                {
                    isLandscape = false;
                }

                // Both updates are queued to the main thread rather than run inside the layout
                // pass.
                Device.BeginInvokeOnMainThread(LoadBackgroundData);

                Device.BeginInvokeOnMainThread(() =>
                {
                    // The column count is refreshed only while the tile list is the one shown.
                    if (GameTableList2.IsVisible)
                    {
                        GameTableList2.FlowColumnCount = GetFlowColumnCount();
                    }
                    DebugLog("#262n;width=" + width + " height=" + height);
                });

                if ((Utility.Utils.GetCurrentTick() - SyncCoinAndTicketLastCall) > 20000)
                {
                    SyncCoinAndTicketLastCall = Utility.Utils.GetCurrentTick();
                    App.OnWoozerTicketHOD(false);
                }
            }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Window becomes non-null when the page is attached and null when it is detached, so
            // this pairs the start and the teardown of the periodic fetch.
            if (propertyName == "Window")
            {
                DebugLog("#262n;DestroyTableListTimer Window=" + Window);
                if (Window != null)
                {
                    FetchNewItems();
                    MessagingCenter.Subscribe<NavigationService, bool>(this, Utility.Constants.MSG_GM_REFRESH, StartTableListFetch);
                    // The sync interval depends on AppVariables.IS_BALCK_TIKKA. The timer first
                    // fires after 50 and then repeats at that interval.
                    int interval = (AppVariables.IS_BALCK_TIKKA) ? Utils.ONLINE_USER_SYNC_BLCK_TIKKA : Utils.ONLINE_USER_SYNC_DUR;
                    taTimerFetch = new ThreadTimer((o) =>
                    {
                        lastRefreshedIn = Utility.Utils.GetCurrentTick();
                        // The timer callback records lastRefreshedIn, then passes the list refresh
                        // to the main thread.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            NewGameLobby.FetchandUpdateGameTablesList(false);

                        });

                    }, null, 50, interval);
                }
                else
                {
                    DebugLog("#262n;DestroyTableListTimer Window 2=" + Window);
                    DestroyTableListTimer();
                    MessagingCenter.Unsubscribe<NavigationService, bool>(this, Utility.Constants.MSG_GM_REFRESH);
                }
            }
            else if (propertyName == "isLoading")
            {
                // Mirrors isLoading onto the spinner.
                ActPageLoder.IsRunning = this.isLoading;
            }
        }


        /// <summary>
        /// Copies an embedded PNG into memory in 16 KB chunks and uses it as the background. Any
        /// failure is swallowed, including a missing resource (GetManifestResourceStream returns
        /// null and the Read call throws), so the HomeLobbyBG.png set at build time stays.
        /// </summary>
        private void LoadBackgroundData()
        {
            try
            {

                using (Stream fileStream = typeof(Views.Lobby.NewGameLobby).Assembly.GetManifestResourceStream("torvivex.Images.TableList_Gaming_BG.png"))
                {
                    byte[] buffer = new byte[16 * 1024];
                    using (MemoryStream ms = new MemoryStream())
                    {
                        int read;
                        while ((read = fileStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            ms.Write(buffer, 0, read);
                        }

                        // The factory builds a new stream on every call. ToArray may run after the
                        // using block has disposed ms, and MemoryStream.ToArray still returns the
                        // bytes after disposal.
                        BackgroungBG.Source = ImageSource.FromStream(() => new MemoryStream(ms.ToArray()));
                    }
                }
            }
            catch (Exception e)
            {

            }

        }

        /// <summary>
        /// Tick of the latest timer-driven refresh.
        /// </summary>
        private double lastRefreshedIn = 0;
        /// <summary>
        /// Null-guarded and clears the field, so calling it twice is harmless.
        /// </summary>
        private void DestroyTableListTimer()
        {
            DebugLog("#262n;DestroyTableListTimer");
            if (taTimerFetch != null)
            {
                taTimerFetch.Dispose();
                taTimerFetch = null;
                DebugLog("#262n;DestroyTableListTimer Done");
            }

        }
        #endregion

    }
}
