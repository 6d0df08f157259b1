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
            /// Builds one lobby tile: a 4x4 grid with the background image under every cell, then
            /// the table name, the boot amount, the player icon and count, and the variant icon
            /// placed over it. Each call returns a new Grid with its own name scope, so tiles share
            /// no element instances.
            /// </summary>
            internal object LoadDataTemplate()
            {
                {
                    var _gridCT = new Grid();
                    var nameScope = new Xamarin.Forms.Internals.NameScope();
                    Xamarin.Forms.Internals.NameScope.SetNameScope(_gridCT, nameScope);
                    _gridCT.Margin = new Thickness(0, 0, 0, 0);
                    _gridCT.Padding = new Thickness(0, 0, 0, 0);
                    _gridCT.RowSpacing = 0;
                    _gridCT.ColumnSpacing = 0;
                    {
                        var _rowdefinition1 = new RowDefinition();
                        // The four rows are a fixed 67.5 each, giving 270 in total. That matches
                        // the 270 height given to the background image, so the picture exactly
                        // fills the tile height.
                        _rowdefinition1.SetValue(BiDi.RowHeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("67.5"));
                        _gridCT.RowDefinitions.Add(_rowdefinition1);
                        var _rowdefinition2 = new RowDefinition();
                        _rowdefinition2.SetValue(BiDi.RowHeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("67.5"));
                        _gridCT.RowDefinitions.Add(_rowdefinition2);
                        var _rowdefinition3 = new RowDefinition();
                        _rowdefinition3.SetValue(BiDi.RowHeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("67.5"));
                        _gridCT.RowDefinitions.Add(_rowdefinition3);
                        var _rowdefinition4 = new RowDefinition();
                        _rowdefinition4.SetValue(BiDi.RowHeightProperty, new GridLengthTypeConverter().ConvertFromInvariantString("67.5"));
                        _gridCT.RowDefinitions.Add(_rowdefinition4);
                    }
                    {
                        var _columndefinition1 = new ColumnDefinition();
                        // The star widths 20/20/40/20 split the width into fifths. Columns 1 and 2
                        // together take 60% of the width, and that span holds the name, boot and
                        // variant icon.
                        _columndefinition1.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("20*"));
                        _gridCT.ColumnDefinitions.Add(_columndefinition1);
                        var _columndefinition2 = new ColumnDefinition();
                        _columndefinition2.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("20*"));
                        _gridCT.ColumnDefinitions.Add(_columndefinition2);
                        var _columndefinition3 = new ColumnDefinition();
                        _columndefinition3.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("40*"));
                        _gridCT.ColumnDefinitions.Add(_columndefinition3);
                        var _columndefinition4 = new ColumnDefinition();
                        _columndefinition4.SetValue(ColumnDefinition.WidthProperty, new GridLengthTypeConverter().ConvertFromInvariantString("20*"));
                        _gridCT.ColumnDefinitions.Add(_columndefinition4);
                    }
                    {
                        var _image1 = new Image();
                        _image1.SetValue(Grid.RowProperty, 0);
                        // Spanning all four rows and columns and being added first keeps the
                        // background behind every later child. Grid children are drawn in the
                        // order they are added.
                        _image1.SetValue(Grid.RowSpanProperty, 4);
                        _image1.SetValue(Grid.ColumnProperty, 0);
                        _image1.SetValue(Grid.ColumnSpanProperty, 4);
                        _image1.SetBinding(Image.SourceProperty, new Binding("GameID",
                            converter: (IValueConverter)FindResource("GameIDToGameBGImageConverter")));
                        // The width and height of 492 by 270 are requests on the image, and the
                        // grid cells still decide the final size.
                        _image1.SetValue(BiDi.WidthProperty, (double)(int)(492));
                        _image1.SetValue(BiDi.HeightProperty, (double)(int)(270));
                        _gridCT.Children.Add(_image1);
                    }
                    {
                        var _label2 = new Label();
                        _label2.SetValue(Grid.RowProperty, 0);
                        _label2.SetValue(Grid.ColumnProperty, 1);
                        _label2.SetValue(Grid.ColumnSpanProperty, 2);
                        _label2.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        _label2.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        // Tail truncation keeps a long table name on one line within the two
                        // middle columns.
                        _label2.SetValue(Label.LineBreakModeProperty, LineBreakMode.TailTruncation);
                        _label2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Center);
                        _label2.SetValue(View.VerticalOptionsProperty, LayoutOptions.End);
                        // The name is pinned to the bottom of row 0 and then shifted down 15,
                        // which puts it close to the boot line. The boot line in turn is shifted
                        // down 7.
                        _label2.SetValue(BiDi.TranslationYProperty, (double)(int)(15));
                        _label2.SetValue(Label.PaddingProperty, new Thickness(0, 0, 0, 0));
                        _label2.SetValue(View.MarginProperty, new Thickness(0, 0, 0, 0));
                        {
                            var _span1 = new Span();
                            _span1.SetValue(Span.FontFamilyProperty, "RobotoRegular");
                            _span1.SetBinding(Span.TextProperty, new Binding("TableName"));
                            _span1.SetValue(Span.FontSizeProperty, (double)App.DefaultFontSize16);
                            _span1.SetValue(Span.TextColorProperty, Color.White);
                            var _formattedstring1 = new FormattedString();
                            _formattedstring1.Spans.Add(_span1);
                            _label2.SetValue(Label.FormattedTextProperty, _formattedstring1);
                        }
                        _gridCT.Children.Add(_label2);
                    }
                    {
                        var _label3 = new Label();
                        _label3.SetValue(Grid.RowProperty, 1);
                        _label3.SetValue(Grid.ColumnProperty, 1);
                        _label3.SetValue(Grid.ColumnSpanProperty, 2);
                        _label3.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        _label3.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        _label3.SetValue(BiDi.TranslationYProperty, (double)(int)(7));
                        _label3.SetValue(Label.TextColorProperty, Color.White);
                        // Blinds goes through the K/M/B converter first, and the converted result
                        // is then inserted into "Boot : {0}".
                        _label3.SetBinding(Label.TextProperty, new Binding("Blinds",
                            converter: (IValueConverter)FindResource("BigNumberToKMBConverter"),
                            stringFormat: "Boot : {0}"));
                        _label3.SetValue(Label.FontSizeProperty, (double)App.DefaultFontSize13);
                        _gridCT.Children.Add(_label3);
                    }
                    {
                        var _image2 = new Image();
                        _image2.SetValue(Grid.RowProperty, 2);
                        _image2.SetValue(Grid.ColumnProperty, 1);
                        // This binding has a Source and no Path, so it binds directly to the
                        // shared user image object rather than to the tile's item. The player icon
                        // is therefore the same for every tile.
                        _image2.SetBinding(Image.SourceProperty, new Binding
                        {
                            Source = UtilityClasses.AnimationCLS.Image_User1,
                        });
                        // The icon is pushed to the right edge of column 1 and the count to the
                        // left edge of column 2, so the two sit side by side at the column
                        // boundary.
                        _image2.SetValue(View.HorizontalOptionsProperty, LayoutOptions.End);
                        _image2.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                        _image2.SetValue(BiDi.WidthProperty, (double)(int)(36));
                        _image2.SetValue(BiDi.HeightProperty, (double)(int)(36));
                        _gridCT.Children.Add(_image2);
                    }
                    {
                        var _label4 = new Label();
                        _label4.SetValue(Grid.RowProperty, 2);
                        _label4.SetValue(Grid.ColumnProperty, 2);
                        _label4.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        _label4.SetValue(Label.VerticalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Center"));
                        _label4.SetValue(View.HorizontalOptionsProperty, LayoutOptions.Start);
                        _label4.SetValue(View.VerticalOptionsProperty, LayoutOptions.Center);
                        // The colour components are given as fractions from 0 to 1, and the last
                        // value, 1, means fully opaque.
                        _label4.SetValue(Label.TextColorProperty, new Color(0.3803921639919281, 1, 0, 1));
                        _label4.SetBinding(Label.TextProperty, new Binding("AvlPlayers"));
                        _label4.SetValue(Label.FontSizeProperty, (double)App.DefaultFontSize12);
                        // The count is shifted 20 to the right, which leaves a gap after the icon.
                        _label4.SetValue(BiDi.TranslationXProperty, (double)(int)(20));
                        _gridCT.Children.Add(_label4);
                    }
                    {
                        var _image = new Image();
                        _image.SetValue(Grid.RowProperty, 3);
                        _image.SetValue(Grid.ColumnProperty, 1);
                        _image.SetValue(Grid.ColumnSpanProperty, 2);
                        _image.SetBinding(Image.SourceProperty, new Binding("GameVariant",
                            converter: (IValueConverter)FindResource("GameVariantNameToGameTypeIconConverter")));
                        _image.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
                        _image.SetValue(View.VerticalOptionsProperty, LayoutOptions.StartAndExpand);
                        _image.SetValue(BiDi.HeightProperty, (double)47.30);
                        _image.SetValue(BiDi.WidthProperty, (double)117);
                        // The variant icon is 47.3 high, taller than the spare space when it is
                        // aligned to the top of row 3. Lifting it by 10 lets it overlap upward
                        // into row 2 instead of being clipped at the bottom.
                        _image.SetValue(BiDi.TranslationYProperty, (double)(-10));
                        _gridCT.Children.Add(_image);
                    }
                    return _gridCT;
                }
            }

            /// <summary>
            /// Looks up a StaticResource key by searching each object in parentValues in order,
            /// then the application's resources. The first match wins, so a key defined on an
            /// enclosing element hides one of the same key at application level.
            /// </summary>
            private object FindResource(string key)
            {
                foreach (var value in parentValues)
                {
                    // Providers whose resource dictionary has not been created yet are skipped, so
                    // that reading Resources does not create an empty dictionary on each lookup.
                    if (value is IResourcesProvider provider && provider.IsResourcesCreated
                        && provider.Resources.TryGetValue(key, out var resource))
                        return resource;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appResource))
                    return appResource;
                // A missing key throws rather than returning null. Every converter lookup in the
                // template therefore fails loudly while the tile is being built, instead of
                // binding with no converter.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
