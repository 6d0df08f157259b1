/*
 * Builds, in code, the row template for the hand-history list of the PlayerHandHistory popup. Each
 * row is a two-row grid: the top row shows a game-status label, up to five card images, a
 * hand-strength label and an amount, all bound to properties of the row's item. The bottom row
 * holds a repeater of per-action rows built by CreateHandActionTemplate and fed from the item's
 * GHH collection. Converters are looked up by key, first in the page's resources and then in the
 * application's, so each key must be registered in one of them before a row is created.
 */
using System;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using torvivex.CustomControls;
using torvivex.NativeControls;
using torvivex.UtilityClasses;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerHandHistory : PopupPage, IDisposable
    {
        private DataTemplate CreateHandHistoryTemplate()
        {
            // The factory runs for each row that is created, so every row gets its own controls; a
            // single set could not be shared because a view has only one parent.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Padding = new Thickness(0),
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                // These twelve star widths add up to 100, so each is a percentage of the row
                // width: columns 0 and 11 are 1% edges, and columns 5 and 7 are 1% gaps between
                // the card images.
                foreach (var width in new double[] { 1, 24, 10, 10, 10, 1, 10, 1, 10, 12, 10, 1 })
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(width, GridUnitType.Star) });
                }

                var actions = new RepeaterView
                {
                    IsVisible = true
                };
                Grid.SetRow(actions, 1);
                Grid.SetColumn(actions, 1);
                // Starting at column 1 with a span of 11 covers columns 1 through 11, leaving only
                // the left edge column empty.
                Grid.SetColumnSpan(actions, 11);
                actions.SetBinding(RepeaterView.ItemsSourceProperty, "GHH");
                actions.SetValue(RepeaterView.NoOfColumnsProperty, "1");
                actions.SetValue(RepeaterView.ItemTemplateProperty, CreateHandActionTemplate());
                grid.Children.Add(actions);

                // Children are drawn in the order they are added, so this box, added before the
                // labels and images, stays behind them as the header background.
                var header = new BoxView
                {
                    BackgroundColor = Color.FromRgb(38, 38, 50)
                };
                Grid.SetRow(header, 0);
                Grid.SetColumn(header, 1);
                Grid.SetColumnSpan(header, 11);
                // The amount label uses the same converter and parameter, so the header background
                // and the amount are shown or hidden together.
                header.SetBinding(VisualElement.IsVisibleProperty, new Binding("GameStatus", converter: GetConverter("HHHidePreflop"), converterParameter: "0"));
                grid.Children.Add(header);

                var gameStatus = new Label
                {
                    IsVisible = true,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.White,
                    FontSize = App.DefaultFontSize13,
                    Margin = new Thickness(5, 0, 0, 0)
                };
                Grid.SetRow(gameStatus, 0);
                Grid.SetColumn(gameStatus, 1);
                Grid.SetColumnSpan(gameStatus, 3);
                gameStatus.SetBinding(Label.TextProperty, new Binding("GameStatus", converter: GetConverter("HHGameStatus")));
                grid.Children.Add(gameStatus);

                // The card index goes to HHFaceCards as its parameter, which picks that card from
                // ActionValues; cards 0 to 2 are centred in adjacent columns, while cards 3 and 4
                // sit after the gap columns and are aligned to the start.
                grid.Children.Add(CreateFaceCardImage(2, "0", LayoutOptions.Center));
                grid.Children.Add(CreateFaceCardImage(3, "1", LayoutOptions.Center));
                grid.Children.Add(CreateFaceCardImage(4, "2", LayoutOptions.Center));
                grid.Children.Add(CreateFaceCardImage(6, "3", LayoutOptions.Start));
                grid.Children.Add(CreateFaceCardImage(8, "4", LayoutOptions.Start));

                var handStrength = new Label
                {
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    TextColor = Color.FromRgb(240, 240, 30),
                    FontSize = App.DefaultFontSize10,
                    Margin = new Thickness(5, 0, 0, 0),
                    LineBreakMode = LineBreakMode.CharacterWrap
                };
                Grid.SetRow(handStrength, 0);
                Grid.SetColumn(handStrength, 3);
                Grid.SetColumnSpan(handStrength, 6);
                handStrength.SetBinding(Label.TextProperty, "ActionValues");
                // The same ActionValues string supplies both the text and, through HHHandStrength,
                // whether the label is shown at all.
                handStrength.SetBinding(VisualElement.IsVisibleProperty, new Binding("ActionValues", converter: GetConverter("HHHandStrength")));
                grid.Children.Add(handStrength);

                var amount = new Label
                {
                    Margin = new Thickness(0, 0, 5, 0),
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    TextColor = Color.White,
                    FontSize = App.DefaultFontSize12
                };
                Grid.SetRow(amount, 0);
                Grid.SetColumn(amount, 9);
                Grid.SetColumnSpan(amount, 2);
                // The format drops trailing zeros and keeps at most two decimals: 7.00 shows as
                // "7", 12.5 as "12.5" and 3.456 as "3.46".
                amount.SetBinding(Label.TextProperty, new Binding("ActionAmount", stringFormat: "{0:0.##}"));
                amount.SetBinding(VisualElement.IsVisibleProperty, new Binding("GameStatus", converter: GetConverter("HHHidePreflop"), converterParameter: "0"));
                grid.Children.Add(amount);

                return new NativeViewCell
                {
                    View = grid
                };
            });
        }

        /// <summary>
        /// Places a card-sized image in row 0 of the given column; the card's size comes from
        /// AnimationCLS.
        /// </summary>
        private Image CreateFaceCardImage(int column, string cardIndex, LayoutOptions horizontalOptions)
        {
            var image = new Image
            {
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                HorizontalOptions = horizontalOptions
            };
            Grid.SetRow(image, 0);
            Grid.SetColumn(image, column);
            image.SetBinding(Image.SourceProperty, new Binding("ActionValues", converter: GetConverter("HHFaceCards"), converterParameter: cardIndex));
            return image;
        }

        private IValueConverter GetConverter(string key)
        {
            // Page resources are checked first, so a converter defined on the page takes
            // precedence over an application-wide one with the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (IValueConverter)value;
            }
            // If the key is missing here too, the dictionary indexer throws, and the cast throws
            // if the stored resource is not an IValueConverter.
            return (IValueConverter)Application.Current.Resources[key];
        }
    }
}
