/*
 * Builds the tournament registration popup in code rather than markup. A full-size RelativeLayout
 * holds a 3x3 outer grid, and its center cell holds a 9-row, 5-column content grid. Each of the
 * four payment rows (cash, tourney chips, VIP points, tickets) gets two radio images stacked in
 * one cell with opacity 1 and 0, plus a label, and all three share that row's tap handler. Value
 * labels bind to the page's binding context or to App.objMainUserViewModel. Small static helpers
 * place views, attach taps and build the repeated controls.
 */
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using torvivex.LanguageHelpers;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.GlobalTournaments;

public partial class TournamentRegistration : PopupPage
{
    /// <summary>
    /// Shared by the option labels and the ticket picker text.
    /// </summary>
    private static readonly Color OptionTextColor = Color.FromRgb(193, 191, 191);
    private static readonly Color ValueTextColor = Color.FromRgb(56, 245, 255);
    private static readonly Color DarkBoxColor = Color.FromRgb(23, 23, 23);

    /// <summary>
    /// None of these fields has an initializer, so each stays null until InitializeComponent
    /// assigns it.
    /// </summary>
    private Label TournamentFeesLbl, lblTbuyIn, lblTAvailable, LblPayCash, LblTournyChips, LblVIPPoints, LblUseTickets, LblTicketName, LblAvailableTicket;
    private Image ImgClosePopup, PopupBG, PayCashBtn1, PayCashBtn2, TourneyChipsBtn1, TourneyChipsBtn2, VIPPointsBtn1, VIPPointsBtn2, UseTicketsBtn1, UseTicketsBtn2, IconSort;
    private BoxView PicketBtn, Bx_Note;
    private Picker TicketPicker;
    private SubmitImage BtnDeposit, BtnCancel, BtnOk;

