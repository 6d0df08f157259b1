/*
 * Builds the row template for the tournament payout list. Each call to the static factory creates
 * a new cell with fresh controls, so cells share no state. Its one-row grid holds four labels,
 * each bound by property path to the item the list assigns as the cell's binding context. The
 * column star weights sum to 100, so each weight reads as a percentage of the row width.
 */
namespace torvivex.Views.GlobalTournaments {
    using global::Xamarin.Forms;
    using global::torvivex.NativeControls;
    using global::torvivex.UtilityClasses;
    
    
    public partial class TournamentGameDetails : global::Xamarin.Forms.ContentPage, global::System.IDisposable {
        
        private static NativeViewCell CreatePayoutRowCell() {
            var grid = new Grid {
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.FromHex("#212121"),
                Margin = new Thickness(0, 4, 0, 4),
                Padding = new Thickness(0),
            };
            // The first and last columns (1 star each, 1% of the width) hold nothing and act as
            // side gutters. The labels use columns 1 to 4, so if a column is inserted, the column
            // indexes below must shift.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(30, GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.RowHeight140PX });
            
            var rankLabel = new Label {
                TextColor = Color.White,
                FontSize = App.DefaultFontSize15,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
            };
            // Bindings use string paths, so renaming the item's Rnk, PayoutPercentage, Payout or
            // TicketValue property leaves the label blank rather than throwing, because
            // Xamarin.Forms binding failures do not raise exceptions.
            rankLabel.SetBinding(Label.TextProperty, "Rnk");
            Grid.SetRow(rankLabel, 0);
            Grid.SetColumn(rankLabel, 1);
            grid.Children.Add(rankLabel);
            
            // The percentage and payout labels align to the end of their columns, so numbers of
            // differing length line up on the right, while rank and ticket value are centered.
            var payoutPercentageLabel = new Label {
                TextColor = Color.White,
                FontSize = App.DefaultFontSize15,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End,
            };
            payoutPercentageLabel.SetBinding(Label.TextProperty, "PayoutPercentage");
            Grid.SetRow(payoutPercentageLabel, 0);
            Grid.SetColumn(payoutPercentageLabel, 2);
            grid.Children.Add(payoutPercentageLabel);
            
            var payoutLabel = new Label {
                TextColor = Color.White,
                FontSize = App.DefaultFontSize15,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.End,
            };
            payoutLabel.SetBinding(Label.TextProperty, "Payout");
            Grid.SetRow(payoutLabel, 0);
            Grid.SetColumn(payoutLabel, 3);
            grid.Children.Add(payoutLabel);
            
            var ticketValueLabel = new Label {
                TextColor = Color.White,
                FontSize = App.DefaultFontSize15,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalTextAlignment = TextAlignment.Center,
            };
            ticketValueLabel.SetBinding(Label.TextProperty, "TicketValue");
            Grid.SetRow(ticketValueLabel, 0);
            Grid.SetColumn(ticketValueLabel, 4);
            grid.Children.Add(ticketValueLabel);
            
            // The cell's binding context passes down to the grid and its labels, which is what
            // lets the paths above resolve against each list item.
            return new NativeViewCell { View = grid };
        }
    }
}
