/*
 * Builds the Teen Patti table's overlay controls in code and adds each one to MainGridLayout: nine
 * side-pot chips, the dealer button, ten hidden dealt-card images, and a tappable shop icon. It
 * also sets the Y value stored in defualtCardYLocation. Every control is placed in the same cell
 * (row 0, column 0, spanning two rows) with centre or edge alignment, so position comes only from
 * offsets, translations and alignment. Each builder stores its controls in fields of the partial
 * class so other code can reach them later. Children added later draw above earlier ones, so the
 * order in which these builders run decides which controls overlap which.
 */
using System;
using System.Runtime.CompilerServices;
using torvivex.ViewModels;
using torvivex.Views.GameTables.SubViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        #region Player Side Pot Chip

        /// <summary>
        /// Creates nine chips in a 3 by 3 layout. The X offsets are -193, 0 and 193 converted width
        /// pixels, and the Y offsets are -235, -115 and -55 converted height pixels. With a chip
        /// width of 188 this leaves a 5 pixel horizontal gap (193 - 188). The row gaps are 120 and
        /// 60, which leaves 68 and 8 pixels between 52-high chips. Each call builds new instances,
        /// replaces the SidePot fields and adds more children; the earlier chips stay in the grid.
        /// </summary>
        public void PlayerSidePots()
        {
            // Every chip starts with a value of 0. Offsets go into DefaultX/DefaultY rather than
            // TranslationX/Y. Sizes pass through the App pixel-to-dp converters, so the layout
            // scales with the screen.
            SidePot1 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = -App.ConvertWidthPixelsToDp(193),
                DefaultY = -App.ConvertHeightPixelsToDp(235),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            // Spanning both rows centres the chip over the whole grid height instead of the first
            // row alone, so the negative Y offsets are measured from the table centre.
            Grid.SetRow(SidePot1, 0);
            Grid.SetRowSpan(SidePot1, 2);
            Grid.SetColumn(SidePot1, 0);
            // The nine chips are added in row-major order from the top-left, so a later chip draws
            // above an earlier one wherever they overlap.
            MainGridLayout.Children.Add(SidePot1);
            //------------------------------------------------------------
            SidePot2 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = 0,
                DefaultY = -App.ConvertHeightPixelsToDp(235),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            Grid.SetRow(SidePot2, 0);
            Grid.SetRowSpan(SidePot2, 2);
            Grid.SetColumn(SidePot2, 0);
            MainGridLayout.Children.Add(SidePot2);
            //------------------------------------------------------------
            SidePot3 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = App.ConvertWidthPixelsToDp(193),
                DefaultY = -App.ConvertHeightPixelsToDp(235),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            Grid.SetRow(SidePot3, 0);
            Grid.SetRowSpan(SidePot3, 2);
            Grid.SetColumn(SidePot3, 0);
            // The right-hand column uses a positive X offset, mirroring the left column's -193
            // about the centre.
            MainGridLayout.Children.Add(SidePot3);
            //------------------------------------------------------------
            SidePot4 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = -App.ConvertWidthPixelsToDp(193),
                DefaultY = -App.ConvertHeightPixelsToDp(115),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            Grid.SetRow(SidePot4, 0);
            Grid.SetRowSpan(SidePot4, 2);
            Grid.SetColumn(SidePot4, 0);
            MainGridLayout.Children.Add(SidePot4);
            // ------------------------------------------------------------
            SidePot5 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = 0,
                DefaultY = -App.ConvertHeightPixelsToDp(115),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            Grid.SetRow(SidePot5, 0);
            Grid.SetRowSpan(SidePot5, 2);
            Grid.SetColumn(SidePot5, 0);
            MainGridLayout.Children.Add(SidePot5);
            //------------------------------------------------------------
            SidePot6 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = App.ConvertWidthPixelsToDp(193),
                DefaultY = -App.ConvertHeightPixelsToDp(115),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            Grid.SetRow(SidePot6, 0);
            Grid.SetRowSpan(SidePot6, 2);
            Grid.SetColumn(SidePot6, 0);
            // The middle row's offsets sit 120 converted pixels below the top row's.
            MainGridLayout.Children.Add(SidePot6);
            //------------------------------------------------------------
            SidePot7 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = -App.ConvertWidthPixelsToDp(193),
                DefaultY = -App.ConvertHeightPixelsToDp(55),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            Grid.SetRow(SidePot7, 0);
            Grid.SetRowSpan(SidePot7, 2);
            Grid.SetColumn(SidePot7, 0);
            MainGridLayout.Children.Add(SidePot7);
            //------------------------------------------------------------
            SidePot8 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = 0,
                DefaultY = -App.ConvertHeightPixelsToDp(55),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            Grid.SetRow(SidePot8, 0);
            Grid.SetRowSpan(SidePot8, 2);
            Grid.SetColumn(SidePot8, 0);
            MainGridLayout.Children.Add(SidePot8);
            //------------------------------------------------------------
            SidePot9 = new CSTImageChip
            {
                PlayerChipSource = UtilityClasses.AnimationCLS.Icon_SideChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = App.ConvertWidthPixelsToDp(193),
                DefaultY = -App.ConvertHeightPixelsToDp(55),
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188),
            };
            Grid.SetRow(SidePot9, 0);
            Grid.SetRowSpan(SidePot9, 2);
            Grid.SetColumn(SidePot9, 0);
            // The bottom row sits only 60 converted pixels below the middle row, half the upper
            // row spacing.
            MainGridLayout.Children.Add(SidePot9);
        }

        #endregion

        #region Button OF Dealer Control

        /// <summary>
        /// Adds one dealer marker image, shifted from the grid centre by 115 converted width pixels
        /// right and 600 converted height pixels down. Calling it again adds a second image and
        /// replaces the DealerBtn reference.
        /// </summary>
        public void DealerButton()
        {
            DealerBtn = new Image
            {
                Source = "btnTag.png",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = App.ConvertWidthPixelsToDp(115),
                TranslationY = App.ConvertHeightPixelsToDp(600),
            };
            // The 64 by 64 size is applied through BiDi rather than through
            // HeightRequest/WidthRequest, and it is not passed through the pixel converters the
            // translations use.
            BiDi.SetHeight(DealerBtn, 64);
            BiDi.SetWidth(DealerBtn, 64);
            // Uses the same single spanning cell as the chips, so the translation alone sets where
            // the marker appears.
            Grid.SetRow(DealerBtn, 0);
            Grid.SetRowSpan(DealerBtn, 2);
            Grid.SetColumn(DealerBtn, 0);
            MainGridLayout.Children.Add(DealerBtn);
        }

        #endregion

        #region Show 1 to 10 Cards on Center of Table

        /// <summary>
        /// Creates ten identical card images stacked at the table centre. Each has Opacity 0 and
        /// zero translation, so they stay invisible until their opacity and translation are
        /// changed. Their 32 by 47 size is in raw dp and is not passed through the converters.
        /// </summary>
        public void DealCards()
        {
            DealCards1 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            // Binds Source to the TableDealCard path on the inherited BindingContext. All ten
            // cards share this path and show the same image. If the context lacks the property,
            // Xamarin.Forms leaves Source unset and the card shows nothing.
            DealCards1.SetBinding(Image.SourceProperty, "TableDealCard");
            // Every card shares the centre of the spanning cell, so moving one to a player
            // requires animating its translation from (0, 0).
            Grid.SetRow(DealCards1, 0);
            Grid.SetRowSpan(DealCards1, 2);
            Grid.SetColumn(DealCards1, 0);
            // Cards are added after the chips and dealer marker if the builders run in that order,
            // so they would draw on top of them.
            MainGridLayout.Children.Add(DealCards1);
            //------------------------------------------------------------
            DealCards2 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            DealCards2.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards2, 0);
            Grid.SetRowSpan(DealCards2, 2);
            Grid.SetColumn(DealCards2, 0);
            MainGridLayout.Children.Add(DealCards2);
            //------------------------------------------------------------
            DealCards3 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            DealCards3.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards3, 0);
            Grid.SetRowSpan(DealCards3, 2);
            Grid.SetColumn(DealCards3, 0);
            MainGridLayout.Children.Add(DealCards3);
            //------------------------------------------------------------
            DealCards4 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            DealCards4.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards4, 0);
            Grid.SetRowSpan(DealCards4, 2);
            Grid.SetColumn(DealCards4, 0);
            MainGridLayout.Children.Add(DealCards4);
            //------------------------------------------------------------
            DealCards5 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            DealCards5.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards5, 0);
            Grid.SetRowSpan(DealCards5, 2);
            Grid.SetColumn(DealCards5, 0);
            MainGridLayout.Children.Add(DealCards5);
            //------------------------------------------------------------
            DealCards6 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            DealCards6.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards6, 0);
            Grid.SetRowSpan(DealCards6, 2);
            Grid.SetColumn(DealCards6, 0);
            MainGridLayout.Children.Add(DealCards6);
            //------------------------------------------------------------
            DealCards7 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            DealCards7.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards7, 0);
            Grid.SetRowSpan(DealCards7, 2);
            Grid.SetColumn(DealCards7, 0);
            MainGridLayout.Children.Add(DealCards7);
            //------------------------------------------------------------
            DealCards8 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            DealCards8.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards8, 0);
            Grid.SetRowSpan(DealCards8, 2);
            Grid.SetColumn(DealCards8, 0);
            MainGridLayout.Children.Add(DealCards8);
            //------------------------------------------------------------
            DealCards9 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            DealCards9.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards9, 0);
            Grid.SetRowSpan(DealCards9, 2);
            Grid.SetColumn(DealCards9, 0);
            MainGridLayout.Children.Add(DealCards9);
            //------------------------------------------------------------
            DealCards10 = new Image
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                HeightRequest = 47,
                WidthRequest = 32,
                Opacity = 0,
                TranslationX = 0,
                TranslationY = 0,
            };
            // The tenth card gets the same binding as the others, so no card carries its own face
            // image from this method.
            DealCards10.SetBinding(Image.SourceProperty, "TableDealCard");
            Grid.SetRow(DealCards10, 0);
            Grid.SetRowSpan(DealCards10, 2);
            Grid.SetColumn(DealCards10, 0);
            // After this line the grid holds ten more children than before the call.
            MainGridLayout.Children.Add(DealCards10);
        }
        #endregion
        #region Shop Control

        /// <summary>
        /// Adds a 25 by 25 shop icon to the top-right corner (End/Start alignment), 15 dp in from
        /// the right edge and shifted down by DisplayScaleY times 40.
        /// </summary>
        public void ShopControl()
        {
            // The lambda discards sender and event args and forwards each tap to OnShopTapped.
            // Each call to ShopControl attaches one more handler to the same recognizer, so a
            // second call makes one tap invoke OnShopTapped twice.
            ShopRecognizer.Tapped += (sender, e) => OnShopTapped();
            IconShop = new Image
            {
                Source = "ClubTableShopIcon",
                WidthRequest = 25,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                TranslationX = -15,
                TranslationY = Math.Round(App.DisplayScaleY * 40, 1)
            };
            // The recognizer is attached here, after the handler is wired, so taps on the icon
            // reach OnShopTapped.
            IconShop.GestureRecognizers.Add(ShopRecognizer);
            Grid.SetRow(IconShop, 0);
            Grid.SetRowSpan(IconShop, 2);
            Grid.SetColumn(IconShop, 0);
            // Added last among these builders' controls if called last, so the icon would sit
            // above any overlapping table controls.
            MainGridLayout.Children.Add(IconShop);
        }

        /// <summary>
        /// Called from the tap lambda without being awaited. Being async void, nothing returns to
        /// the caller, and any exception from a later await would surface on the synchronization
        /// context instead.
        /// </summary>
        async void OnShopTapped()
        {
        }

        #endregion
        #region  Add Community Cards
        /// <summary>
        /// Creates no card controls. It only records the vertical offset value in
        /// defualtCardYLocation.
        /// </summary>
        public void AddCommunityCards()
        {
            // DisplayScaleY times -120, rounded to one decimal. For example, a scale of 1.25 gives
            // -150.0 and a scale of 1.333 gives -159.96, which rounds to -160.0. The negative sign
            // places the value above the vertical centre when used as a translation.
            defualtCardYLocation = Math.Round(App.DisplayScaleY * -120, 1);
        }
        #endregion
    }
}
