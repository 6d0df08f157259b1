namespace torvivex.Views.Cashier {
    
    
    public partial class CashierHomePage : global::Xamarin.Forms.ContentPage {
        
        private sealed partial class yp {
            
            /// <summary>
            /// Builds one transaction row as a grid of four white labels over a divider. Resources
            /// are looked up for every row built.
            /// </summary>
            internal object LoadDataTemplate() {
                {
                    global::Xamarin.Forms.Label typeLabel = new global::Xamarin.Forms.Label();
                    global::Xamarin.Forms.Label amountLabel = new global::Xamarin.Forms.Label();
                    global::Xamarin.Forms.Label dateLabel = new global::Xamarin.Forms.Label();
                    global::Xamarin.Forms.Label referenceLabel = new global::Xamarin.Forms.Label();
                    global::Xamarin.Forms.BoxView separator = new global::Xamarin.Forms.BoxView();
                    global::Xamarin.Forms.Grid grid = new global::Xamarin.Forms.Grid();
                    // Three star columns share the width left after the fixed 60-unit date column
                    // in the ratio 20:20:35. For example, with 360 units there are 300 left,
                    // giving 80, 80, 60 and 140.
                    grid.SetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty, new global::Xamarin.Forms.ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("20*,20*,60,35*"));
                    grid.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(2D));
                    // There is a single star row, so every child sits in row 0. A child whose row
                    // is not set defaults to row 0.
                    grid.SetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty, new global::Xamarin.Forms.RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("55*"));
                    typeLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 0);
                    typeLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("TYPE"));
                    typeLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, 11D);
                    typeLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(1D, 1D, 1D, 1D));
                    typeLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                    typeLabel.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                    grid.Children.Add(typeLabel);
                    amountLabel.SetValue(global::Xamarin.Forms.Grid.RowProperty, 0);
                    amountLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
                    // Both converters are resolved once per template instance before their
                    // bindings are created; the cast fails at once if the resource is not an
                    // IValueConverter.
                    global::Xamarin.Forms.IValueConverter currencyConverter = (global::Xamarin.Forms.IValueConverter)FindResource("CurrencyConverter");
                    // The converter parameter is the literal text "CurrencySymbol", not a bound
                    // value, so any symbol lookup happens inside the converter.
                    amountLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Amount", converter: currencyConverter, converterParameter: "CurrencySymbol"));
                    amountLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(1D, 1D, 1D, 1D));
                    amountLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, 11D);
                    amountLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                    amountLabel.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                    grid.Children.Add(amountLabel);
                    dateLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
                    global::Xamarin.Forms.IValueConverter dateConverter = (global::Xamarin.Forms.IValueConverter)FindResource("utcdateTimeToDateConverter");
                    // The converter runs before stringFormat, so it must return a DateTime for the
                    // custom format to apply. The colon is escaped because it is a time separator
                    // in custom formats. A value of 14:05 on 3 March 2024 shows as "Mar 03, 2024 -
                    // 02:05 PM" in an English culture.
                    dateLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("DATE", converter: dateConverter, stringFormat: "{0:MMM dd, yyyy - hh\\:mm tt}"));
                    dateLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, 10D);
                    dateLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(1D, 1D, 1D, 1D));
                    dateLabel.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                    grid.Children.Add(dateLabel);
                    referenceLabel.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 3);
                    referenceLabel.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("REFERENCE"));
                    referenceLabel.SetValue(global::Xamarin.Forms.Label.FontSizeProperty, 10D);
                    referenceLabel.SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(1D, 1D, 1D, 1D));
                    // The reference text is capped at three lines so a long note cannot make the
                    // row grow without limit.
                    referenceLabel.SetValue(global::Xamarin.Forms.Label.MaxLinesProperty, 3);
                    referenceLabel.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
                    referenceLabel.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
                    grid.Children.Add(referenceLabel);
                    // The separator shares row 0 with the labels and spans all four columns. End
                    // alignment pins it to the bottom of the row, so it draws under the text
                    // instead of taking a row of its own.
                    separator.SetValue(global::Xamarin.Forms.VisualElement.HeightRequestProperty, 1D);
                    separator.SetValue(global::Xamarin.Forms.VisualElement.OpacityProperty, 0.7D);
                    separator.SetValue(global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.DarkSlateGray);
                    separator.SetValue(global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
                    separator.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
                    grid.Children.Add(separator);
                    return grid;
                }
            }
            
            /// <summary>
            /// Looks up a StaticResource by key, trying each entry of parentValues in order, first
            /// as a VisualElement's resources and then as an Application's, and falling back to
            /// Application.Current. The first match wins, so a key defined nearer the start of
            /// parentValues shadows the same key further on or at application level.
            /// </summary>
            private object FindResource(string key) {
                object value;
                if (parentValues != null) {
                    foreach (object parent in parentValues) {
                        global::Xamarin.Forms.VisualElement element = parent as global::Xamarin.Forms.VisualElement;
                        if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value)) {
                            return value;
                        }
                        global::Xamarin.Forms.Application application = parent as global::Xamarin.Forms.Application;
                        if (application != null && application.Resources != null && application.Resources.TryGetValue(key, out value)) {
                            return value;
                        }
                    }
                }
                global::Xamarin.Forms.Application current = global::Xamarin.Forms.Application.Current;
                if (current != null && current.Resources != null && current.Resources.TryGetValue(key, out value)) {
                    return value;
                }
                // A missing key is an error rather than a null result, so a converter that is
                // renamed or removed fails when the row template is built, not later when a
                // binding runs.
                throw new global::System.Collections.Generic.KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
