/*
 * Builds in code the row template for a list of hands in a popup page. Each row is a ViewCell
 * holding a one-row grid: labels bound to HandID, WinnerName and PotValue, then a horizontal strip
 * of seven card images bound to WinnerCards. Converters are looked up by key, first in the popup's
 * resources and then in the application's. Each cell's Appearing event is wired to the popup's
 * Cell_OnAppearing handler.
 */
namespace torvivex.Views.CocossharpGameTable.POPUPPAGES {
    using System;
    using Xamarin.Forms;

    public partial class SelectHandForVisualizer : global::Rg.Plugins.Popup.Pages.PopupPage {

        private sealed partial class HandDetailItemTemplate {
            /// <summary>
            /// Each call creates a new cell and view tree, so every row gets its own controls. The
            /// bindings resolve against that row's binding context.
            /// </summary>
            internal object LoadDataTemplate() {
                var cell = new ViewCell();
                cell.Appearing += root.Cell_OnAppearing;

                var grid = new Grid {
                    RowSpacing = 0d,
                    ColumnSpacing = 0d
                };
                // Star widths are relative shares of 107. On a 321-unit-wide row the four columns
                // come out at 60, 75, 60 and 126 units.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(42, GridUnitType.Star) });
                // The single row has a fixed height of 40 units, so every cell has the same
                // height.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

                var handLabel = CreateLabel(0, TextAlignment.Start, new Thickness(4d, 0d, 2d, 0d));
                handLabel.SetBinding(Label.TextProperty, new Binding("HandID"));
                grid.Children.Add(handLabel);

                var winnerLabel = CreateLabel(1, TextAlignment.Start, new Thickness(0d, 0d, 2d, 0d));
                winnerLabel.SetBinding(Label.TextProperty, new Binding("WinnerName"));
                grid.Children.Add(winnerLabel);

                var potLabel = CreateLabel(2, TextAlignment.End, new Thickness(0d, 0d, 2d, 0d));
                // The converter runs first, and its result is then passed through the format
                // string.
                potLabel.SetBinding(Label.TextProperty, new Binding("PotValue",
                    converter: (IValueConverter)FindResource("BigNumberToKMBConverter"),
                    stringFormat: "{0:0.##}"));
                grid.Children.Add(potLabel);

                var cardsLayout = new StackLayout {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 1d,
                    FlowDirection = FlowDirection.MatchParent,
                    HorizontalOptions = LayoutOptions.Center
                };
                // The card strip goes in the widest column, after the three labels.
                Grid.SetRow(cardsLayout, 0);
                Grid.SetColumn(cardsLayout, 3);

                // Indices 0 and 1 always stay visible, while indices 2 to 6 also get a visibility
                // binding that the converter can use to hide them.
                for (int index = 0; index < 7; index++) {
                    cardsLayout.Children.Add(CreateCardImage(index, index >= 2));
                }

                grid.Children.Add(cardsLayout);
                cell.View = grid;
                return cell;
            }

            /// <summary>
            /// Every label sits in row 0 at the given column. NoWrap keeps long text on one line
            /// inside the fixed-height row.
            /// </summary>
            private Label CreateLabel(int column, TextAlignment horizontalAlignment, Thickness margin) {
                var label = new Label {
                    TextColor = Color.White,
                    FontSize = App.DefaultFontSize12,
                    HorizontalTextAlignment = horizontalAlignment,
                    VerticalTextAlignment = TextAlignment.Center,
                    Margin = margin,
                    LineBreakMode = LineBreakMode.NoWrap
                };
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                return label;
            }

            private Image CreateCardImage(int index, bool bindVisibility) {
                // The invariant culture keeps the parameter as plain digits such as "3", which
                // tells the converter which card of WinnerCards to show.
                string parameter = index.ToString(System.Globalization.CultureInfo.InvariantCulture);
                var image = new Image {
                    HeightRequest = 28d,
                    WidthRequest = 13d
                };
                image.SetBinding(Image.SourceProperty, new Binding("WinnerCards",
                    converter: (IValueConverter)FindResource("HHFaceCards"),
                    converterParameter: parameter));
                if (bindVisibility) {
                    image.SetBinding(VisualElement.IsVisibleProperty, new Binding("WinnerCards",
                        converter: (IValueConverter)FindResource("HHFaceCardsVisibility"),
                        converterParameter: parameter));
                }
                image.VerticalOptions = LayoutOptions.Center;
                image.HorizontalOptions = LayoutOptions.Center;
                return image;
            }

            /// <summary>
            /// Page resources take precedence over application resources. If neither holds the key,
            /// it throws when the template is built, which stops the row from rendering without its
            /// converter.
            /// </summary>
            private object FindResource(string key) {
                object value;
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out value))
                    return value;
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                    return value;
                throw new InvalidOperationException("StaticResource not found for key " + key);
            }
        }
    }
}