    /// <summary>
    /// Resources is set first because the currency bindings further down read the converter back
    /// from it by key. The outer grid's 20/60/20 rows and 3/94/3 columns give the content grid 60%
    /// of the height and 94% of the width.
    /// </summary>
    private void InitializeComponent()
    {
        Resources = new ResourceDictionary
        {
            { "CurrencyConverter", new CurrencyConverter() }
        };
        CloseWhenBackgroundIsClicked = false;
        HasKeyboardOffset = false;
        Animation = new ScaleAnimation
        {
            PositionIn = MoveAnimationOptions.Center,
            PositionOut = MoveAnimationOptions.Center,
            ScaleIn = 1,
            ScaleOut = 1,
            DurationIn = 200,
            DurationOut = 200,
            EasingIn = Easing.CubicIn,
            EasingOut = Easing.SpringOut,
            HasBackgroundAnimation = true
        };

        var outerGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(94, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) }
            },
            RowDefinitions =
            {
                new RowDefinition { Height = new GridLength(20, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(60, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(20, GridUnitType.Star) }
            }
        };
        RelativeLayout.SetHeightConstraint(outerGrid, Constraint.RelativeToParent(parent => parent.Height));
        RelativeLayout.SetWidthConstraint(outerGrid, Constraint.RelativeToParent(parent => parent.Width));

        var contentGrid = new Grid
        {
            ColumnSpacing = 0,
            RowSpacing = 0,
            Padding = new Thickness(0),
            ColumnDefinitions =
            {
                new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(46, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) },
                new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) }
            },
            RowDefinitions =
            {
                new RowDefinition { Height = AnimationCLS.PopupHederHeight },
                new RowDefinition { Height = new GridLength(10, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(10, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(10, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(10, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(10, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(25, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(15, GridUnitType.Star) },
                new RowDefinition { Height = new GridLength(10, GridUnitType.Star) }
            }
        };
        Grid.SetRow(contentGrid, 1);
        Grid.SetColumn(contentGrid, 1);

        var backgroundImage = new Image { Aspect = Aspect.Fill };
        backgroundImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupBackground));
        Place(contentGrid, backgroundImage, 0, 0, 9, 5);

        var headerImage = new Image { Aspect = Aspect.Fill };
        headerImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupHeader));
        Place(contentGrid, headerImage, 0, 0, 1, 5);

        TournamentFeesLbl = new Label
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.Center,
            TextColor = Color.FromRgb(185, 185, 185),
            Text = Translate("TournamentFeesLbl"),
            FontSize = App.DefaultFontSize18
        };
        Place(contentGrid, TournamentFeesLbl, 0, 1, 1, 3);

        ImgClosePopup = new Image
        {
            WidthRequest = AnimationCLS.PopupClosebtnWidth,
            HeightRequest = AnimationCLS.PopupClosebtnHeight,
            HorizontalOptions = LayoutOptions.End,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Margin = new Thickness(5, 5, 5, 9)
        };
        ImgClosePopup.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupPageClose));
        AddTap(ImgClosePopup, OnBtnClosePopup);
        Place(contentGrid, ImgClosePopup, 0, 3, 1, 2);

        lblTbuyIn = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            TextColor = Color.White,
            Text = "Buy In",
            FontSize = App.DefaultFontSize12
        };
        Place(contentGrid, lblTbuyIn, 1, 2);

        lblTAvailable = new Label
        {
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            TextColor = Color.White,
            Text = "Available",
            FontSize = App.DefaultFontSize12
        };
        Place(contentGrid, lblTAvailable, 1, 3);

        PopupBG = new Image
        {
            Source = "TourneyRegistrationBG",
            Aspect = Aspect.Fill,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        Place(contentGrid, PopupBG, 2, 1, 4, 3);

        var currencyConverter = (IValueConverter)Resources["CurrencyConverter"];

        PayCashBtn1 = CreateRadioButton("RadioBtn1", 1, OnPayCash);
        Place(contentGrid, PayCashBtn1, 2, 1);
        PayCashBtn2 = CreateRadioButton("RadioBtn2", 0, OnPayCash);
        Place(contentGrid, PayCashBtn2, 2, 1);
        LblPayCash = CreateOptionLabel("LblPayCash", OnPayCash);
        Place(contentGrid, LblPayCash, 2, 1);
        Place(contentGrid, CreateValueLabel(new Binding("BuyIn", converter: currencyConverter, converterParameter: "CurrencySymbol")), 2, 2);
        Place(contentGrid, CreateValueLabel(new Binding("PlayerChipDisplay", converter: currencyConverter, converterParameter: "CurrencySymbol", source: App.objMainUserViewModel)), 2, 3);

        TourneyChipsBtn1 = CreateRadioButton("RadioBtn1", 1, OnPayTourneyChips);
        Place(contentGrid, TourneyChipsBtn1, 3, 1);
        TourneyChipsBtn2 = CreateRadioButton("RadioBtn2", 0, OnPayTourneyChips);
        Place(contentGrid, TourneyChipsBtn2, 3, 1);
        LblTournyChips = CreateOptionLabel("LblTournyChips", OnPayTourneyChips);
        Place(contentGrid, LblTournyChips, 3, 1);
        Place(contentGrid, CreateValueLabel(new Binding("TourneyChips")), 3, 2);
        Place(contentGrid, CreateValueLabel(new Binding("PlayerTourneyChips", source: App.objMainUserViewModel)), 3, 3);

        VIPPointsBtn1 = CreateRadioButton("RadioBtn1", 1, OnPayVIPPoints);
        Place(contentGrid, VIPPointsBtn1, 4, 1);
        VIPPointsBtn2 = CreateRadioButton("RadioBtn2", 0, OnPayVIPPoints);
        Place(contentGrid, VIPPointsBtn2, 4, 1);
        LblVIPPoints = CreateOptionLabel("lblVIPPoints", OnPayVIPPoints);
        Place(contentGrid, LblVIPPoints, 4, 1);
        Place(contentGrid, CreateValueLabel(new Binding("VipPoints")), 4, 2);
        Place(contentGrid, CreateValueLabel(new Binding("VIPChips", source: App.objMainUserViewModel)), 4, 3);

        UseTicketsBtn1 = CreateRadioButton("RadioBtn1", 1, OnUseTickets);
        Place(contentGrid, UseTicketsBtn1, 5, 1);
        UseTicketsBtn2 = CreateRadioButton("RadioBtn2", 0, OnUseTickets);
        Place(contentGrid, UseTicketsBtn2, 5, 1);
        LblUseTickets = CreateOptionLabel("LblUseTickets", OnUseTickets);
        Place(contentGrid, LblUseTickets, 5, 1);

        PicketBtn = new BoxView
        {
            IsVisible = false,
            WidthRequest = 200,
            HeightRequest = 28,
            BackgroundColor = DarkBoxColor,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(10, 0, 15, 0)
        };
        AddTap(PicketBtn, OnTapSelectTicket);
        Place(contentGrid, PicketBtn, 5, 2, 1, 2);

        LblTicketName = new Label
        {
            FontSize = App.DefaultFontSize12,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            VerticalOptions = LayoutOptions.Center,
            Margin = new Thickness(15, 2, 0, 0)
        };
        LblTicketName.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
        LblTicketName.SetBinding(Label.TextProperty, new Binding("TicketName"));
        AddTap(LblTicketName, OnTapSelectTicket);
        Place(contentGrid, LblTicketName, 5, 2, 1, 2);

        IconSort = new Image
        {
            Source = "icon_sort",
            IsVisible = false,
            VerticalOptions = LayoutOptions.Center,
            WidthRequest = AnimationCLS.IconSortWidth,
            HeightRequest = AnimationCLS.IconSortHeight,
            HorizontalOptions = LayoutOptions.End,
            Margin = new Thickness(-15, 0, 15, 0)
        };
        AddTap(IconSort, OnTapSelectTicket);
        Place(contentGrid, IconSort, 5, 3);

        TicketPicker = new Picker
        {
            IsVisible = false,
            TextColor = OptionTextColor,
            Title = "Choose Ticket",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(0, 0, 5, 0)
        };
        TicketPicker.SelectedIndexChanged += TicketPicker_SelectedIndexChanged;
        Place(contentGrid, TicketPicker, 3, 2, 3, 2);

        BtnDeposit = CreateSubmitButton("BtnBlank_3", "lblDeposit", LayoutOptions.Start);
        BtnDeposit.Completed += OnBtnDepositClick;
        Place(contentGrid, BtnDeposit, 6, 1);

        BtnCancel = CreateSubmitButton("Btn_Blank6", "LblCancel", LayoutOptions.End);
        BtnCancel.Completed += OnBtnCancel;
        Place(contentGrid, BtnCancel, 6, 1, 1, 2);

        BtnOk = CreateSubmitButton("Btn_Blank6", "lblOK", LayoutOptions.End);
        BtnOk.Completed += OnOK;
        Place(contentGrid, BtnOk, 6, 3);

        Bx_Note = new BoxView
        {
            WidthRequest = 127,
            HeightRequest = 50,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            BackgroundColor = DarkBoxColor
        };
        Place(contentGrid, Bx_Note, 7, 1, 1, 3);

        LblAvailableTicket = new Label
        {
            TextColor = Color.FromRgb(255, 206, 0),
            FontSize = App.DefaultFontSize12,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(5, 0, 5, 0)
        };
        LblAvailableTicket.SetBinding(Label.TextProperty, new Binding("RegisterTicketNote"));
        Place(contentGrid, LblAvailableTicket, 7, 1, 1, 3);

        outerGrid.Children.Add(contentGrid);

        var mainLayout = new RelativeLayout();
        ((Layout<View>)mainLayout).Children.Add(outerGrid);
        Content = mainLayout;
    }

    private static string Translate(string key)
    {
        // ProvideValue gets a null service provider, and its result is cast to string.
        return (string)new TranslateExtension { Text = key }.ProvideValue(null);
    }

    /// <summary>
    /// Spans of 1 or less are left unset, so the grid default of 1 applies; Place(g, v, 0, 0, 9, 5)
    /// covers all 9 rows and 5 columns.
    /// </summary>
    private static void Place(Grid grid, View view, int row, int column, int rowSpan = 1, int columnSpan = 1)
    {
        Grid.SetRow(view, row);
        Grid.SetColumn(view, column);
        if (rowSpan > 1)
            Grid.SetRowSpan(view, rowSpan);
        if (columnSpan > 1)
            Grid.SetColumnSpan(view, columnSpan);
        grid.Children.Add(view);
    }

    private static void AddTap(View view, EventHandler onTapped)
    {
        var tap = new TapGestureRecognizer();
        tap.Tapped += onTapped;
        view.GestureRecognizers.Add(tap);
    }

    private static Image CreateRadioButton(string source, double opacity, EventHandler onTapped)
    {
        var image = new Image
        {
            IsEnabled = false,
            Source = source,
            Opacity = opacity,
            Margin = new Thickness(5, 0, -5, 0),
            WidthRequest = AnimationCLS.Radiobtn1Width,
            HeightRequest = AnimationCLS.Radiobtn1Height,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start
        };
        AddTap(image, onTapped);
        return image;
    }

    /// <summary>
    /// The 35-unit left margin leaves room for the radio images that share this label's cell.
    /// </summary>
    private static Label CreateOptionLabel(string textKey, EventHandler onTapped)
    {
        var label = new Label
        {
            IsEnabled = false,
            Text = Translate(textKey),
            TextColor = OptionTextColor,
            FontSize = App.DefaultFontSize14,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            Margin = new Thickness(35, 0, 0, 0)
        };
        AddTap(label, onTapped);
        return label;
    }

    private static Label CreateValueLabel(Binding textBinding)
    {
        var label = new Label
        {
            LineBreakMode = LineBreakMode.NoWrap,
            FontSize = App.DefaultFontSize12,
            TextColor = ValueTextColor,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Center
        };
        label.SetBinding(Label.TextProperty, textBinding);
        return label;
    }

    private static SubmitImage CreateSubmitButton(string regularSource, string textKey, LayoutOptions horizontalOptions)
    {
        var button = new SubmitImage
        {
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = horizontalOptions
        };
        // The string becomes an ImageSource through its implicit conversion from string.
        button.SetValue(SubmitImage.RegularSourceProperty, (ImageSource)regularSource);
        button.SetValue(SubmitImage.LabelFontSizeProperty, "15");
        button.LabelText = Translate(textKey);
        button.WidthRequest = AnimationCLS.BtnWidth200;
        button.HeightRequest = AnimationCLS.BtnHeight80;
        button.SetValue(SubmitImage.RegularScaleProperty, 1d);
        button.SetValue(SubmitImage.PressedScaleProperty, 0.9);
        return button;
    }
}
