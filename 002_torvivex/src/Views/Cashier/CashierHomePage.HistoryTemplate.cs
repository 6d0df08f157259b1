/*
 * Builds the history list row for the cashier home page in code. The row is a one-row grid with
 * six star-sized columns. It holds a date badge, an amount, a type and a reference, and each
 * label's text is bound to a property of the row's data item. The date and amount converters are
 * looked up by key through FindStaticResource, which checks the page's resources before the
 * application's. The returned cell holds no data itself, and its bindings resolve once a
 * BindingContext is assigned to it.
 */
namespace torvivex.Views.Cashier {
    using Xamarin.Forms.Xaml;
    
    
    public partial class CashierHomePage : global::Xamarin.Forms.ContentPage {
        
        /// <summary>
        /// Each call builds a new grid and cell, so no view instances are shared between rows.
        /// </summary>
        private global::Xamarin.Forms.ViewCell CreateHistoryItemCell() {
            global::Xamarin.Forms.Grid grid = new global::Xamarin.Forms.Grid();
            grid.ColumnSpacing = 0d;
            grid.RowSpacing = 0d;
            grid.Padding = new global::Xamarin.Forms.Thickness(0d);
            // The star weights 1+20+32+15+31+1 add up to 100, so each weight is a percentage of
            // the row width. For example, the amount column gets 32%. Columns 0 and 5 hold no
            // children and act as 1% side margins.
            grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(1, global::Xamarin.Forms.GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(20, global::Xamarin.Forms.GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(32, global::Xamarin.Forms.GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(15, global::Xamarin.Forms.GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(31, global::Xamarin.Forms.GridUnitType.Star) });
            grid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(1, global::Xamarin.Forms.GridUnitType.Star) });
            // There is only one row, and every child below is placed in row 0.
            grid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = global::torvivex.UtilityClasses.AnimationCLS.DHistoryListRowHeight });
            
            global::Xamarin.Forms.Image dateBackground = new global::Xamarin.Forms.Image();
            // The image is resolved from the name "date_bg" through ImageSourceConverter, the same
            // way a XAML string attribute would be.
            dateBackground.Source = ((global::Xamarin.Forms.ImageSource)(new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("date_bg")));
            dateBackground.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            dateBackground.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            dateBackground.WidthRequest = global::torvivex.UtilityClasses.AnimationCLS.DashDateBGWidth;
            dateBackground.HeightRequest = global::torvivex.UtilityClasses.AnimationCLS.DashDateBGHeight;
            // The background shares column 1 with dateLabel. It is added first so that it is drawn
            // beneath the label.
            grid.Children.Add(dateBackground, 1, 0);
            
            global::Xamarin.Forms.Label dateLabel = new global::Xamarin.Forms.Label();
            dateLabel.TextColor = global::Xamarin.Forms.Color.White;
            dateLabel.FontSize = global::torvivex.App.DefaultFontSize10;
            dateLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding {
                // The converter is fetched when the cell is built. If the key is not found, null
                // is used and the binding shows DATE without conversion.
                Converter = ((global::Xamarin.Forms.IValueConverter)(this.FindStaticResource("dateTimeToDateConverter"))),
                Path = "DATE",
            });
            dateLabel.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            dateLabel.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            grid.Children.Add(dateLabel, 1, 0);
            
            global::Xamarin.Forms.Label amountLabel = new global::Xamarin.Forms.Label();
            amountLabel.FontSize = global::torvivex.App.DefaultFontSize12;
            amountLabel.TextColor = global::Xamarin.Forms.Color.White;
            amountLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding {
                // The literal string "CurrencySymbol" is passed to the converter as its parameter.
                // How that parameter is used depends on the converter.
                Converter = ((global::Xamarin.Forms.IValueConverter)(this.FindStaticResource("CurrencyConverter"))),
                ConverterParameter = "CurrencySymbol",
                Path = "Amount",
            });
            amountLabel.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            amountLabel.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.CenterAndExpand;
            grid.Children.Add(amountLabel, 2, 0);
            
            global::Xamarin.Forms.Label typeLabel = new global::Xamarin.Forms.Label();
            typeLabel.FontSize = global::torvivex.App.DefaultFontSize12;
            typeLabel.TextColor = global::Xamarin.Forms.Color.White;
            // With no converter set, the TYPE value is shown using the binding's default
            // conversion to text.
            typeLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding {
                Path = "TYPE",
            });
            typeLabel.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            typeLabel.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.StartAndExpand;
            grid.Children.Add(typeLabel, 3, 0);
            
            global::Xamarin.Forms.Label referenceLabel = new global::Xamarin.Forms.Label();
            referenceLabel.FontSize = global::torvivex.App.DefaultFontSize12;
            referenceLabel.TextColor = global::Xamarin.Forms.Color.White;
            referenceLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding {
                Path = "REFERENCE",
            });
            referenceLabel.VerticalOptions = global::Xamarin.Forms.LayoutOptions.Center;
            referenceLabel.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.StartAndExpand;
            grid.Children.Add(referenceLabel, 4, 0);
            
            global::Xamarin.Forms.ViewCell cell = new global::Xamarin.Forms.ViewCell();
            cell.View = grid;
            return cell;
        }
        
        /// <summary>
        /// Mimics a StaticResource lookup, but only checks two places: the page's Resources and
        /// then Application.Current.Resources. Unlike a XAML lookup, it returns null instead of
        /// throwing when the key is missing.
        /// </summary>
        private object FindStaticResource(string key) {
            object value;
            if (this.Resources != null && this.Resources.TryGetValue(key, out value)) {
                return value;
            }
            // Application.Current and its Resources are null-checked so that a missing application
            // falls through to the null result.
            if (global::Xamarin.Forms.Application.Current != null && global::Xamarin.Forms.Application.Current.Resources != null && global::Xamarin.Forms.Application.Current.Resources.TryGetValue(key, out value)) {
                return value;
            }
            return null;
        }
    }
}
