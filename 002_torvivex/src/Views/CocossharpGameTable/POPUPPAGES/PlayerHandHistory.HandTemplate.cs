/*
 * Builds, in code, the row used to show one past hand in the hand-history popup: a ten-column grid
 * over a background image, holding seven overlapping images Card1–Card7, five images
 * OpenCard1–OpenCard5, a hand-ID label, a player-name label, two more labels and a like icon.
 * Every visible value comes from bindings on the cell's BindingContext, which the like-icon
 * handler expects to be a LastHandDetailsList. The Card images bind file names directly, with
 * horizontal offsets from the HHCardPOSX converter, while the OpenCard images go through
 * cardConverter. Tapping the icon sends a command array through PopupCommand and does not change
 * the row itself.
 */
using Rg.Plugins.Popup.Pages;
using System;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using torvivex.NativeControls;
using torvivex.Views.GameTables;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : PopupPage, IDisposable
    {
        /// <summary>
        /// Builds one hand-history row as a NativeViewCell. Every call returns a fresh cell with
        /// its own controls, so rows share no views; only the converters looked up with
        /// GetConverter (the page's resources first) are shared between rows.
        /// </summary>
        private object LoadHandTemplate()
        {
            // The cell is the object handed back to the caller; its BindingContext is set from
            // outside this method and feeds every binding below as well as the tap handler.
            var cell = new NativeViewCell();

            // Zero spacing and padding let the star columns divide the cell's full width with no
            // gaps, so the column proportions below hold exactly.
            Grid ClubGrid = new Grid() { StyleId = "ClubGrid", ColumnSpacing = 0, RowSpacing = 0, Padding = new Thickness(0) };
            // Each row gets its own NameScope, so the name "ClubGrid" resolves to this row's grid
            // rather than to one shared across cells.
            var nameScope = new NameScope();
            NameScope.SetNameScope(cell, nameScope);
            ((INameScope)nameScope).RegisterName("ClubGrid", ClubGrid);

            // The ten star widths add up to 100 (2 + 18.2 + 18.2 + 4 + 5 × 11.12 + 2), so each one
            // reads as a percentage. Columns 1–2 together take 36.4% for Card1–Card7, column 3 is
            // a 4% gap, columns 4–8 take 11.12% each for the five OpenCard images, and 2% margins
            // sit at both ends.
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(2, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(18.2, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(18.2, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(4, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(11.12, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(11.12, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(11.12, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(11.12, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(11.12, GridUnitType.Star) });
            ClubGrid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(2, GridUnitType.Star) });

            // Every child is placed in row 0; row 1 gets no children and only adds its fixed
            // height below the content.
            ClubGrid.RowDefinitions.Add(new RowDefinition() { Height = AnimationCLS.RowHeight300PX });
            ClubGrid.RowDefinitions.Add(new RowDefinition() { Height = AnimationCLS.RowHeight12PX });

            // This is added first so that it sits underneath; Grid draws its children in the order
            // they were added.
            var bg = new Image()
            {
                Aspect = Aspect.Fill,
                Source = ImageSource.FromFile("HandCardsBG"),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.StartAndExpand,
            };

            // Spanning all ten columns together with Aspect.Fill stretches the background across
            // the full row width.
            Grid.SetRow(bg, 0);
            Grid.SetColumn(bg, 0);
            Grid.SetColumnSpan(bg, 10);
            ClubGrid.Children.Add(bg);

            // Card1–Card7 all share columns 1–2 and are start-aligned, so they begin at the same
            // left edge and would fully overlap without their TranslationX bindings.
            var Card1 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            // Source takes the MyCard1 value as it is, with no converter, unlike the OpenCard
            // images further down.
            Card1.SetBinding(Image.SourceProperty, "MyCard1");
            // The X offset comes from HHCardPOSX, which receives HHCurentHandGameID and this
            // card's index as a string parameter. That converter alone decides how far each card
            // shifts, so the parameter string has to match the card it belongs to.
            Card1.SetBinding(VisualElement.TranslationXProperty, new Binding { Converter = GetConverter("HHCardPOSX"), ConverterParameter = "1", Path = "HHCurentHandGameID" });

            Grid.SetRow(Card1, 0);
            Grid.SetColumn(Card1, 1);
            Grid.SetColumnSpan(Card1, 2);
            ClubGrid.Children.Add(Card1);

            // Card4 is added before Card2 and Card3, so wherever these images overlap, Card2 and
            // Card3 are drawn over Card4. Changing the order of the Children.Add calls changes the
            // stacking.
            var Card4 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            Card4.SetBinding(Image.SourceProperty, "MyCard4");
            Card4.SetBinding(VisualElement.TranslationXProperty, new Binding { Converter = GetConverter("HHCardPOSX"), ConverterParameter = "4", Path = "HHCurentHandGameID" });

            Grid.SetRow(Card4, 0);
            Grid.SetColumn(Card4, 1);
            Grid.SetColumnSpan(Card4, 2);
            ClubGrid.Children.Add(Card4);

            var Card2 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            Card2.SetBinding(Image.SourceProperty, "MyCard2");
            Card2.SetBinding(VisualElement.TranslationXProperty, new Binding { Converter = GetConverter("HHCardPOSX"), ConverterParameter = "2", Path = "HHCurentHandGameID" });

            Grid.SetRow(Card2, 0);
            Grid.SetColumn(Card2, 1);
            Grid.SetColumnSpan(Card2, 2);
            ClubGrid.Children.Add(Card2);

            var Card3 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            Card3.SetBinding(Image.SourceProperty, "MyCard3");
            Card3.SetBinding(VisualElement.TranslationXProperty, new Binding { Converter = GetConverter("HHCardPOSX"), ConverterParameter = "3", Path = "HHCurentHandGameID" });

            Grid.SetRow(Card3, 0);
            Grid.SetColumn(Card3, 1);
            Grid.SetColumnSpan(Card3, 2);
            ClubGrid.Children.Add(Card3);

            var Card5 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            Card5.SetBinding(Image.SourceProperty, "MyCard5");
            Card5.SetBinding(VisualElement.TranslationXProperty, new Binding { Converter = GetConverter("HHCardPOSX"), ConverterParameter = "5", Path = "HHCurentHandGameID" });

            Grid.SetRow(Card5, 0);
            Grid.SetColumn(Card5, 1);
            Grid.SetColumnSpan(Card5, 2);
            ClubGrid.Children.Add(Card5);

            var Card6 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            Card6.SetBinding(Image.SourceProperty, "MyCard6");
            Card6.SetBinding(VisualElement.TranslationXProperty, new Binding { Converter = GetConverter("HHCardPOSX"), ConverterParameter = "6", Path = "HHCurentHandGameID" });

            Grid.SetRow(Card6, 0);
            Grid.SetColumn(Card6, 1);
            Grid.SetColumnSpan(Card6, 2);
            ClubGrid.Children.Add(Card6);

            var Card7 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            Card7.SetBinding(Image.SourceProperty, "MyCard7");
            Card7.SetBinding(VisualElement.TranslationXProperty, new Binding { Converter = GetConverter("HHCardPOSX"), ConverterParameter = "7", Path = "HHCurentHandGameID" });

            Grid.SetRow(Card7, 0);
            Grid.SetColumn(Card7, 1);
            Grid.SetColumnSpan(Card7, 2);
            ClubGrid.Children.Add(Card7);

            // OpenCard1–OpenCard5 each get a column of their own (columns 4 to 8) and are centered
            // in it, so they need no offset; their Source runs through cardConverter instead of
            // binding a file name directly.
            var OpenCard1 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            OpenCard1.SetBinding(Image.SourceProperty, new Binding { Converter = GetConverter("cardConverter"), Path = "OpenCard1" });

            Grid.SetRow(OpenCard1, 0);
            Grid.SetColumn(OpenCard1, 4);

            ClubGrid.Children.Add(OpenCard1);

            var OpenCard2 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            OpenCard2.SetBinding(Image.SourceProperty, new Binding { Converter = GetConverter("cardConverter"), Path = "OpenCard2" });

            Grid.SetRow(OpenCard2, 0);
            Grid.SetColumn(OpenCard2, 5);

            ClubGrid.Children.Add(OpenCard2);

            var OpenCard3 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            OpenCard3.SetBinding(Image.SourceProperty, new Binding { Converter = GetConverter("cardConverter"), Path = "OpenCard3" });

            Grid.SetRow(OpenCard3, 0);
            Grid.SetColumn(OpenCard3, 6);

            ClubGrid.Children.Add(OpenCard3);

            var OpenCard4 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            OpenCard4.SetBinding(Image.SourceProperty, new Binding { Converter = GetConverter("cardConverter"), Path = "OpenCard4" });

            Grid.SetRow(OpenCard4, 0);
            Grid.SetColumn(OpenCard4, 7);

            ClubGrid.Children.Add(OpenCard4);

            var OpenCard5 = new Image()
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = AnimationCLS.CardHeight,
                WidthRequest = AnimationCLS.CardWidth
            };
            OpenCard5.SetBinding(Image.SourceProperty, new Binding { Converter = GetConverter("cardConverter"), Path = "OpenCard5" });

            Grid.SetRow(OpenCard5, 0);
            Grid.SetColumn(OpenCard5, 8);

            ClubGrid.Children.Add(OpenCard5);

            var HandNum = new Label()
            {
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = App.DefaultFontSize8,
                Margin = new Thickness(10, 5, 0, 0),
                TextColor = Color.White
            };
            // StringFormat inserts the bound HandNumber at {0}; for example, hand number 1523
            // shows as "Hands ID: 1523".
            HandNum.SetBinding(Label.TextProperty, new Binding { Path = "HandNumber", StringFormat = "Hands ID: {0}" });

            Grid.SetRow(HandNum, 0);
            Grid.SetColumn(HandNum, 0);
            Grid.SetColumnSpan(HandNum, 10);

            ClubGrid.Children.Add(HandNum);

            // This sits at the bottom-left of row 0, and its span of columns 0–5 limits its layout
            // width to 2 + 18.2 + 18.2 + 4 + 11.12 + 11.12 = 64.64% of the row.
            var PlayerName = new Label()
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Start,
                FontSize = App.DefaultFontSize8,
                Margin = new Thickness(10, 0, 0, 6),
                TextColor = Color.White
            };
            PlayerName.SetBinding(Label.TextProperty, new Binding { Path = "PlayerName" });

            Grid.SetRow(PlayerName, 0);
            Grid.SetColumn(PlayerName, 0);
            Grid.SetColumnSpan(PlayerName, 6);

            ClubGrid.Children.Add(PlayerName);

            // Text starts empty and has no binding. The label spans all ten columns and is
            // bottom-centered, with a 5-unit bottom margin that lines it up with HighestBet.
            var Amount = new Label()
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.Center,
                FontSize = App.DefaultFontSize8,
                Margin = new Thickness(0, 0, 0, 5),
                Text = "",
                TextColor = Color.White
            };

            Grid.SetRow(Amount, 0);
            Grid.SetColumn(Amount, 0);
            Grid.SetColumnSpan(Amount, 10);

            ClubGrid.Children.Add(Amount);

            // This label has the same full-width span as Amount but is aligned to the bottom-right
            // with a 10-unit right inset and a red tint; its text also starts empty with no
            // binding.
            var HighestBet = new Label()
            {
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.End,
                FontSize = App.DefaultFontSize8,
                Margin = new Thickness(0, 0, 10, 5),
                Text = "",
                TextColor = Color.FromRgba(245, 99, 96, 255)

            };

            Grid.SetRow(HighestBet, 0);
            Grid.SetColumn(HighestBet, 0);
            Grid.SetColumnSpan(HighestBet, 10);

            ClubGrid.Children.Add(HighestBet);

            // The heart likes or unlikes the row's hand through the table (LIKEHANDDATA).
            var LikeHand = new Image { StyleId = "LikeHand", Source = "Icon_LikeHand", WidthRequest = 24, HeightRequest = 24, VerticalOptions = LayoutOptions.Start, HorizontalOptions = LayoutOptions.End, Margin = new Thickness(0, 5, 10, 0) };
            // Only this icon listens for taps; the rest of the row has no gesture recognizer in
            // this method.
            var LikeTap = new TapGestureRecognizer();
            // BindingContext is read when the tap happens, so the hand number belongs to whatever
            // item the cell shows at that moment. The cast requires a LastHandDetailsList: any
            // other type throws InvalidCastException, and a null context throws once HandNumber is
            // read. The third element is always "true", and if PopupCommand is null the tap does
            // nothing.
            LikeTap.Tapped += (s, e) => PopupCommand?.Invoke(new[] { "LIKEHANDDATA", ((LastHandDetailsList)cell.BindingContext).HandNumber.ToString(), "true" });
            LikeHand.GestureRecognizers.Add(LikeTap);
            // No row or column is set, so the icon defaults to row 0, column 0. With a span of 10
            // and HorizontalOptions.End it lands at the top-right corner, level with the hand-ID
            // label on the left.
            Grid.SetColumnSpan(LikeHand, 10);
            ClubGrid.Children.Add(LikeHand);

            // The grid becomes the cell's view only after all of its children are added, so the
            // caller receives a complete row.
            cell.View = ClubGrid;

            return cell;
        }
    }
}
