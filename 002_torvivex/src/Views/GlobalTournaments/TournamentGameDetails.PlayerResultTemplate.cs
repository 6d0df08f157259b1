/*
 * Builds the cell for one player's result row on the tournament game details page.
 * CreatePlayerResultCell lays out a four-row, five-column grid: an avatar background sits under a
 * profile image, and labels for name, payout, ranking, table ID, chips and bounty are bound to the
 * cell's binding context. Two of the bindings use converters that FindStaticResource looks up by
 * key, searching the page's resources before the application's. The finished grid is wrapped in a
 * NativeViewCell and returned as object.
 */
using System;
using torvivex.Models;
using torvivex.NativeControls;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.GlobalTournaments
{
    public partial class TournamentGameDetails : ContentPage, IDisposable
    {
        /// <summary>
        /// Shared by every cell this page builds, so one change recolours all rows.
        /// </summary>
        private static readonly Color PlayerRowBackgroundColor = Color.FromHex("#212121");
        private static readonly Color PlayerDetailTextColor = Color.FromHex("#ADAFAE");

        /// <summary>
        /// Each call builds a new view tree. The binding paths below must match property names on
        /// the item the cell is bound to, or those labels stay empty.
        /// </summary>
        private object CreatePlayerResultCell()
        {
            var grid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = PlayerRowBackgroundColor,
                Margin = new Thickness(0, 4, 0, 4),
                Padding = new Thickness(0)
            };

            // Star widths share the row width in proportion: 2+15+38+44+1 = 100, so column 2 gets
            // 38% and column 3 gets 44%. Columns 0 and 4 hold no children and act as thin side
            // gutters.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(38, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(44, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            // Fixed heights from AnimationCLS. The cell's height is their sum, and the avatar
            // images span all four rows.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(AnimationCLS.RowHeight70PX) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(AnimationCLS.RowHeight40PX) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(AnimationCLS.RowHeight40PX) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(AnimationCLS.RowHeight12PX) });

            var avatarBackground = new Image
            {
                StyleId = "BG_PlayerAvatar",
                Source = ImageSource.FromFile("AvatarBg"),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Added before the profile image in the same cell, so the profile image is drawn on
            // top of this background.
            Grid.SetRow(avatarBackground, 0);
            Grid.SetRowSpan(avatarBackground, 4);
            Grid.SetColumn(avatarBackground, 1);
            grid.Children.Add(avatarBackground);

            var profileImage = new NativeProfileImage();
            Grid.SetRow(profileImage, 0);
            Grid.SetRowSpan(profileImage, 4);
            Grid.SetColumn(profileImage, 1);
            // The converter is looked up once, when the cell is built. If the key is missing, the
            // as-cast yields null and the URL is bound without conversion.
            profileImage.SetBinding(Image.SourceProperty, new Binding("ProfileImageURL", converter: FindStaticResource("SetProfileImage") as IValueConverter));
            grid.Children.Add(profileImage);

            var playerNameLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.End,
                FontSize = App.DefaultFontSize15,
                Margin = new Thickness(5, 0, 0, 0),
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(playerNameLabel, 0);
            Grid.SetColumn(playerNameLabel, 2);
            // Spans columns 2 and 3 of the top row. NoWrap keeps long names on a single line.
            Grid.SetColumnSpan(playerNameLabel, 2);
            playerNameLabel.SetBinding(Label.TextProperty, new Binding("Players"));
            // The name's colour comes from the Chips value through the WinnerTextColor converter,
            // not from the name itself.
            playerNameLabel.SetBinding(Label.TextColorProperty, new Binding("Chips", converter: FindStaticResource("WinnerTextColor") as IValueConverter));
            grid.Children.Add(playerNameLabel);

            var payoutLabel = new Label
            {
                TextColor = PlayerDetailTextColor,
                FontSize = App.DefaultFontSize11,
                VerticalTextAlignment = TextAlignment.End,
                Margin = new Thickness(5, 0, 0, 0),
                HorizontalTextAlignment = TextAlignment.Start
            };
            Grid.SetRow(payoutLabel, 0);
            Grid.SetColumn(payoutLabel, 3);
            // The format wraps the bound value, so a TicketPayout of 50 shows as "Payout : 50".
            payoutLabel.SetBinding(Label.TextProperty, new Binding("TicketPayout", stringFormat: "Payout : {0}"));
            grid.Children.Add(payoutLabel);

            var rankingLabel = new Label
            {
                TextColor = PlayerDetailTextColor,
                FontSize = App.DefaultFontSize11,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(rankingLabel, 1);
            Grid.SetColumn(rankingLabel, 2);
            // A Sr of 3 shows as "Ranking: 3".
            rankingLabel.SetBinding(Label.TextProperty, new Binding("Sr", stringFormat: "Ranking: {0}"));
            grid.Children.Add(rankingLabel);

            var tableIdLabel = new Label
            {
                TextColor = PlayerDetailTextColor,
                FontSize = App.DefaultFontSize11,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(tableIdLabel, 1);
            Grid.SetColumn(tableIdLabel, 3);
            tableIdLabel.SetBinding(Label.TextProperty, new Binding("ShowTableId", stringFormat: "Table ID : {0}"));
            grid.Children.Add(tableIdLabel);

            var chipsLabel = new Label
            {
                TextColor = PlayerDetailTextColor,
                FontSize = App.DefaultFontSize11,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 0, 0, 0)
            };
            // No horizontal alignment is set here, so this label uses the Label default, unlike
            // its neighbours.
            Grid.SetRow(chipsLabel, 2);
            Grid.SetColumn(chipsLabel, 2);
            chipsLabel.SetBinding(Label.TextProperty, new Binding("Chips", stringFormat: "Chips: {0}"));
            grid.Children.Add(chipsLabel);

            var bountyLabel = new Label
            {
                TextColor = PlayerDetailTextColor,
                FontSize = App.DefaultFontSize11,
                HorizontalTextAlignment = TextAlignment.Start,
                VerticalTextAlignment = TextAlignment.Center,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Grid.SetRow(bountyLabel, 2);
            Grid.SetColumn(bountyLabel, 3);
            bountyLabel.SetBinding(Label.TextProperty, new Binding("Bounty", stringFormat: "Bounty: {0}"));
            // Visibility follows IsBounty. A hidden label still keeps its text binding.
            bountyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBounty"));
            grid.Children.Add(bountyLabel);

            // The grid becomes the cell's view. Returning object leaves the caller to treat it as
            // a cell.
            var cell = new NativeViewCell
            {
                View = grid
            };
            return cell;
        }

        /// <summary>
        /// Page resources win over application resources when both define the key. Returns null if
        /// neither has it, including when Application.Current is null.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            // Reuses the out variable from the page lookup; it only matters when this second
            // lookup succeeds.
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
