/*
 * Builds the hand-details popup in code: a last-hand panel with bound labels, a hidden history
 * list, and a loader.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.CommanPages;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage, IDisposable
    {
        /// <summary>
        /// Converters are registered first because later bindings fetch them from Resources by key.
        /// </summary>
        private void InitializeComponent()
        {
            this.Resources = new ResourceDictionary();
            this.Resources.Add("cardConverter", new CardConverter());
            this.Resources.Add("intToBool", new IntToBoolConverter());
            this.Resources.Add("ShowdownUser", new ShowdownView());
            this.Resources.Add("HHGameStatus", new HandHistoryGameStatus());
            this.Resources.Add("HHFaceCards", new HandHistoryFaceCards());
            this.Resources.Add("HHPlayerPosition", new HandHistoryPlayerPosition());
            this.Resources.Add("HHPlayerAction", new HandHistoryPlayerAction());
            this.Resources.Add("HHHidePreflop", new HandHistoryHidePreflop());
            this.Resources.Add("HHStartDate", new HandHistoryStartDate());
            this.Resources.Add("HHHandStrength", new HandHistoryHandStrength());
            this.Resources.Add("HHWinnerTextColor", new HandHistoryWinnerText());
            this.Resources.Add("BigNumberToKMBConverter", new BigNumberToKMBConverter());
            this.Resources.Add("HHCardPOSX", new HandHistoryCardPOSX());

            this.SetValue(PopupPage.HasKeyboardOffsetProperty, false);
            this.SetValue(PopupPage.CloseWhenBackgroundIsClickedProperty, false);
            this.SetValue(PopupPage.BackgroundColorProperty, Color.FromRgba(7, 8, 10, 153));

            // Change the animation of the popup page.
            this.Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Left,
                PositionOut = MoveAnimationOptions.Left,
                ScaleIn = 1.0,
                ScaleOut = 1.0,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.CubicIn,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            var MainLayout = new RelativeLayout();

            Grid BasePopupGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            RelativeLayout.SetHeightConstraint(BasePopupGrid, Constraint.RelativeToParent((parent) => { return parent.Height * 1; }));
            RelativeLayout.SetWidthConstraint(BasePopupGrid, Constraint.RelativeToParent((parent) => { return parent.Width * 1; }));

            BasePopupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
            BasePopupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

            BasePopupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var TapGestureRecognizeBasePopupGrid = new TapGestureRecognizer();

            TapGestureRecognizeBasePopupGrid.Tapped += OnBtnClosePopup;

            var MainBaseContainer = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent,
                CornerRadius = 0,
                BorderColor = Color.Transparent,
                BorderThickness = 0,
                GestureRecognizers = { TapGestureRecognizeBasePopupGrid }
            };

            var MainContentContainer = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView()
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgba(41, 45, 51, 255),
                CornerRadius = 0,
                BorderColor = Color.Transparent,
                BorderThickness = 0,
            };

            Grid BaseDetailGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };

            BaseDetailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(7, GridUnitType.Star) });
            BaseDetailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(80, GridUnitType.Star) });
            BaseDetailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(13, GridUnitType.Star) });

            BaseDetailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            BaseDetailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90, GridUnitType.Star) });
            BaseDetailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });

            var TitleLayout = new RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromRgba(33, 32, 41, 255),
                CornerRadius = 0,
                BorderColor = Color.Transparent,
                BorderThickness = 0,
            };

            Label title = new Label
            {
                Text = "Hand Details",
                TextColor = Color.White,
                FontSize = App.DefaultFontSize19,
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 10, 0, 0)
            };

            OnClickHandHistoryImage = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                RegularSource = "BtnBlank",
                LabelFontSize = "15",
                WidthRequest = AnimationCLS.BtnBlankWidth,
                HeightRequest =  AnimationCLS.BtnBlankHeight,
                LabelText = "Hand History",
                RegularScale = 1,
                PressedScale = 0.9
            };
            OnClickHandHistoryImage.Completed += OnClickHandHistory;
            OnClickHandHistoryImage.StyleId = "OnClickHandHistoryImage";

            OnClickReturnImage = new SubmitImage
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                RegularSource = "BtnBlank",
                LabelFontSize = "15",
                WidthRequest = AnimationCLS.BtnBlankWidth,
                HeightRequest = AnimationCLS.BtnBlankHeight,
                LabelText = "Last Hand",
                RegularScale = 1,
                PressedScale = 0.9,
                IsVisible = false,
            };
            OnClickReturnImage.Completed += OnClickReturn;
            OnClickReturnImage.StyleId = "OnClickReturnImage";

            LastHandDetails = new Grid
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent,
                RowSpacing = 0,
                ColumnSpacing = 0,
                IsVisible = true         
            };
            LastHandDetails.StyleId = "LastHandDetails";
            RelativeLayout.SetWidthConstraint(LastHandDetails, Constraint.RelativeToParent((parent) => { return parent.Width * 1; }));
            RelativeLayout.SetHeightConstraint(LastHandDetails, Constraint.RelativeToParent((parent) => { return parent.Height * 1; }));
            LastHandDetails.VerticalOptions = LayoutOptions.FillAndExpand;

            // Hand details
            LastHandDetails.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
            LastHandDetails.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60, GridUnitType.Star) });
            LastHandDetails.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10, GridUnitType.Star) });
            LastHandDetails.RowDefinitions.Add(new RowDefinition { Height = new GridLength(90, GridUnitType.Star) });

            // Hand detail Row 0 Column 0 - Start date , hand, block
            var blockContainer = new BoxView
            {
                BackgroundColor = Color.FromRgba(38, 38, 50, 255),
            };

            lblHandStartTime = new Label
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White,
                FontSize = App.DefaultFontSize12,
                Margin = new Thickness(5,7,0, 0),
                StyleId="lblHandStartTime"

            };
            lblHandStartTime.SetBinding(Label.TextProperty, new Binding("HHCurentHandStartDate", converter: (IValueConverter)Resources["HHStartDate"]));

            lblHandNumber = new Label
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White,
                FontSize = App.DefaultFontSize12,
                Margin = new Thickness(5,0,0,7),
                StyleId ="lblHandNumber"
            };
            lblHandNumber.SetBinding(Label.TextProperty, new Binding("HHCurentHandNo", stringFormat: "Hand Id : {0}"));

            lblHandBlinds = new Label
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White,
                FontSize = App.DefaultFontSize12,
                StyleId="lblHandBlinds"
            };
            lblHandBlinds.SetBinding(Label.TextProperty, new Binding("HHCurentHandBlinds",stringFormat:"Blinds:{0}", converter: (IValueConverter)Resources["BigNumberToKMBConverter"]));
            lblHandBlinds.Margin = new Thickness(0, 7, 0, 0);

            lblTourId = new Label
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                TextColor = Color.White,
                FontSize = App.DefaultFontSize12,
                StyleId="lblTourId"
            };
            lblTourId.SetBinding(Label.TextProperty, new Binding("HHTourId", stringFormat: "Tour ID:{0}"));
            lblTourId.Margin = new Thickness(0, 0,0,7);

            // Hand detail Row 1 colum 0,1 hand details
            LastHandDetailsListView = new ListView
            {
                HasUnevenRows = true,
                BackgroundColor = Color.FromHex("1F1F29"),
                SeparatorVisibility = SeparatorVisibility.None,
                StyleId="LastHandDetailsListView"
            };
            var cellTemplateForListView = new DataTemplate(() =>
            {
                Grid HandHistoryDetailsGrid = new Grid
                {
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                };
                HandHistoryDetailsGrid.SetBinding(StackLayout.BackgroundColorProperty, "CellBGColor");
                HandHistoryDetailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                HandHistoryDetailsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                Grid StartDateGrid = new Grid
                {
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,  
                };
                StartDateGrid.SetBinding(StackLayout.BackgroundColorProperty, "CellBGColor");
                StartDateGrid.SetBinding(StackLayout.IsVisibleProperty, "HHhideStartDate");
                StartDateGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                StartDateGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                StartDateGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

                Label StartedTextlbl = new Label
                {
                    Text="STARTED",
                    FontSize = App.DefaultFontSize12,
                    TextColor=Color.White,
                    VerticalTextAlignment= TextAlignment.Center,
                    HorizontalTextAlignment= TextAlignment.Center,
                    VerticalOptions= LayoutOptions.EndAndExpand,
                    HorizontalOptions= LayoutOptions.CenterAndExpand
                };
                StartedTextlbl.SetBinding(StackLayout.IsVisibleProperty, "HHShowStarted");

                Label StartedDatelbl = new Label
                {
                    FontSize = App.DefaultFontSize14,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                };
                StartedDatelbl.SetBinding(Label.TextProperty, new Binding("CreatedAt", converter: (IValueConverter)Resources["HHStartDate"]));
                StartedDatelbl.SetBinding(StackLayout.IsVisibleProperty, "HHShowStarted");

                Label HandNotelbl = new Label
                {
                    Text = "HAND ",
                    FontSize = App.DefaultFontSize14,
                    TextColor = Color.White,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                };
                HandNotelbl.SetBinding(Label.HorizontalOptionsProperty, "HHNumberHorOptions");
                HandNotelbl.SetBinding(StackLayout.IsVisibleProperty, "HHShowHandLabel");

                StartDateGrid.Children.Add(StartedTextlbl, 0, 0);
                StartDateGrid.Children.Add(StartedDatelbl, 0, 1);
                StartDateGrid.Children.Add(HandNotelbl, 0, 2);

                Grid HandsGameDetailsGrid = new Grid
                {
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                };
                HandsGameDetailsGrid.SetBinding(StackLayout.BackgroundColorProperty, "CellBGColor");
                HandsGameDetailsGrid.SetBinding(StackLayout.IsVisibleProperty, "HHGameDetails");
                HandsGameDetailsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

                Grid HandHistoryResultgrid = new Grid
                {
                    Padding=new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                };
                HandHistoryResultgrid.SetBinding(StackLayout.BackgroundColorProperty, "CellBGColor");
                HandHistoryResultgrid.SetBinding(StackLayout.IsVisibleProperty, "HHGameShowDown");
                HandHistoryResultgrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

                Grid HandHistoryBottomGrid = new Grid
                {
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                };
                HandHistoryBottomGrid.SetBinding(StackLayout.BackgroundColorProperty, "CellBGColor");
                HandHistoryBottomGrid.SetBinding(StackLayout.IsVisibleProperty,"HHBottomLowerButton");

                HandHistoryBottomGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(13, GridUnitType.Star) });

                HandHistoryDetailsGrid.Children.Add(StartDateGrid, 0, 0);
                HandHistoryDetailsGrid.Children.Add(HandsGameDetailsGrid, 1, 0);
                HandHistoryDetailsGrid.Children.Add(HandHistoryResultgrid, 2, 0);
                HandHistoryDetailsGrid.Children.Add(HandHistoryBottomGrid, 0, 1);


                HandHistoryDetailsGrid.SetBinding(Grid.IsVisibleProperty, "HHHandVisibility");

                return new ViewCell { View = HandHistoryDetailsGrid };
            });
            LastHandDetailsListView.ItemTemplate = cellTemplateForListView;

            HandHistoryListGrid = new Grid
            {
                BackgroundColor = Color.Transparent,
                IsVisible = false,
                ColumnSpacing = 0,
                RowSpacing = 0,
                Padding = new Thickness(0),
            };
            HandHistoryListGrid.StyleId = "HandHistoryListGrid";
            RelativeLayout.SetWidthConstraint(HandHistoryListGrid, Constraint.RelativeToParent((parent) => { return parent.Width * 1; }));
            RelativeLayout.SetHeightConstraint(HandHistoryListGrid, Constraint.RelativeToParent((parent) => { return parent.Height * 1; }));

            HandHistoryListview = new ListView(ListViewCachingStrategy.RecycleElement)
            {
                HasUnevenRows = true,
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.None,
                Margin=new Thickness(0,0,0,10)
            };
            HandHistoryListview.StyleId = "HandHistoryListview";
            HandHistoryListview.ItemTapped += HandHistoryListview_ItemTapped;

            var cellTemplateForListView1 = new DataTemplate(() =>
            {
                Grid streetInfo = new Grid
                {
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    IsVisible = false
                };
                streetInfo.SetBinding(StackLayout.BackgroundColorProperty, "BgGridColor");
                streetInfo.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                streetInfo.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });

                return new ViewCell { View = streetInfo };
            });

            HandHistoryListview.ItemTemplate = cellTemplateForListView1;

            lblNoHandsPlayed = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Text = "No Hands Played",
                TextColor = Color.White,
                FontSize = App.DefaultFontSize18,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                IsVisible = false
            };
            lblNoHandsPlayed.StyleId = "lblNoHandsPlayed";

            // Local progress
            PageLoader = new LoadingPage
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IsVisible = false
            };
            PageLoader.StyleId = "PageLoader";

            BasePopupGrid.Children.Add(MainBaseContainer, 1, 0);
            BasePopupGrid.Children.Add(MainContentContainer, 0, 0);

            BaseDetailGrid.Children.Add(TitleLayout, 0, 3, 0, 1);
            BaseDetailGrid.Children.Add(title, 0, 3, 0, 1);
            BaseDetailGrid.Children.Add(OnClickHandHistoryImage, 1, 2);
            BaseDetailGrid.Children.Add(OnClickReturnImage, 1, 2);

            #region Last hand grid details
            LastHandDetails.Children.Add(blockContainer, 0, 2, 0, 1);
            LastHandDetails.Children.Add(lblHandStartTime, 0, 0);
            LastHandDetails.Children.Add(lblHandNumber, 0, 0);
            LastHandDetails.Children.Add(lblHandBlinds, 1, 0);
            LastHandDetails.Children.Add(lblTourId, 1, 0);
            LastHandDetails.Children.Add(LastHandDetailsListView, 0, 2, 1, 2);
            BaseDetailGrid.Children.Add(LastHandDetails, 0, 3, 1, 2);
            #endregion

            HandHistoryListGrid.Children.Add(HandHistoryListview);
            BaseDetailGrid.Children.Add(HandHistoryListGrid, 0, 3, 1, 2);

            BaseDetailGrid.Children.Add(lblNoHandsPlayed, 0, 3, 1, 2);
            BaseDetailGrid.Children.Add(PageLoader, 0, 3, 1, 3);

            BasePopupGrid.Children.Add(BaseDetailGrid, 0, 0);

            // Added through ICollection<View>: the one-argument Add of RelativeLayout's children is
            // ambiguous between its Constraint and Expression overloads, and both would reset the
            // width and height constraints set above.
            ((System.Collections.Generic.ICollection<View>)MainLayout.Children).Add(BasePopupGrid);

            Content = MainLayout;
        }
    }
}
