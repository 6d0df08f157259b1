/*
 * Builds the popup's view in code: a dark panel over four-fifths of the width holds date,
 * game-type and won/lost/all filters, a search button and a hand list. Tapping the remaining fifth
 * closes the popup.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamForms.Controls;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectHandForVisualizer : Rg.Plugins.Popup.Pages.PopupPage
    {
        private Label lblFromDate;
        private Label lblToDate;
        private Label lblGameType;
        private SubmitImage btnSearch;
        private ListView HandDetailList;
        private GameTypeList ObjGameTypeList;
        /// <summary>
        /// Starts hidden and spans body rows 1–5, so when shown it covers the filters and hand
        /// list.
        /// </summary>
        private Calendar CalendarCtrl;
        private ActivityIndicator ActPageLoder;

        private void InitializeComponent()
        {
            var resources = new ResourceDictionary();
            resources.Add("HHFaceCards", new HandVisualizerWinCards());
            resources.Add("HHFaceCardsVisibility", new HandVisualizerWinCardsVisibility());
            resources.Add("BigNumberToKMBConverter", new BigNumberToKMBConverter());
            Resources = resources;

            HasKeyboardOffset = false;

            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Left,
                PositionOut = MoveAnimationOptions.Left,
                ScaleIn = 1d,
                ScaleOut = 1d,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.CubicIn,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            var mainLayout = new RelativeLayout();

            var rootGrid = new Grid
            {
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80, GridUnitType.Star) });
            rootGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var closeArea = new BoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                CornerRadius = new CornerRadius(0)
            };
            Grid.SetRow(closeArea, 0);
            Grid.SetColumn(closeArea, 1);
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            closeArea.GestureRecognizers.Add(closeTap);
            rootGrid.Children.Add(closeArea);

            var background = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(29, 29, 29)
            };
            background.SetValue(RoundedBox.CornerRadiusProperty, 0d);
            background.SetValue(RoundedBox.BorderColorProperty, Color.Transparent);
            background.SetValue(RoundedBox.BorderThicknessProperty, 0);
            Grid.SetRow(background, 0);
            Grid.SetColumn(background, 0);
            rootGrid.Children.Add(background);

            var contentGrid = new Grid
            {
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            Grid.SetRow(contentGrid, 0);
            Grid.SetColumn(contentGrid, 0);
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(94, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });

            var headerBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgb(17, 17, 17)
            };
            headerBackground.SetValue(RoundedBox.CornerRadiusProperty, 0d);
            headerBackground.SetValue(RoundedBox.BorderColorProperty, Color.Transparent);
            headerBackground.SetValue(RoundedBox.BorderThicknessProperty, 0);
            Grid.SetRow(headerBackground, 0);
            Grid.SetColumn(headerBackground, 0);
            contentGrid.Children.Add(headerBackground);

            var titleLabel = new Label
            {
                Text = "HAND REPLAYER",
                TextColor = Color.White,
                FontSize = App.DefaultFontSize19,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumn(titleLabel, 0);
            contentGrid.Children.Add(titleLabel);

            var bodyGrid = new Grid
            {
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            Grid.SetRow(bodyGrid, 1);
            Grid.SetColumn(bodyGrid, 0);
            bodyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            bodyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24, GridUnitType.Star) });
            bodyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(23, GridUnitType.Star) });
            bodyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(23, GridUnitType.Star) });
            bodyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(24, GridUnitType.Star) });
            bodyGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
            bodyGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(69, GridUnitType.Star) });

            var fromDateBackground = new Image
            {
                Source = ImageSource.FromFile("VisualizerDateBg.png"),
                HeightRequest = 33d,
                WidthRequest = 127d,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(3d, 0d, -3d, 0d)
            };
            Grid.SetRow(fromDateBackground, 0);
            Grid.SetColumn(fromDateBackground, 1);
            Grid.SetColumnSpan(fromDateBackground, 2);
            bodyGrid.Children.Add(fromDateBackground);

            lblFromDate = new Label
            {
                FontSize = App.DefaultFontSize14,
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(13d, 0d, 0d, 0d)
            };
            Grid.SetRow(lblFromDate, 0);
            Grid.SetColumn(lblFromDate, 1);
            Grid.SetColumnSpan(lblFromDate, 2);
            lblFromDate.SetBinding(Label.TextProperty, "V_StartDate");
            bodyGrid.Children.Add(lblFromDate);

            var toLabel = new Label
            {
                Text = "To",
                TextColor = Color.White,
                FontSize = App.DefaultFontSize16,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(toLabel, 0);
            Grid.SetColumn(toLabel, 0);
            Grid.SetColumnSpan(toLabel, 6);
            bodyGrid.Children.Add(toLabel);

            var toDateBackground = new Image
            {
                Source = ImageSource.FromFile("VisualizerDateBg.png"),
                HeightRequest = 33d,
                WidthRequest = 127d,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Margin = new Thickness(-3d, 0d, 3d, 0d)
            };
            Grid.SetRow(toDateBackground, 0);
            Grid.SetColumn(toDateBackground, 3);
            Grid.SetColumnSpan(toDateBackground, 2);
            bodyGrid.Children.Add(toDateBackground);

            lblToDate = new Label
            {
                FontSize = App.DefaultFontSize14,
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(0d, 0d, 40d, 0d)
            };
            Grid.SetRow(lblToDate, 0);
            Grid.SetColumn(lblToDate, 3);
            Grid.SetColumnSpan(lblToDate, 2);
            lblToDate.SetBinding(Label.TextProperty, "V_EndDate");
            bodyGrid.Children.Add(lblToDate);

            var startDateTapArea = new BoxView
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(startDateTapArea, 0);
            Grid.SetColumn(startDateTapArea, 0);
            Grid.SetColumnSpan(startDateTapArea, 3);
            startDateTapArea.SetBinding(IsEnabledProperty, "EnableVisualizerFilters");
            var startDateTap = new TapGestureRecognizer();
            startDateTap.Tapped += OnShowCalendar;
            startDateTapArea.GestureRecognizers.Add(startDateTap);
            bodyGrid.Children.Add(startDateTapArea);

            var endDateTapArea = new BoxView
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(endDateTapArea, 0);
            Grid.SetColumn(endDateTapArea, 3);
            Grid.SetColumnSpan(endDateTapArea, 3);
            endDateTapArea.SetBinding(IsEnabledProperty, "EnableVisualizerFilters");
            var endDateTap = new TapGestureRecognizer();
            endDateTap.Tapped += OnShowCalendarForEndDate;
            endDateTapArea.GestureRecognizers.Add(endDateTap);
            bodyGrid.Children.Add(endDateTapArea);

            var gameTypeBackground = new Image
            {
                Source = ImageSource.FromFile("VisualizerCmbBg.png"),
                WidthRequest = 420d,
                HeightRequest = 50d,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(gameTypeBackground, 1);
            Grid.SetColumn(gameTypeBackground, 1);
            Grid.SetColumnSpan(gameTypeBackground, 4);
            gameTypeBackground.SetBinding(IsEnabledProperty, "EnableVisualizerFilters");
            var gameTypeBackgroundTap = new TapGestureRecognizer();
            gameTypeBackgroundTap.Tapped += OnShowGameTypeList;
            gameTypeBackground.GestureRecognizers.Add(gameTypeBackgroundTap);
            bodyGrid.Children.Add(gameTypeBackground);

            lblGameType = new Label
            {
                FontSize = App.DefaultFontSize16,
                TextColor = Color.White,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetRow(lblGameType, 1);
            Grid.SetColumn(lblGameType, 1);
            Grid.SetColumnSpan(lblGameType, 4);
            lblGameType.SetBinding(Label.TextProperty, "SelectedGameName");
            lblGameType.SetBinding(IsEnabledProperty, "EnableVisualizerFilters");
            var gameTypeLabelTap = new TapGestureRecognizer();
            gameTypeLabelTap.Tapped += OnShowGameTypeList;
            lblGameType.GestureRecognizers.Add(gameTypeLabelTap);
            bodyGrid.Children.Add(lblGameType);

            var handFilterGrid = new Grid
            {
                Padding = new Thickness(0d),
                RowSpacing = 0d,
                ColumnSpacing = 0d,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0d, 2d, 0d, -2d)
            };
            Grid.SetRow(handFilterGrid, 2);
            Grid.SetColumn(handFilterGrid, 1);
            Grid.SetColumnSpan(handFilterGrid, 4);
            handFilterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33.33, GridUnitType.Star) });
            handFilterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33.33, GridUnitType.Star) });
            handFilterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(33.33, GridUnitType.Star) });
            handFilterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var wonHandsImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(wonHandsImage, 0);
            Grid.SetColumn(wonHandsImage, 0);
            wonHandsImage.SetBinding(Image.SourceProperty, "MyWonHandImageSource");
            wonHandsImage.SetBinding(IsEnabledProperty, "EnableVisualizerFilters");
            var wonHandsTap = new TapGestureRecognizer();
            wonHandsTap.Tapped += OnWonHandsTap;
            wonHandsImage.GestureRecognizers.Add(wonHandsTap);
            handFilterGrid.Children.Add(wonHandsImage);

            var lostHandsImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(lostHandsImage, 0);
            Grid.SetColumn(lostHandsImage, 1);
            lostHandsImage.SetBinding(Image.SourceProperty, "MyLostHandImageSource");
            lostHandsImage.SetBinding(IsEnabledProperty, "EnableVisualizerFilters");
            var lostHandsTap = new TapGestureRecognizer();
            lostHandsTap.Tapped += OnLostHandsTap;
            lostHandsImage.GestureRecognizers.Add(lostHandsTap);
            handFilterGrid.Children.Add(lostHandsImage);

            var allHandsImage = new Image
            {
                Aspect = Aspect.Fill,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(allHandsImage, 0);
            Grid.SetColumn(allHandsImage, 2);
            allHandsImage.SetBinding(Image.SourceProperty, "AllHandsImageSource");
            allHandsImage.SetBinding(IsEnabledProperty, "EnableVisualizerFilters");
            var allHandsTap = new TapGestureRecognizer();
            allHandsTap.Tapped += OnAllHandsTap;
            allHandsImage.GestureRecognizers.Add(allHandsTap);
            handFilterGrid.Children.Add(allHandsImage);

            bodyGrid.Children.Add(handFilterGrid);

            btnSearch = new SubmitImage
            {
                WidthRequest = 420d,
                HeightRequest = 50d,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(btnSearch, 3);
            Grid.SetColumn(btnSearch, 1);
            Grid.SetColumnSpan(btnSearch, 4);
            btnSearch.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("VisualizerBtnSearch.png"));
            btnSearch.SetValue(SubmitImage.RegularScaleProperty, 1d);
            btnSearch.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            btnSearch.Completed += OnSearch_TouchCompleted;
            btnSearch.SetBinding(IsEnabledProperty, "EnableVisualizerFilters");
            bodyGrid.Children.Add(btnSearch);

            var listHeaderBackground = new BoxView
            {
                BackgroundColor = Color.FromRgb(0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(listHeaderBackground, 4);
            Grid.SetColumn(listHeaderBackground, 1);
            Grid.SetColumnSpan(listHeaderBackground, 4);
            bodyGrid.Children.Add(listHeaderBackground);

            var handHeaderLabel = new Label
            {
                TextColor = Color.White,
                Text = "Hand",
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = App.DefaultFontSize14,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.NoWrap,
                Margin = new Thickness(4d, 0d, 0d, 0d)
            };
            Grid.SetRow(handHeaderLabel, 4);
            Grid.SetColumn(handHeaderLabel, 1);
            bodyGrid.Children.Add(handHeaderLabel);

            var winnersHeaderLabel = new Label
            {
                TextColor = Color.White,
                Text = "Winner(s)",
                HorizontalTextAlignment = TextAlignment.Start,
                FontSize = App.DefaultFontSize14,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(winnersHeaderLabel, 4);
            Grid.SetColumn(winnersHeaderLabel, 2);
            bodyGrid.Children.Add(winnersHeaderLabel);

            var potHeaderLabel = new Label
            {
                TextColor = Color.White,
                Text = "Pot",
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = App.DefaultFontSize14,
                VerticalTextAlignment = TextAlignment.Center,
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(potHeaderLabel, 4);
            Grid.SetColumn(potHeaderLabel, 3);
            bodyGrid.Children.Add(potHeaderLabel);

            var cardsHeaderLabel = new Label
            {
                TextColor = Color.White,
                Text = "Cards",
                HorizontalTextAlignment = TextAlignment.Center,
                FontSize = App.DefaultFontSize14,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(-2d, 0d, 2d, 0d),
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(cardsHeaderLabel, 4);
            Grid.SetColumn(cardsHeaderLabel, 4);
            bodyGrid.Children.Add(cardsHeaderLabel);

            HandDetailList = new ListView
            {
                BackgroundColor = Color.FromRgb(41, 45, 51),
                Margin = new Thickness(0d, 0d, 0d, 10d),
                VerticalOptions = LayoutOptions.Fill,
                HorizontalOptions = LayoutOptions.Start,
                HasUnevenRows = true,
                SeparatorVisibility = SeparatorVisibility.None
            };
            Grid.SetRow(HandDetailList, 5);
            Grid.SetColumn(HandDetailList, 1);
            Grid.SetColumnSpan(HandDetailList, 4);
            HandDetailList.ItemTapped += Handle_ItemTapped;
            var handDetailTemplate = new HandDetailItemTemplate { root = this };
            HandDetailList.ItemTemplate = new DataTemplate(handDetailTemplate.LoadDataTemplate);
            bodyGrid.Children.Add(HandDetailList);

            ObjGameTypeList = new GameTypeList
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(ObjGameTypeList, 2);
            Grid.SetRowSpan(ObjGameTypeList, 4);
            Grid.SetColumn(ObjGameTypeList, 1);
            Grid.SetColumnSpan(ObjGameTypeList, 4);
            ObjGameTypeList.OnSelectGameType += ObjGameTypeList_OnSelectGameType;
            ObjGameTypeList.IsVisible = false;
            bodyGrid.Children.Add(ObjGameTypeList);

            var calendarColor = Color.FromRgb(33, 32, 41);
            var calendarAccentColor = Color.FromRgb(16, 82, 143);
            var calendarDimTextColor = Color.FromRgb(99, 101, 99);
            CalendarCtrl = new Calendar
            {
                IsVisible = false,
                BackgroundColor = calendarColor,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            Grid.SetRow(CalendarCtrl, 1);
            Grid.SetRowSpan(CalendarCtrl, 5);
            Grid.SetColumn(CalendarCtrl, 1);
            Grid.SetColumnSpan(CalendarCtrl, 4);
            CalendarCtrl.SetValue(Calendar.DatesBackgroundColorProperty, calendarColor);
            CalendarCtrl.SetValue(Calendar.DatesTextColorProperty, Color.White);
            CalendarCtrl.SetValue(Calendar.DatesFontSizeProperty, 10d);
            CalendarCtrl.SetValue(Calendar.BorderWidthProperty, 0);
            CalendarCtrl.SetValue(Calendar.BorderColorProperty, calendarColor);
            CalendarCtrl.SetValue(Calendar.WeekdaysTextColorProperty, Color.White);
            CalendarCtrl.SetValue(Calendar.WeekdaysBackgroundColorProperty, calendarColor);
            CalendarCtrl.SetValue(Calendar.WeekdaysFontSizeProperty, 12d);
            CalendarCtrl.Padding = new Thickness(0d);
            CalendarCtrl.SetValue(Calendar.DatesBackgroundColorOutsideMonthProperty, calendarColor);
            CalendarCtrl.SetValue(Calendar.TitleLabelTextColorProperty, Color.White);
            CalendarCtrl.SetValue(Calendar.TitleLabelFontSizeProperty, 14d);
            CalendarCtrl.SetValue(Calendar.SelectedFontSizeProperty, 14d);
            CalendarCtrl.SetValue(Calendar.SelectedBorderWidthProperty, 2);
            CalendarCtrl.SetValue(Calendar.SelectedBorderColorProperty, calendarAccentColor);
            CalendarCtrl.SetValue(Calendar.SelectedTextColorProperty, Color.FromRgb(206, 190, 99));
            CalendarCtrl.SetValue(Calendar.TitleLeftArrowTextColorProperty, calendarAccentColor);
            CalendarCtrl.SetValue(Calendar.TitleRightArrowTextColorProperty, calendarAccentColor);
            CalendarCtrl.SetValue(Calendar.DisableDatesLimitToMaxMinRangeProperty, true);
            CalendarCtrl.SetValue(Calendar.DisabledBackgroundColorProperty, Color.Transparent);
            CalendarCtrl.SetValue(Calendar.DisabledBorderWidthProperty, 0);
            CalendarCtrl.SetValue(Calendar.DisabledBorderColorProperty, Color.Transparent);
            CalendarCtrl.SetValue(Calendar.DisabledFontSizeProperty, 10d);
            CalendarCtrl.SetValue(Calendar.DisabledTextColorProperty, calendarDimTextColor);
            CalendarCtrl.SetValue(Calendar.DatesTextColorOutsideMonthProperty, calendarDimTextColor);
            CalendarCtrl.DateClicked += CalendarCtrl_DateClicked;
            bodyGrid.Children.Add(CalendarCtrl);

            ActPageLoder = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Color = Color.White
            };
            Grid.SetRow(ActPageLoder, 5);
            Grid.SetColumn(ActPageLoder, 0);
            Grid.SetColumnSpan(ActPageLoder, 6);
            ActPageLoder.SetBinding(ActivityIndicator.IsRunningProperty, "IsShowLoader");
            ActPageLoder.SetBinding(IsVisibleProperty, "IsShowLoader");
            bodyGrid.Children.Add(ActPageLoder);

            contentGrid.Children.Add(bodyGrid);
            rootGrid.Children.Add(contentGrid);

            mainLayout.Children.Add(rootGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            Content = mainLayout;
        }
    }
}
