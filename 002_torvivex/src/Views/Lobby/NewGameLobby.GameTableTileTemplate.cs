/*
 * Builds the visual tree for one game-table tile in the new-game lobby: a 4-by-4 grid with a
 * full-size background image under labels and icons that are bound to the tile's data item. Each
 * call to LoadDataTemplate creates a fresh Grid, so tiles never share child views. Bindings with a
 * path resolve against whatever binding context the tile later receives. Three of them use
 * converters looked up by key through FindResource, which searches the parent resource providers
 * before the application-wide dictionary and throws if the key is nowhere.
 */
using System;
using System.Collections.Generic;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.Lobby
{
    public partial class NewGameLobby : ContentPage, IDisposable
    {
        private sealed partial class GameTableTileTemplate
        {
            /// <summary>
            /// Returns a new, unparented Grid on every call, and FindResource runs on every call
            /// too, so every converter key must already be resolvable whenever a tile is built.
            /// </summary>
            internal object LoadDataTemplate()
            {
                {
                    var tileGrid = new Grid();
                    // Gives each tile its own name scope, so names registered inside one tile
                    // cannot collide with those of another tile built by this same method.
                    Xamarin.Forms.Internals.NameScope.SetNameScope(tileGrid, new Xamarin.Forms.Internals.NameScope());
                    // Zero margin, padding and spacing let the rows and columns add up exactly to
                    // the size given to the background image.
                    tileGrid.Margin = new Thickness(0, 0, 0, 0);
                    tileGrid.Padding = new Thickness(0, 0, 0, 0);
                    tileGrid.RowSpacing = 0;
                    tileGrid.ColumnSpacing = 0;
                    {
                        // Four fixed rows of 67.5 each total 270, the same height the background
                        // image gets, so the rows cut the image into even bands.
                        var _rowdefinition1 = new RowDefinition();
                        _rowdefinition1.SetValue(BiDi.RowHeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("67.5"));
                        tileGrid.RowDefinitions.Add(_rowdefinition1);
                        var _rowdefinition2 = new RowDefinition();
                        _rowdefinition2.SetValue(BiDi.RowHeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("67.5"));
                        tileGrid.RowDefinitions.Add(_rowdefinition2);
                        var _rowdefinition3 = new RowDefinition();
                        _rowdefinition3.SetValue(BiDi.RowHeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("67.5"));
                        tileGrid.RowDefinitions.Add(_rowdefinition3);
                        var _rowdefinition4 = new RowDefinition();
                        _rowdefinition4.SetValue(BiDi.RowHeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("67.5"));
                        tileGrid.RowDefinitions.Add(_rowdefinition4);
                    }
                    {
                        // Star widths 20/20/40/20 share the width in proportion: at 492 wide they
                        // come to 98.4, 98.4, 196.8 and 98.4. Columns 1 and 2, which hold all the
                        // text and icons, therefore cover the middle 60 percent.
                        var _columndefinition1 = new ColumnDefinition();
                        _columndefinition1.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("20*"));
                        tileGrid.ColumnDefinitions.Add(_columndefinition1);
                        var _columndefinition2 = new ColumnDefinition();
                        _columndefinition2.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("20*"));
                        tileGrid.ColumnDefinitions.Add(_columndefinition2);
                        var _columndefinition3 = new ColumnDefinition();
                        _columndefinition3.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("40*"));
                        tileGrid.ColumnDefinitions.Add(_columndefinition3);
                        var _columndefinition4 = new ColumnDefinition();
                        _columndefinition4.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("20*"));
                        tileGrid.ColumnDefinitions.Add(_columndefinition4);
                    }
                    {
                        // Added first, so it is drawn under every later child; spanning all four
                        // rows and columns puts it behind the whole tile.
                        var background = new Image();
                        background.SetValue(Grid.RowProperty, 0);
                        background.SetValue(Grid.RowSpanProperty, 4);
                        background.SetValue(Grid.ColumnProperty, 0);
                        background.SetValue(Grid.ColumnSpanProperty, 4);
                        // The image is picked from the item's GameID by the converter resource; if
                        // that key cannot be found, FindResource throws and the tile is not built.
                        background.SetBinding(Image.SourceProperty, new Binding("GameID",
                            converter: (IValueConverter)FindResource("GameIDToGameBGImageConverter")));
                        // 492 by 270 matches the grid's total row height, so the image fills the
                        // tile.
                        background.SetValue(BiDi.WidthProperty, 492d);
                        background.SetValue(BiDi.HeightProperty, 270d);
                        tileGrid.Children.Add(background);
                    }
                    {
                        // The table name spans columns 1 and 2 of the top row. It is aligned to
                        // the row's bottom edge and then pushed 15 units further down, toward the
                        // boot line.
                        var tableNameLabel = new Label();
                        tableNameLabel.SetValue(Grid.RowProperty, 0);
                        tableNameLabel.SetValue(Grid.ColumnProperty, 1);
                        tableNameLabel.SetValue(Grid.ColumnSpanProperty, 2);
                        tableNameLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        tableNameLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        // Tail truncation keeps a long table name to the label's width instead of
                        // letting it run past the centre columns.
                        tableNameLabel.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
                        tableNameLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                        tableNameLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.End);
                        tableNameLabel.SetValue(BiDi.TranslationYProperty, 15d);
                        tableNameLabel.SetValue(Label.PaddingProperty, new Thickness(0, 0, 0, 0));
                        tableNameLabel.SetValue(View.MarginProperty, new Thickness(0, 0, 0, 0));
                        {
                            // The text goes through a single Span so the font family, size and
                            // white colour apply to the bound TableName; the FormattedString is
                            // what the label displays.
                            var tableNameSpan = new Span();
                            tableNameSpan.SetValue(Span.FontFamilyProperty, "RobotoRegular");
                            tableNameSpan.SetBinding(Span.TextProperty, new Binding("TableName"));
                            tableNameSpan.SetValue(Span.FontSizeProperty, App.DefaultFontSize16);
                            tableNameSpan.SetValue(Span.TextColorProperty, Color.White);
                            var tableNameText = new FormattedString();
                            tableNameText.Spans.Add(tableNameSpan);
                            tableNameLabel.SetValue(Label.FormattedTextProperty, tableNameText);
                        }
                        tileGrid.Children.Add(tableNameLabel);
                    }
                    {
                        var bootLabel = new Label();
                        bootLabel.SetValue(Grid.RowProperty, 1);
                        bootLabel.SetValue(Grid.ColumnProperty, 1);
                        bootLabel.SetValue(Grid.ColumnSpanProperty, 2);
                        bootLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        bootLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        bootLabel.SetValue(BiDi.TranslationYProperty, 7d);
                        bootLabel.SetValue(Label.TextColorProperty, Color.White);
                        // The Blinds value passes through the converter first, and the converter's
                        // result then fills {0}, so the text always begins with "Boot : ".
                        bootLabel.SetBinding(Label.TextProperty, new Binding("Blinds",
                            converter: (IValueConverter)FindResource("BigNumberToKMBConverter"),
                            stringFormat: "Boot : {0}"));
                        bootLabel.SetValue(Label.FontSizeProperty, App.DefaultFontSize13);
                        tileGrid.Children.Add(bootLabel);
                    }
                    {
                        var playerIcon = new Image();
                        playerIcon.SetValue(Grid.RowProperty, 2);
                        playerIcon.SetValue(Grid.ColumnProperty, 1);
                        // A binding with a Source and no path yields the source object itself, so
                        // this icon shows the same image on every tile whatever the item is.
                        playerIcon.SetBinding(Image.SourceProperty, new Binding
                        {
                            Source = UtilityClasses.AnimationCLS.Image_User1,
                        });
                        // The icon is pushed to the right edge of column 1 and the count label to
                        // the left edge of column 2, which keeps the two side by side across the
                        // column boundary.
                        playerIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                        playerIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                        playerIcon.SetValue(BiDi.WidthProperty, 36d);
                        playerIcon.SetValue(BiDi.HeightProperty, 36d);
                        tileGrid.Children.Add(playerIcon);
                    }
                    {
                        var playersLabel = new Label();
                        playersLabel.SetValue(Grid.RowProperty, 2);
                        playersLabel.SetValue(Grid.ColumnProperty, 2);
                        playersLabel.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        playersLabel.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        playersLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                        playersLabel.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                        playersLabel.SetValue(Label.TextColorProperty, new Color(0.3803921639919281, 1, 0, 1));
                        // AvlPlayers is shown as it is, with no converter or format string.
                        playersLabel.SetBinding(Label.TextProperty, new Binding("AvlPlayers"));
                        playersLabel.SetValue(Label.FontSizeProperty, App.DefaultFontSize12);
                        // The 20-unit shift moves the count right, away from the icon.
                        playersLabel.SetValue(BiDi.TranslationXProperty, 20d);
                        tileGrid.Children.Add(playersLabel);
                    }
                    {
                        var gameTypeIcon = new Image();
                        gameTypeIcon.SetValue(Grid.RowProperty, 3);
                        gameTypeIcon.SetValue(Grid.ColumnProperty, 1);
                        gameTypeIcon.SetValue(Grid.ColumnSpanProperty, 2);
                        // The bottom-row icon comes from the GameVariant value through its
                        // converter resource and is centred across columns 1 and 2.
                        gameTypeIcon.SetBinding(Image.SourceProperty, new Binding("GameVariant",
                            converter: (IValueConverter)FindResource("GameVariantNameToGameTypeIconConverter")));
                        gameTypeIcon.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                        gameTypeIcon.SetValue(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand);
                        // The icon has a fixed size of 117 by 47.3 and is raised 10 units into the
                        // row above.
                        gameTypeIcon.SetValue(BiDi.HeightProperty, 47.30);
                        gameTypeIcon.SetValue(BiDi.WidthProperty, (double)117);
                        gameTypeIcon.SetValue(BiDi.TranslationYProperty, (double)(-10));
                        tileGrid.Children.Add(gameTypeIcon);
                    }
                    return tileGrid;
                }
            }

            /// <summary>
            /// Returns the first match found: first the entries of parentValues in order, then
            /// Application.Current.Resources. When a key exists at several levels, the earliest
            /// parent entry wins.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var value in parentValues)
                {
                    // Entries that are not resource providers, or whose resources have not been
                    // created, are skipped without being searched.
                    if (value is IResourcesProvider provider && provider.IsResourcesCreated
                        && provider.Resources.TryGetValue(key, out var resource))
                        return resource;
                }
                // When there is no current application, this step is skipped and the lookup falls
                // through to the exception.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appResource))
                    return appResource;
                // Nothing here catches this, so a missing key ends LoadDataTemplate with this
                // exception, which names the key.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
