/*
 * Builds the list-row cell for one lobby game table in code: a RippleViewCell holding a two-row,
 * five-column grid whose children bind to properties of the row's binding context.
 * LoadDataTemplate creates the cell and all of its children. CreateFeatureIcon makes the small
 * flag icons in the lower left, and FindStaticResource looks up value converters, searching the
 * parentValues elements first and the application resources second. Fixed artwork comes from
 * static AnimationCLS members. Text, colors, icons, visibility and progress come from bindings
 * such as TableName, GameVariant, Blinds and MaxPlayers.
 */
namespace torvivex.Views.Lobby {
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class NewGameLobby : Xamarin.Forms.ContentPage, System.IDisposable {

        private sealed partial class GameTableRowTemplate {

            /// <summary>
            /// Each call builds a new cell with new controls, so no row shares a control with
            /// another row. If any converter key cannot be found, the method throws before it
            /// returns a cell.
            /// </summary>
            internal object LoadDataTemplate() {
                torvivex.NativeControls.RippleViewCell cell = new torvivex.NativeControls.RippleViewCell();
                // Gives the cell its own name scope, so names registered beneath it resolve inside
                // this row only.
                Xamarin.Forms.Internals.NameScope.SetNameScope(cell, new Xamarin.Forms.Internals.NameScope());

                Grid rowGrid = new Grid();
                rowGrid.RowSpacing = 1d;
                rowGrid.ColumnSpacing = 0d;
                rowGrid.BackgroundColor = Color.Transparent;
                rowGrid.Margin = new Thickness(2d, 4d, 2d, 4d);
                // The star weights 40, 15, 20, 7 and 18 add up to 100, and column spacing is 0, so
                // each column gets that percentage of the width. At 400 units wide the columns are
                // 160, 60, 80, 28 and 72.
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40d, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15d, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20d, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(7d, GridUnitType.Star) });
                rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(18d, GridUnitType.Star) });
                RowDefinition topRow = new RowDefinition();
                // The top row is a fixed 96 units and the bottom row a fixed 89 units, with
                // RowSpacing of 1 between them.
                topRow.SetValue(BiDi.RowHeightProperty, new GridLength(96d));
                rowGrid.RowDefinitions.Add(topRow);
                RowDefinition bottomRow = new RowDefinition();
                bottomRow.SetValue(BiDi.RowHeightProperty, new GridLength(89d));
                rowGrid.RowDefinitions.Add(bottomRow);

                Image background = new Image();
                Grid.SetColumn(background, 0);
                Grid.SetRow(background, 0);
                // The "." path with an explicit source binds to the newrowbg value itself rather
                // than to the row's context, so every row shows the same background.
                background.SetBinding(Image.SourceProperty, new Binding(".", source: torvivex.UtilityClasses.AnimationCLS.newrowbg));
                // Spans both rows and all five columns. It is added first so that the later
                // children draw over it.
                Grid.SetRowSpan(background, 2);
                Grid.SetColumnSpan(background, 5);
                background.Aspect = Aspect.Fill;
                background.HorizontalOptions = LayoutOptions.FillAndExpand;
                background.VerticalOptions = LayoutOptions.FillAndExpand;
                rowGrid.Children.Add(background);

                Label tableNameLabel = new Label();
                Grid.SetRow(tableNameLabel, 0);
                Grid.SetColumn(tableNameLabel, 0);
                tableNameLabel.LineBreakMode = LineBreakMode.TailTruncation;
                tableNameLabel.SetBinding(Label.TextProperty, new Binding("TableName"));
                tableNameLabel.FontSize = App.DefaultFontSize14;
                // The color comes from ColorCode through the TableNameColor converter, which is
                // looked up once while the template is built.
                tableNameLabel.SetBinding(Label.TextColorProperty, new Binding("ColorCode", converter: (IValueConverter)FindStaticResource("TableNameColor")));
                tableNameLabel.VerticalOptions = LayoutOptions.Center;
                tableNameLabel.SetValue(BiDi.MarginProperty, new Thickness(20d, 10d, 0d, 0d));
                rowGrid.Children.Add(tableNameLabel);

                Image gameTypeIcon = new Image();
                Grid.SetRow(gameTypeIcon, 0);
                Grid.SetRowSpan(gameTypeIcon, 2);
                Grid.SetColumn(gameTypeIcon, 1);
                // The GameVariantNameToGameTypeIconConverter turns GameVariant into an icon. The
                // icon fills column 1 across both rows and is centered vertically at 117 by 47.3.
                gameTypeIcon.SetBinding(Image.SourceProperty, new Binding("GameVariant", converter: (IValueConverter)FindStaticResource("GameVariantNameToGameTypeIconConverter")));
                gameTypeIcon.HorizontalOptions = LayoutOptions.CenterAndExpand;
                gameTypeIcon.VerticalOptions = LayoutOptions.Center;
                gameTypeIcon.SetValue(BiDi.HeightProperty, 47.3d);
                gameTypeIcon.SetValue(BiDi.WidthProperty, 117d);
                rowGrid.Children.Add(gameTypeIcon);

                StackLayout featureStack = new StackLayout();
                featureStack.Orientation = StackOrientation.Horizontal;
                Grid.SetRow(featureStack, 1);
                Grid.SetColumn(featureStack, 0);
                featureStack.Spacing = 5d;
                featureStack.Margin = new Thickness(10d, 0d, 0d, 0d);
                featureStack.FlowDirection = FlowDirection.MatchParent;
                // Icons appear left to right in this order. Each one is bound to a boolean on the
                // row's context and is hidden when that value is false.
                featureStack.Children.Add(CreateFeatureIcon(torvivex.UtilityClasses.AnimationCLS.Image_Badbeat, "IsBadBeatJackpot"));
                featureStack.Children.Add(CreateFeatureIcon(torvivex.UtilityClasses.AnimationCLS.Image_Private, "IsPassword"));
                featureStack.Children.Add(CreateFeatureIcon(torvivex.UtilityClasses.AnimationCLS.Image_Anonymous, "IsAnonymous"));
                featureStack.Children.Add(CreateFeatureIcon(torvivex.UtilityClasses.AnimationCLS.Image_Runittwice, "IsRITTable"));
                featureStack.Children.Add(CreateFeatureIcon(torvivex.UtilityClasses.AnimationCLS.Image_Fast, "IsFast"));
                featureStack.Children.Add(CreateFeatureIcon(torvivex.UtilityClasses.AnimationCLS.Image_Turbo, "IsTourbo"));
                // A null path adds no IsVisible binding, so the waiting icon always shows. The
                // WaitingPlrs count label follows it, and then the bomb pot icon.
                featureStack.Children.Add(CreateFeatureIcon(torvivex.UtilityClasses.AnimationCLS.Image_Waiting, null));

                Label waitingLabel = new Label();
                waitingLabel.SetBinding(Label.TextProperty, new Binding("WaitingPlrs"));
                waitingLabel.TextColor = new Color(0.615686297416687d, 0.7176470756530762d, 0.843137264251709d, 1d);
                waitingLabel.HorizontalOptions = LayoutOptions.Center;
                waitingLabel.VerticalOptions = LayoutOptions.Center;
                waitingLabel.FontSize = App.DefaultFontSize13;
                featureStack.Children.Add(waitingLabel);

                featureStack.Children.Add(CreateFeatureIcon(torvivex.UtilityClasses.AnimationCLS.Image_BombPot, "IsBombPot"));
                rowGrid.Children.Add(featureStack);

                Grid blindsGrid = new Grid();
                Grid.SetRow(blindsGrid, 0);
                Grid.SetRowSpan(blindsGrid, 2);
                Grid.SetColumn(blindsGrid, 2);
                // Spans columns 2 and 3, which is 20 + 7 = 27% of the width, across both rows. Its
                // only child goes into the Auto column 0.
                Grid.SetColumnSpan(blindsGrid, 2);
                blindsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                blindsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                blindsGrid.ColumnSpacing = 5d;
                blindsGrid.HorizontalOptions = LayoutOptions.CenterAndExpand;
                blindsGrid.VerticalOptions = LayoutOptions.CenterAndExpand;

                Span blindsSpan = new Span();
                blindsSpan.FontFamily = "RobotoRegular";
                // StringFormat is applied to whatever BigNumberToKMBConverter returns for Blinds,
                // not to the raw Blinds value.
                blindsSpan.SetBinding(Span.TextProperty, new Binding("Blinds", converter: (IValueConverter)FindStaticResource("BigNumberToKMBConverter"), stringFormat: "{0:F2}"));
                blindsSpan.FontSize = App.DefaultFontSize13;
                blindsSpan.TextColor = Color.White;
                blindsSpan.FontAttributes = FontAttributes.None;
                FormattedString blindsText = new FormattedString();
                blindsText.Spans.Add(blindsSpan);
                Label blindsLabel = new Label();
                blindsLabel.FormattedText = blindsText;
                blindsGrid.Children.Add(blindsLabel);
                rowGrid.Children.Add(blindsGrid);

                torvivex.NativeControls.NativeProgressbar seatsProgress = new torvivex.NativeControls.NativeProgressbar();
                Grid.SetRow(seatsProgress, 0);
                Grid.SetRowSpan(seatsProgress, 2);
                Grid.SetColumn(seatsProgress, 4);
                // The bar's range is MaxPlayers and its value is AvlPlayers. It shares column 4
                // with playersLabel, which is added after it and so draws on top.
                seatsProgress.SetBinding(torvivex.NativeControls.NativeProgressbar.MaxValueProperty, new Binding("MaxPlayers"));
                seatsProgress.SetBinding(torvivex.NativeControls.NativeProgressbar.ProgressValueProperty, new Binding("AvlPlayers"));
                rowGrid.Children.Add(seatsProgress);

                Label playersLabel = new Label();
                Grid.SetRow(playersLabel, 0);
                Grid.SetRowSpan(playersLabel, 2);
                Grid.SetColumn(playersLabel, 4);
                // Unlike the converter lookups, a dynamic resource does not throw when the key is
                // missing, and the label picks up later changes to the style.
                playersLabel.SetDynamicResource(VisualElement.StyleProperty, "LobbyTableStatuslabelStyle");
                Span playersSpan = new Span();
                playersSpan.FontFamily = "RobotoRegular";
                playersSpan.SetBinding(Span.TextProperty, new Binding("Players"));
                playersSpan.FontSize = App.DefaultFontSize12;
                playersSpan.FontAttributes = FontAttributes.Bold;
                FormattedString playersText = new FormattedString();
                playersText.Spans.Add(playersSpan);
                playersLabel.FormattedText = playersText;
                rowGrid.Children.Add(playersLabel);

                // The whole grid becomes the cell's view. The caller receives the cell typed as
                // object.
                cell.View = rowGrid;
                return cell;
            }

            /// <summary>
            /// Every icon is 36 by 36 and centered. Its Source is bound to the given ImageSource
            /// object directly, not to the row's context. A non-null visibilityPath names the
            /// context property that controls IsVisible.
            /// </summary>
            private static Image CreateFeatureIcon(ImageSource source, string visibilityPath) {
                Image icon = new Image();
                icon.SetBinding(Image.SourceProperty, new Binding(".", source: source));
                icon.SetValue(BiDi.WidthProperty, 36d);
                icon.SetValue(BiDi.HeightProperty, 36d);
                icon.HorizontalOptions = LayoutOptions.Center;
                icon.VerticalOptions = LayoutOptions.Center;
                if (visibilityPath != null) {
                    icon.SetBinding(VisualElement.IsVisibleProperty, new Binding(visibilityPath));
                }
                return icon;
            }

            /// <summary>
            /// Walks parentValues in order and returns the value from the first VisualElement whose
            /// Resources contain the key, skipping entries that are not VisualElements. If none has
            /// it, Application.Current.Resources is checked. So when a page earlier in parentValues
            /// and the application both define TableNameColor, the page's converter is used.
            /// </summary>
            private object FindStaticResource(string key) {
                object value;
                foreach (object parent in parentValues) {
                    VisualElement element = parent as VisualElement;
                    if (element != null && element.Resources != null && element.Resources.TryGetValue(key, out value)) {
                        return value;
                    }
                }
                if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value)) {
                    return value;
                }
                // Reached only when neither the parents nor the application define the key, so
                // building the template fails with the missing key in the message.
                throw new InvalidOperationException(string.Format("StaticResource not found for key {0}", key));
            }
        }
    }
}
