/*
 * Builds the row template for the tournament list, one cell per tournament, in code rather than
 * XAML. LoadTourneyListTemplate assembles a four-column, three-row Grid whose labels and images
 * bind either to the list item through the cell's BindingContext or to fixed images and sizes on
 * AnimationCLS. The static helpers AddFlagIcon, CreateInfoLabel, PlatformMargin and ByIdiom build
 * repeated pieces and pick margins per platform and idiom. Value converters are fetched through
 * FindStaticResource while the template is built, so a missing resource key throws at that point
 * rather than when the list shows a row.
 */
using System.Collections.Generic;
using torvivex.NativeControls;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.Lobby
{
    public partial class NewTourneyLobby : ContentPage
    {
        private RippleViewCell LoadTourneyListTemplate()
        {
            // The outer margin of 2 left/right and 4 top/bottom spaces cells apart, while zero row
            // and column spacing lets the negative child margins below place items exactly.
            var grid = new Grid
            {
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(2, 4, 2, 4)
            };
            // The star widths 45/25/15/15 sum to 100, so they act as percentages; a 400-unit width
            // leaves 396 after the margins, split about 178/99/59/59.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            // Row 0 has zero height and nothing is placed in it, so all content sits in rows 1 and
            // 2, whose heights come from AnimationCLS.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(0) });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.GLListRow1Height });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.GLListRow2Height });

            // The background is added first, so every later child of the grid draws on top of it;
            // it spans both content rows and all four columns.
            var background = new Image
            {
                Aspect = Aspect.Fill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(background, 0);
            Grid.SetRow(background, 1);
            Grid.SetRowSpan(background, 2);
            Grid.SetColumnSpan(background, 4);
            // A binding path of "." with an explicit source binds to that source object itself,
            // not to the list item, so every row shows the same background.
            background.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.newrowbg));
            grid.Children.Add(background);

            var nameLabel = new Label
            {
                FontSize = App.DefaultFontSize14,
                LineBreakMode = LineBreakMode.TailTruncation,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(10, 5, 0, 0)
            };
            // Bindings without a source resolve against the list item that the ListView sets as
            // the cell's BindingContext.
            nameLabel.SetBinding(Label.TextProperty, new Binding("TourName"));
            nameLabel.SetBinding(Label.TextColorProperty, new Binding("ColorCode", converter: (IValueConverter)FindStaticResource("TourneyNameColor")));
            Grid.SetRow(nameLabel, 1);
            Grid.SetColumn(nameLabel, 0);
            grid.Children.Add(nameLabel);

            // The icon strip sits under the name in column 0; since hidden images take no space in
            // a StackLayout, visible icons pack leftward in the order they are added here.
            var iconStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Margin = new Thickness(10, 0, 0, 0)
            };
            Grid.SetRow(iconStack, 2);
            Grid.SetColumn(iconStack, 0);

            // The SNG icon shares its visibility flag IsSTT with statusLabel and the start-time
            // visibility converter below.
            AddFlagIcon(iconStack, AnimationCLS.Image_SNG, "IsSTT",
                AnimationCLS.GameTypeIconWidth, AnimationCLS.GameTypeIconHeight, new Thickness(0, -5, 0, 5));

            var gameTypeIcon = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = AnimationCLS.GameTypeIconWidth,
                HeightRequest = AnimationCLS.GameTypeIconHeight,
                Margin = new Thickness(-5, -5, 0, 5)
            };
            // Unlike the flag icons, this image's source comes straight from the item's
            // ShowGameType value and it has no visibility binding.
            gameTypeIcon.SetBinding(Image.SourceProperty, new Binding("ShowGameType"));
            iconStack.Children.Add(gameTypeIcon);

            AddFlagIcon(iconStack, AnimationCLS.Image_LateReg, "IsLateReg",
                AnimationCLS.GameStatusImageWidth, AnimationCLS.GameStatusImageHeight, new Thickness(-5, -5, 0, 5));
            AddFlagIcon(iconStack, AnimationCLS.Image_Private, "IsPassword",
                AnimationCLS.GameStatusImageWidth, AnimationCLS.GameStatusImageHeight, new Thickness(0, -5, 0, 5));
            AddFlagIcon(iconStack, AnimationCLS.Image_Turbo, "IsTourbo",
                AnimationCLS.GameStatusImageWidth, AnimationCLS.GameStatusImageHeight, new Thickness(0, -5, 0, 5));
            AddFlagIcon(iconStack, AnimationCLS.Image_Fast, "IsFast",
                AnimationCLS.GameStatusImageWidth, AnimationCLS.GameStatusImageHeight, new Thickness(0, -5, 0, 5));
            AddFlagIcon(iconStack, AnimationCLS.Image_Reentry, "IsReEntry",
                AnimationCLS.GameStatusImageWidth, AnimationCLS.GameStatusImageHeight, new Thickness(0, -5, 0, 5));
            AddFlagIcon(iconStack, AnimationCLS.Image_Bounty, "IsBounty",
                AnimationCLS.GameStatusImageWidth, AnimationCLS.GameStatusImageHeight, new Thickness(0, -5, 0, 5));
            AddFlagIcon(iconStack, AnimationCLS.Image_DoubleUp, "IsDoubleUp",
                AnimationCLS.GameStatusImageWidth, AnimationCLS.GameStatusImageHeight, new Thickness(0, -5, 0, 5));
            grid.Children.Add(iconStack);

            // startTimeLabel and statusLabel occupy the same cell, columns 2–3 of row 1; which one
            // shows depends on IsSTT, passed through the StartTimeVisibility converter for this
            // label and used directly for the status label.
            var startTimeLabel = CreateInfoLabel(TextAlignment.Start);
            startTimeLabel.LineBreakMode = LineBreakMode.NoWrap;
            // Top 5 and bottom -5 shift the row-1 text down by 5 units without changing the row
            // height; row-2 items below use the reverse pair to shift up.
            startTimeLabel.Margin = new Thickness(0, 5, 0, -5);
            Grid.SetColumn(startTimeLabel, 2);
            Grid.SetColumnSpan(startTimeLabel, 2);
            Grid.SetRow(startTimeLabel, 1);
            startTimeLabel.SetBinding(Label.TextProperty, new Binding("StartAndTime", converter: (IValueConverter)FindStaticResource("UTCTimeConverter")));
            startTimeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT", converter: (IValueConverter)FindStaticResource("StartTimeVisibility")));
            grid.Children.Add(startTimeLabel);

            var statusLabel = CreateInfoLabel(TextAlignment.Start);
            statusLabel.LineBreakMode = LineBreakMode.NoWrap;
            statusLabel.Margin = new Thickness(0, 5, 0, -5);
            Grid.SetColumn(statusLabel, 2);
            Grid.SetColumnSpan(statusLabel, 2);
            Grid.SetRow(statusLabel, 1);
            statusLabel.SetBinding(Label.TextProperty, new Binding("Status"));
            statusLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSTT"));
            grid.Children.Add(statusLabel);

            var cupImage = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = PlatformMargin(
                    new Thickness(10, 5, 0, -5), new Thickness(2, 5, 0, -5),
                    new Thickness(10, 5, 0, -5), new Thickness(2, 5, 0, -5))
            };
            Grid.SetColumn(cupImage, 1);
            Grid.SetRow(cupImage, 1);
            cupImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Image_Cup));
            // Width and height bind to the same AnimationCLS.TCupImageHW object, with the
            // converter parameter "W" or "H" choosing which value it returns.
            cupImage.SetBinding(VisualElement.WidthRequestProperty, new Binding(".",
                converter: (IValueConverter)FindStaticResource("DSFValueConvert"), converterParameter: "W", source: AnimationCLS.TCupImageHW));
            cupImage.SetBinding(VisualElement.HeightRequestProperty, new Binding(".",
                converter: (IValueConverter)FindStaticResource("DSFValueConvert"), converterParameter: "H", source: AnimationCLS.TCupImageHW));
            grid.Children.Add(cupImage);

            var winningLabel = CreateInfoLabel(TextAlignment.Start);
            // The left margin puts the amount to the right of the cup in the same cell, and the
            // -16 right margin lets the text run past the edge of column 1.
            winningLabel.Margin = PlatformMargin(
                new Thickness(29, 5, -16, -5), new Thickness(35, 5, -16, -5),
                new Thickness(29, 5, -16, -5), new Thickness(37, 5, -16, -5));
            Grid.SetColumn(winningLabel, 1);
            Grid.SetRow(winningLabel, 1);
            winningLabel.SetBinding(Label.TextProperty, new Binding("WinningAmt",
                converter: (IValueConverter)FindStaticResource("CurrencyConverter"), converterParameter: "CurrencySymbol"));
            grid.Children.Add(winningLabel);

            var buyInLabel = CreateInfoLabel(TextAlignment.Start);
            // The buy-in amount sits in row 2 under the winnings, shifted up by 5 and also allowed
            // 16 units into column 2.
            buyInLabel.Margin = new Thickness(11, -5, -16, 5);
            Grid.SetColumn(buyInLabel, 1);
            Grid.SetRow(buyInLabel, 2);
            buyInLabel.SetBinding(Label.TextProperty, new Binding("BuyInPts",
                converter: (IValueConverter)FindStaticResource("CurrencyConverter"), converterParameter: "CurrencySymbol"));
            grid.Children.Add(buyInLabel);

            var userImage = new Image
            {
                WidthRequest = AnimationCLS.TUserIconWidth,
                HeightRequest = AnimationCLS.TUserIconHeight,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, -5, 0, 5)
            };
            Grid.SetColumn(userImage, 2);
            Grid.SetRow(userImage, 2);
            userImage.SetBinding(Image.SourceProperty, new Binding(".", source: AnimationCLS.Image_User));
            grid.Children.Add(userImage);

            // The player count shares column 2 of row 2 with the user icon; its left margin of 16
            // keeps the centred text off the icon.
            var playersLabel = CreateInfoLabel(TextAlignment.Center);
            playersLabel.Margin = new Thickness(16, -5, -16, 5);
            Grid.SetColumn(playersLabel, 2);
            Grid.SetRow(playersLabel, 2);
            playersLabel.SetBinding(Label.TextProperty, new Binding("Players"));
            grid.Children.Add(playersLabel);

            // VerticalOptions End with a -10 top and 10 bottom margin keeps the status image low
            // across both content rows of the last column.
            var statusImage = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(5, -10, 5, 10)
            };
            Grid.SetColumn(statusImage, 3);
            Grid.SetRow(statusImage, 1);
            Grid.SetRowSpan(statusImage, 2);
            // The image source is the item's Status value run through the converter stored under
            // the InverseBoolConverter key.
            statusImage.SetBinding(Image.SourceProperty, new Binding("Status", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));
            statusImage.SetBinding(VisualElement.WidthRequestProperty, new Binding(".",
                converter: (IValueConverter)FindStaticResource("DSFValueConvert"), converterParameter: "W", source: AnimationCLS.TStatusImageHW));
            statusImage.SetBinding(VisualElement.HeightRequestProperty, new Binding(".",
                converter: (IValueConverter)FindStaticResource("DSFValueConvert"), converterParameter: "H", source: AnimationCLS.TStatusImageHW));
            grid.Children.Add(statusImage);

            return new RippleViewCell { View = grid };
        }

        /// <summary>
        /// Adds one optional marker image to the strip: the picture is fixed by source, while
        /// visibilityPath names a bool property on the list item that shows or hides it per row.
        /// </summary>
        private static void AddFlagIcon(StackLayout stack, ImageSource source, string visibilityPath, double width, double height, Thickness margin)
        {
            var icon = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = width,
                HeightRequest = height,
                Margin = margin
            };
            icon.SetBinding(Image.SourceProperty, new Binding(".", source: source));
            icon.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
            stack.Children.Add(icon);
        }

        /// <summary>
        /// Returns an unplaced label with the shared small white style; callers set its margin,
        /// grid cell and bindings.
        /// </summary>
        private static Label CreateInfoLabel(TextAlignment horizontalAlignment)
        {
            return new Label
            {
                FontSize = App.DefaultFontSize11,
                TextColor = Color.White,
                HorizontalTextAlignment = horizontalAlignment,
                VerticalTextAlignment = TextAlignment.Center
            };
        }

        /// <summary>
        /// Picks one of four margins by platform and then by idiom; a platform other than iOS or
        /// Android gets a zero margin.
        /// </summary>
        private static Thickness PlatformMargin(Thickness iosPhone, Thickness iosTablet, Thickness androidPhone, Thickness androidTablet)
        {
            if (Device.RuntimePlatform == Device.iOS)
                return ByIdiom(iosPhone, iosTablet);
            if (Device.RuntimePlatform == Device.Android)
                return ByIdiom(androidPhone, androidTablet);
            return new Thickness(0);
        }

        private static Thickness ByIdiom(Thickness phone, Thickness tablet)
        {
            // Idioms other than Phone and Tablet, such as Desktop, TV or Watch, fall to a zero
            // margin.
            switch (Device.Idiom)
            {
                case TargetIdiom.Phone:
                    return phone;
                case TargetIdiom.Tablet:
                    return tablet;
                default:
                    return new Thickness(0);
            }
        }

        /// <summary>
        /// Looks in the page's own Resources first, then in the application's, so a page-level key
        /// hides an app-level one with the same name.
        /// </summary>
        private object FindStaticResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            // Throwing here makes LoadTourneyListTemplate fail during template construction if a
            // converter key is absent from both dictionaries.
            throw new KeyNotFoundException("StaticResource not found for key " + key);
        }
    }
}
