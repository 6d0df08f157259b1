/*
 * Builds the chat settings popup in code as a dimmed page that the background tap does not close.
 * An outer 3/94/3 by 20/60/20 star grid centers a popup that takes 94% of the width and 60% of the
 * height. Inside, a scrollable grid pairs translated labels with color boxes bound by property
 * name. Tapping a box or its more-icon calls the matching picker handler, and other taps on that
 * grid call HideAllSlides. Named elements are assigned to fields and registered in the page's name
 * scope before Content is set.
 */
#pragma warning disable 1591

using System;
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Enums;
using torvivex.LanguageHelpers;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.Menu;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace torvivex.Views.Profile {
    public partial class ChatSettingPopup : global::Rg.Plugins.Popup.Pages.PopupPage {

        private void InitializeComponent() {
            CloseWhenBackgroundIsClicked = false;
            HasKeyboardOffset = false;
            BackgroundColor = Color.FromRgba(7, 8, 10, 153);
            Animation = new ScaleAnimation {
                PositionIn = MoveAnimationOptions.Center,
                PositionOut = MoveAnimationOptions.Center,
                ScaleIn = 1,
                ScaleOut = 1,
                DurationIn = 200,
                DurationOut = 200,
                EasingIn = Easing.SinOut,
                EasingOut = Easing.SinIn,
                HasBackgroundAnimation = true
            };

            var mainLayout = new RelativeLayout();

            var outerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(94, GridUnitType.Star) });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60, GridUnitType.Star) });
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Star) });

            var popupGrid = new Grid();
            Grid.SetRow(popupGrid, 1);
            Grid.SetColumn(popupGrid, 1);
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            popupGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.PopupHederHeight });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25, GridUnitType.Star) });
            popupGrid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.PopupHederHeight });

            var backgroundImage = new Image { Aspect = Aspect.Fill };
            Grid.SetRow(backgroundImage, 0);
            Grid.SetRowSpan(backgroundImage, 6);
            Grid.SetColumn(backgroundImage, 0);
            Grid.SetColumnSpan(backgroundImage, 4);
            backgroundImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupBackground));
            popupGrid.Children.Add(backgroundImage);

            var headerImage = new Image { Aspect = Aspect.Fill };
            Grid.SetRow(headerImage, 0);
            Grid.SetColumn(headerImage, 0);
            Grid.SetColumnSpan(headerImage, 4);
            headerImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupHeader));
            popupGrid.Children.Add(headerImage);

            var headerLabel = new Label {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Text = Translate("lblchatheader"),
                FontSize = App.DefaultFontSize20
            };
            Grid.SetRow(headerLabel, 0);
            Grid.SetColumn(headerLabel, 0);
            Grid.SetColumnSpan(headerLabel, 4);
            headerLabel.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            popupGrid.Children.Add(headerLabel);

            var closeImage = new Image {
                WidthRequest = AnimationCLS.PopupClosebtnWidth,
                HeightRequest = AnimationCLS.PopupClosebtnHeight,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = new Thickness(5, 5, 5, 9)
            };
            Grid.SetRow(closeImage, 0);
            Grid.SetColumn(closeImage, 1);
            Grid.SetColumnSpan(closeImage, 3);
            closeImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupPageClose));
            AddTap(closeImage, OnBtnClosePopup);
            popupGrid.Children.Add(closeImage);

            var scrollView = new ScrollView {
                BackgroundColor = Color.Transparent,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(10, 0, 10, 0)
            };
            Grid.SetRow(scrollView, 1);
            Grid.SetRowSpan(scrollView, 4);
            Grid.SetColumn(scrollView, 0);
            Grid.SetColumnSpan(scrollView, 4);

            var settingsGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            AddTap(settingsGrid, HideAllSlides);
            foreach (double height in new double[] { 30, 50, 50, 50, 50, 30, 30, 50, 50, 30 }) {
                settingsGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(height, GridUnitType.Absolute) });
            }
            settingsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            settingsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40, GridUnitType.Star) });
            settingsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });

            var resetImage = new Image {
                Source = "IconReset",
                WidthRequest = 30,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(resetImage, 0);
            Grid.SetColumn(resetImage, 1);
            Grid.SetColumnSpan(resetImage, 2);
            AddTap(resetImage, ResetSetting);
            settingsGrid.Children.Add(resetImage);

            Label dealerChatLabel = CreateSettingLabel("lblDealerchat", 1);
            settingsGrid.Children.Add(dealerChatLabel);

            RoundedBox dealerChatBox = CreateColorBox(1, OnDealerChatPicker);
            dealerChatBox.SetBinding(VisualElement.BackgroundColorProperty, "SelectedDealerColor");
            settingsGrid.Children.Add(dealerChatBox);
            settingsGrid.Children.Add(CreateMoreIcon(1, OnDealerChatPicker));

            Label playerChatLabel = CreateSettingLabel("lblPlayerchat", 2);
            settingsGrid.Children.Add(playerChatLabel);

            RoundedBox playerChatBox = CreateColorBox(2, OnPlayerChatPicker);
            playerChatBox.SetBinding(VisualElement.BackgroundColorProperty, "SelectedPlayerColor");
            settingsGrid.Children.Add(playerChatBox);
            settingsGrid.Children.Add(CreateMoreIcon(2, OnPlayerChatPicker));

            Label winTextLabel = CreateSettingLabel("lblWinText", 3);
            settingsGrid.Children.Add(winTextLabel);

            RoundedBox winningTextBox = CreateColorBox(3, OnWinningTextPicker);
            winningTextBox.SetBinding(VisualElement.BackgroundColorProperty, "SelectedWinningTextColor");
            settingsGrid.Children.Add(winningTextBox);
            settingsGrid.Children.Add(CreateMoreIcon(3, OnWinningTextPicker));

            Label fontSizeLabel = CreateSettingLabel("lblfontsize", 4);
            settingsGrid.Children.Add(fontSizeLabel);

            RoundedBox fontSizeBox = CreateColorBox(4, OnFontSizePicker);
            fontSizeBox.BackgroundColor = Color.White;
            settingsGrid.Children.Add(fontSizeBox);

            var fontSizeValueLabel = new Label {
                FontSize = 15,
                TextColor = Color.Black,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 15, 0)
            };
            Grid.SetRow(fontSizeValueLabel, 4);
            Grid.SetColumn(fontSizeValueLabel, 1);
            fontSizeValueLabel.SetBinding(Label.TextProperty, "ChatFontSizeText");
            AddTap(fontSizeValueLabel, OnFontSizePicker);
            settingsGrid.Children.Add(fontSizeValueLabel);
            settingsGrid.Children.Add(CreateMoreIcon(4, OnFontSizePicker));

            Image uncheckImage = CreateCheckBoxImage("CheckBox1");
            settingsGrid.Children.Add(uncheckImage);

            Image checkImage = CreateCheckBoxImage("CheckBox2");
            settingsGrid.Children.Add(checkImage);

            var disableEmoLabel = new Label {
                Text = Translate("lblDisableEmo"),
                FontSize = 13,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(40, 0, 0, 0)
            };
            Grid.SetRow(disableEmoLabel, 5);
            Grid.SetColumn(disableEmoLabel, 0);
            Grid.SetColumnSpan(disableEmoLabel, 2);
            disableEmoLabel.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            AddTap(disableEmoLabel, OnDisableEmo);
            settingsGrid.Children.Add(disableEmoLabel);

            var dealerColorPicker = new DealerColorPicker {
                WidthRequest = 150,
                HeightRequest = 170,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(dealerColorPicker, 2);
            Grid.SetRowSpan(dealerColorPicker, 4);
            Grid.SetColumn(dealerColorPicker, 1);
            Grid.SetColumnSpan(dealerColorPicker, 2);
            settingsGrid.Children.Add(dealerColorPicker);

            var playerColorPicker = new PlayerColorPicker {
                WidthRequest = 150,
                HeightRequest = 170,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(playerColorPicker, 3);
            Grid.SetRowSpan(playerColorPicker, 5);
            Grid.SetColumn(playerColorPicker, 1);
            Grid.SetColumnSpan(playerColorPicker, 2);
            settingsGrid.Children.Add(playerColorPicker);

            var winningTextColorPicker = new WinningTextColorPicker {
                WidthRequest = 150,
                HeightRequest = 170,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(winningTextColorPicker, 4);
            Grid.SetRowSpan(winningTextColorPicker, 5);
            Grid.SetColumn(winningTextColorPicker, 1);
            Grid.SetColumnSpan(winningTextColorPicker, 2);
            settingsGrid.Children.Add(winningTextColorPicker);

            var fontSizeSlide = new FontSizeSlide {
                WidthRequest = 150,
                HeightRequest = 90,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start
            };
            Grid.SetRow(fontSizeSlide, 5);
            Grid.SetRowSpan(fontSizeSlide, 4);
            Grid.SetColumn(fontSizeSlide, 1);
            Grid.SetColumnSpan(fontSizeSlide, 2);
            fontSizeSlide.FontSizeCommand += OnFontSizeCommand;
            settingsGrid.Children.Add(fontSizeSlide);

            scrollView.Content = settingsGrid;
            popupGrid.Children.Add(scrollView);

            var footerImage = new Image { Aspect = Aspect.Fill, Margin = new Thickness(1) };
            Grid.SetRow(footerImage, 5);
            Grid.SetColumn(footerImage, 0);
            Grid.SetColumnSpan(footerImage, 4);
            footerImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Icon_PopupFooter));
            popupGrid.Children.Add(footerImage);

            SubmitImage backButton = CreateFooterButton("LblBack", 1);
            backButton.Completed += CancelHandle_TouchCompleted;
            popupGrid.Children.Add(backButton);

            SubmitImage saveButton = CreateFooterButton("lblSaveButton", 2);
            saveButton.Completed += Handle_TouchCompleted;
            popupGrid.Children.Add(saveButton);

            outerGrid.Children.Add(popupGrid);
            mainLayout.Children.Add(outerGrid,
                widthConstraint: Constraint.RelativeToParent(parent => parent.Width),
                heightConstraint: Constraint.RelativeToParent(parent => parent.Height));

            lblchatheader = headerLabel;
            ImgClosePopup = closeImage;
            lblDealerchat = dealerChatLabel;
            DealerChatPicker = dealerChatBox;
            lblPlayerchat = playerChatLabel;
            PlayerChatPicker = playerChatBox;
            lblWinText = winTextLabel;
            WinningTextPicker = winningTextBox;
            lblfontsize = fontSizeLabel;
            FontSizePicker = fontSizeBox;
            Uncheck = uncheckImage;
            Check = checkImage;
            lblDisableEmo = disableEmoLabel;
            ColorPickerSlide1 = dealerColorPicker;
            ColorPickerSlide2 = playerColorPicker;
            ColorPickerSlide3 = winningTextColorPicker;
            FontSizeSLide = fontSizeSlide;
            ImgFooterBG = footerImage;
            LblBack = backButton;
            lblSaveButton = saveButton;

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            void Register(string name, Element element) {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null) {
                    element.StyleId = name;
                }
            }
            Register("lblchatheader", headerLabel);
            Register("ImgClosePopup", closeImage);
            Register("lblDealerchat", dealerChatLabel);
            Register("DealerChatPicker", dealerChatBox);
            Register("lblPlayerchat", playerChatLabel);
            Register("PlayerChatPicker", playerChatBox);
            Register("lblWinText", winTextLabel);
            Register("WinningTextPicker", winningTextBox);
            Register("lblfontsize", fontSizeLabel);
            Register("FontSizePicker", fontSizeBox);
            Register("Uncheck", uncheckImage);
            Register("Check", checkImage);
            Register("lblDisableEmo", disableEmoLabel);
            Register("ColorPickerSlide1", dealerColorPicker);
            Register("ColorPickerSlide2", playerColorPicker);
            Register("ColorPickerSlide3", winningTextColorPicker);
            Register("FontSizeSLide", fontSizeSlide);
            Register("ImgFooterBG", footerImage);
            Register("LblBack", backButton);
            Register("lblSaveButton", saveButton);

            Content = mainLayout;
        }

        /// <summary>
        /// Resolves a translation key through TranslateExtension with no service provider and casts
        /// the result to string.
        /// </summary>
        private static string Translate(string key) {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Each call adds a new recognizer, so wiring the same view twice fires the handler twice
        /// per tap.
        /// </summary>
        private static void AddTap(View view, EventHandler handler) {
            var tap = new TapGestureRecognizer();
            tap.Tapped += handler;
            view.GestureRecognizers.Add(tap);
        }

        private static Label CreateSettingLabel(string key, int row) {
            var label = new Label {
                Text = Translate(key),
                FontSize = 15,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            label.SetDynamicResource(VisualElement.StyleProperty, "CommonLabelColor");
            return label;
        }

        /// <summary>
        /// The box spans columns 1 and 2, and the more-icon in column 2 of the same row sits over
        /// it, with both routing taps to the same handler.
        /// </summary>
        private static RoundedBox CreateColorBox(int row, EventHandler tapped) {
            var box = new RoundedBox {
                CornerRadius = 1,
                Margin = new Thickness(0, 10, 0, 10)
            };
            Grid.SetRow(box, row);
            Grid.SetColumn(box, 1);
            Grid.SetColumnSpan(box, 2);
            AddTap(box, tapped);
            return box;
        }

        private static Image CreateMoreIcon(int row, EventHandler tapped) {
            var image = new Image {
                Source = "iconmore",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 25,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.End
            };
            Grid.SetRow(image, row);
            Grid.SetColumn(image, 2);
            AddTap(image, tapped);
            return image;
        }

        /// <summary>
        /// Instance method because it wires OnDisableEmo; both checkbox images share row 5, column
        /// 0, so they overlap and the later-added one draws on top.
        /// </summary>
        private Image CreateCheckBoxImage(string source) {
            var image = new Image {
                Margin = new Thickness(2),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Source = source,
                Opacity = 1,
                WidthRequest = 35,
                HeightRequest = 35
            };
            Grid.SetRow(image, 5);
            Grid.SetColumn(image, 0);
            AddTap(image, OnDisableEmo);
            return image;
        }

        /// <summary>
        /// Footer buttons sit in row 5 of the popup grid, in column 1 or 2 of its 5/45/45/5
        /// columns, with a regular scale of 1 and a pressed scale of 0.9.
        /// </summary>
        private static SubmitImage CreateFooterButton(string key, int column) {
            var button = new SubmitImage {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = AnimationCLS.BtnBlankWidth,
                HeightRequest = AnimationCLS.BtnBlankHeight
            };
            Grid.SetRow(button, 5);
            Grid.SetColumn(button, column);
            button.SetValue(SubmitImage.RegularSourceProperty, ImageSource.FromFile("BtnBlank"));
            button.SetValue(SubmitImage.LabelFontSizeProperty, "15");
            button.LabelText = Translate(key);
            button.SetValue(SubmitImage.RegularScaleProperty, 1d);
            button.SetValue(SubmitImage.PressedScaleProperty, 0.9);
            return button;
        }
    }
}
#pragma warning restore 1591
