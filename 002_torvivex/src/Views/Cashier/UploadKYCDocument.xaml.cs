/*
 * A document-upload popup whose whole layout is built in code and bound to an
 * UploadKYCDocumentViewModel. Taps on the two document images and the two delete icons run the
 * view model's picker and delete commands with a slot string, "1" or "2". Submit goes to
 * SubmitBtnClick. While the view model's IsShowLoadrPage is true, the form is disabled through an
 * inverse converter and a spinner shows. Closing clears app-level popup state.
 */
using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Pages;
using torvivex.LanguageHelpers;
using torvivex.NativeControls;
using torvivex.UtilityClasses;
using torvivex.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Services;
using Plugin.Media;
using Plugin.Media.Abstractions;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace torvivex.Views.Cashier
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UploadKYCDocument : PopupPage
    {
        UploadKYCDocumentViewModel upldkycvm;

        private Grid MainGrid;
        private Label lblKycPopup;
        private Image ImgClosePopup;
        private Image KYCDocument1;
        private Image KYCDocument2;
        private NativeEntry lblPanNo;
        private NativeEntry lblAdharNo;
        private NativeEntry txt_FirstName;
        private NativeEntry txt_LastName;
        private Image SubmitButton;
        private Label LblSubmitButton;
        private Label KycNote1;
        private ActivityIndicator LoginPageLoder;

        public UploadKYCDocument()
        {
            InitializeComponent();
            // The view model gets this page's Navigation.
            upldkycvm = new UploadKYCDocumentViewModel(Navigation);
            // Bindings made in InitializeComponent resolve against this context once it is set
            // here. The Animation below replaces the one set there, with the same settings.
            this.BindingContext = upldkycvm;
            Animation = new ScaleAnimation
            {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.CubicIn,
                ScaleOut = 1,
                HasBackgroundAnimation = true,
                EasingOut = Easing.SpringOut
            };
        }

        /// <summary>
        /// The outer grid's 2/96/2 star columns and 8/84/8 star rows center the popup at 96% of the
        /// width and 84% of the height. The inner 30/20/30/20 columns let each document image span
        /// two columns, with its delete icon in the second of them.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            Resources.Add("ObjBoolConvert", new InverseBooleanConverter());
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

            MainGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(96, GridUnitType.Star) });
            MainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(84, GridUnitType.Star) });
            MainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(8, GridUnitType.Star) });

            var popupBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                CornerRadius = 5
            };
            Grid.SetRow(popupBackground, 1);
            Grid.SetColumn(popupBackground, 1);
            popupBackground.SetDynamicResource(VisualElement.StyleProperty, "CashierCommonPopupStyle");
            MainGrid.Children.Add(popupBackground);

            var popupGrid = new Grid { RowSpacing = 0, Padding = new Thickness(0) };
            Grid.SetRow(popupGrid, 1);
            Grid.SetColumn(popupGrid, 1);
            popupGrid.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsShowLoadrPage", converter: (IValueConverter)Resources["ObjBoolConvert"]));
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });

            var headerBackground = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#ABAAA9"),
                BorderColor = Color.FromHex("#ABAAA9"),
                BorderThickness = 2,
                CornerRadius = 0,
                Margin = new Thickness(2, 2, 2, 0)
            };
            Grid.SetRow(headerBackground, 0);
            Grid.SetColumn(headerBackground, 0);
            popupGrid.Children.Add(headerBackground);

            lblKycPopup = new Label
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                TextColor = Color.White,
                Text = Translate("lblKycPopup"),
                FontSize = 22
            };
            Grid.SetRow(lblKycPopup, 0);
            Grid.SetColumn(lblKycPopup, 0);
            popupGrid.Children.Add(lblKycPopup);

            ImgClosePopup = new Image
            {
                WidthRequest = 32,
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            Grid.SetRow(ImgClosePopup, 0);
            Grid.SetColumn(ImgClosePopup, 0);
            ImgClosePopup.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.IconCircle_PopupPageClose));
            var closeTap = new TapGestureRecognizer();
            closeTap.Tapped += OnBtnClosePopup;
            ImgClosePopup.GestureRecognizers.Add(closeTap);
            popupGrid.Children.Add(ImgClosePopup);

            var contentGrid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(5, 5, 5, 10),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            Grid.SetRow(contentGrid, 1);
            Grid.SetColumn(contentGrid, 0);
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(120) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(10) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(55) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(110) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            contentGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });

            KYCDocument1 = new Image
            {
                Aspect = Aspect.Fill,
                Source = "AddFiles",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 120,
                WidthRequest = 120,
                Margin = new Thickness(0, 0, 5, 0)
            };
            Grid.SetRow(KYCDocument1, 0);
            Grid.SetColumn(KYCDocument1, 0);
            Grid.SetColumnSpan(KYCDocument1, 2);
            var document1Tap = new TapGestureRecognizer();
            document1Tap.Tapped += OnKYCDocument1;
            KYCDocument1.GestureRecognizers.Add(document1Tap);
            contentGrid.Children.Add(KYCDocument1);

            var panCardLabel = new Label
            {
                FontSize = 14,
                Text = "Pan Card",
                LineBreakMode = LineBreakMode.NoWrap,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            Grid.SetRow(panCardLabel, 1);
            Grid.SetColumn(panCardLabel, 0);
            Grid.SetColumnSpan(panCardLabel, 2);
            contentGrid.Children.Add(panCardLabel);

            var delete1Image = new Image
            {
                Source = "delete",
                HeightRequest = 30,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(delete1Image, 1);
            Grid.SetColumn(delete1Image, 1);
            var delete1Tap = new TapGestureRecognizer();
            delete1Tap.Tapped += OnDelete1Click;
            delete1Image.GestureRecognizers.Add(delete1Tap);
            contentGrid.Children.Add(delete1Image);

            KYCDocument2 = new Image
            {
                Aspect = Aspect.Fill,
                Source = "AddFiles",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 120,
                WidthRequest = 120,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(KYCDocument2, 0);
            Grid.SetColumn(KYCDocument2, 2);
            Grid.SetColumnSpan(KYCDocument2, 2);
            var document2Tap = new TapGestureRecognizer();
            document2Tap.Tapped += OnKYCDocument2;
            KYCDocument2.GestureRecognizers.Add(document2Tap);
            contentGrid.Children.Add(KYCDocument2);

            var aadharCardLabel = new Label
            {
                FontSize = 14,
                Text = "Aadhar Card",
                LineBreakMode = LineBreakMode.NoWrap,
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Margin = new Thickness(5)
            };
            Grid.SetRow(aadharCardLabel, 1);
            Grid.SetColumn(aadharCardLabel, 2);
            Grid.SetColumnSpan(aadharCardLabel, 2);
            contentGrid.Children.Add(aadharCardLabel);

            var delete2Image = new Image
            {
                Source = "delete",
                HeightRequest = 30,
                WidthRequest = 30,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(delete2Image, 1);
            Grid.SetColumn(delete2Image, 3);
            var delete2Tap = new TapGestureRecognizer();
            delete2Tap.Tapped += OnDelete2Click;
            delete2Image.GestureRecognizers.Add(delete2Tap);
            contentGrid.Children.Add(delete2Image);

            lblPanNo = CreateEntry(3, "PANCardNumber", "lblPanNo");
            contentGrid.Children.Add(lblPanNo);

            lblAdharNo = CreateEntry(4, "AdharCardNumber", "lblAdharNo");
            lblAdharNo.SetValue(NativeEntry.IsOnlyNumbersProperty, true);
            contentGrid.Children.Add(lblAdharNo);

            txt_FirstName = CreateEntry(5, "PlayerFirstName", "lblFirstName");
            contentGrid.Children.Add(txt_FirstName);

            txt_LastName = CreateEntry(6, "PlayerLastName", "lblLastName");
            contentGrid.Children.Add(txt_LastName);

            SubmitButton = new Image
            {
                Source = "BtnBlank",
                BackgroundColor = Color.Transparent,
                WidthRequest = 164,
                HeightRequest = 40,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(SubmitButton, 7);
            Grid.SetColumn(SubmitButton, 0);
            Grid.SetColumnSpan(SubmitButton, 4);
            var submitImageTap = new TapGestureRecognizer();
            submitImageTap.Tapped += OnSubmitButton;
            SubmitButton.GestureRecognizers.Add(submitImageTap);
            contentGrid.Children.Add(SubmitButton);

            LblSubmitButton = new Label
            {
                FontSize = 20,
                TextColor = Color.FromHex("#2C2D2E"),
                Text = Translate("LblSubmitButton"),
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetRow(LblSubmitButton, 7);
            Grid.SetColumn(LblSubmitButton, 0);
            Grid.SetColumnSpan(LblSubmitButton, 4);
            var submitLabelTap = new TapGestureRecognizer();
            submitLabelTap.Tapped += OnSubmitButton;
            LblSubmitButton.GestureRecognizers.Add(submitLabelTap);
            contentGrid.Children.Add(LblSubmitButton);

            var noteLabel = new Label
            {
                TextColor = Color.Black,
                Text = "Note:",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(3, 0, 0, 0)
            };
            if (Device.RuntimePlatform == Device.iOS)
                noteLabel.FontSize = 13;
            Grid.SetRow(noteLabel, 8);
            Grid.SetColumn(noteLabel, 0);
            Grid.SetColumnSpan(noteLabel, 4);
            contentGrid.Children.Add(noteLabel);

            var noteScrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(0, 0, 0, 5)
            };
            Grid.SetRow(noteScrollView, 9);
            Grid.SetColumn(noteScrollView, 0);
            Grid.SetColumnSpan(noteScrollView, 4);

            KycNote1 = new Label
            {
                TextColor = Color.Black,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                Margin = new Thickness(5, 0, 0, 0)
            };
            KycNote1.SetBinding(Label.TextProperty, "KYCNote");
            if (Device.RuntimePlatform == Device.iOS)
                KycNote1.FontSize = 12;
            noteScrollView.Content = KycNote1;
            contentGrid.Children.Add(noteScrollView);

            popupGrid.Children.Add(contentGrid);

            LoginPageLoder = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Color = Color.FromHex("#1777CE")
            };
            Grid.SetRow(LoginPageLoder, 1);
            Grid.SetColumn(LoginPageLoder, 0);
            LoginPageLoder.SetBinding(ActivityIndicator.IsRunningProperty, "IsShowLoadrPage");
            LoginPageLoder.SetBinding(VisualElement.IsVisibleProperty, "IsShowLoadrPage");
            popupGrid.Children.Add(LoginPageLoder);

            MainGrid.Children.Add(popupGrid);

            var relativeLayout = new RelativeLayout();
            relativeLayout.Children.Add(MainGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));
            Content = relativeLayout;
        }

        /// <summary>
        /// Each entry spans all four content columns in the given row. Entry.Text binds two-way by
        /// default, so typed text flows back to the view model path.
        /// </summary>
        private NativeEntry CreateEntry(int row, string bindingPath, string placeholderKey)
        {
            var entry = new NativeEntry
            {
                IsShowBGC = true,
                Placeholder = Translate(placeholderKey),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(entry, row);
            Grid.SetColumn(entry, 0);
            Grid.SetColumnSpan(entry, 4);
            entry.SetBinding(Entry.TextProperty, bindingPath);
            // The dynamic style is applied first. The local values set below take precedence over
            // its setters.
            entry.SetDynamicResource(VisualElement.StyleProperty, "CommonEntryPlaceholder");
            entry.FontSize = 16;
            entry.TextColor = Color.Black;
            entry.IsBorderless = true;
            entry.Margin = new Thickness(10, 0, 10, 0);
            return entry;
        }

        private static string Translate(string key)
        {
            // ProvideValue is given no service provider, and its result is cast to string.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        #region Event handlers
        public void OnSubmitButton(Object sender, EventArgs a)
        {
            // Both the submit image and its overlaid label route here.
            upldkycvm.SubmitBtnClick();
        }

        private void OnKYCDocument1(object sender, EventArgs e)
        {
            // The string argument tells the command which document slot to fill.
            upldkycvm.LoadPickerCommand.Execute("1");
        }

        private void OnKYCDocument2(object sender, EventArgs e)
        {
            upldkycvm.LoadPickerCommand.Execute("2");
        }

        public void OnDelete1Click(Object sender, EventArgs a)
        {
          upldkycvm.DeleteCommand.Execute("1");
        }

        private void OnDelete2Click(Object sender, EventArgs a)
        {
            upldkycvm.DeleteCommand.Execute("2");
        }

        public void OnBtnClosePopup(Object sender, EventArgs a)
        {
            // This clears the app-level popup reference and the expiry text; the call to
            // CloseTopPopup is not awaited.
            torvivex.App.CloseTopPopup();
            torvivex.App.Instance.UploadKYCPopup = null;
            torvivex.App.Near_Expiry_Date = "";
        }
        #endregion
    }
}
