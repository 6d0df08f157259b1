/*
 * Builds the tappable icons that sit over the top of the game table and pushes table-wide settings
 * to the ten seat controls. Each icon builder subscribes a lambda to a recognizer field, creates
 * an Image, attaches the recognizer and adds the image to MainGridLayout at row 0, column 0,
 * spanning two rows. All icons share that cell and are positioned only by alignment and
 * translation. Vertical offsets scale with App.DisplayScaleY, rounded to one decimal. The
 * recognizers and image fields are declared outside this file and must exist before any builder
 * runs.
 */
using System;
using torvivex.UtilityClasses;
using torvivex.ViewModels.GameTables;
using torvivex.Models;
using Xamarin.Forms;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        /// <summary>
        /// Copies the table's GameVariant onto each of the ten seat models. objTable is read
        /// through dynamic, so the property is resolved at runtime. If that lookup fails or a seat
        /// model is null, the exception is logged and the remaining seats keep their previous
        /// variant.
        /// </summary>
        public void SetGameTypeToPlayerControl()
        {
            try
            {
                Player1.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player2.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player3.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player4.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player5.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player6.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player7.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player8.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player9.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
                Player10.OBJPlayerModel.GameVariant = ((dynamic)objTable).GameVariant;
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog($"GameTable - SetGameTypeToPlayerControl() {ex.Message} {ex.StackTrace}");
            }
        }

        /// <summary>
        /// Sets CanShowSeenbtn to true for every seat, with no condition checked. An exception part
        /// way through stops the loop of assignments at that seat and is only logged.
        /// </summary>
        public void SetJhanduSeenbtn()
        {
            try
            {
                Player1.OBJPlayerModel.CanShowSeenbtn = true;
                Player2.OBJPlayerModel.CanShowSeenbtn = true;
                Player3.OBJPlayerModel.CanShowSeenbtn = true;
                Player4.OBJPlayerModel.CanShowSeenbtn = true;
                Player5.OBJPlayerModel.CanShowSeenbtn = true;
                Player6.OBJPlayerModel.CanShowSeenbtn = true;
                Player7.OBJPlayerModel.CanShowSeenbtn = true;
                Player8.OBJPlayerModel.CanShowSeenbtn = true;
                Player9.OBJPlayerModel.CanShowSeenbtn = true;
                Player10.OBJPlayerModel.CanShowSeenbtn = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog($"GameTable - SetJhanduSeenbtn() {ex.Message} {ex.StackTrace}");
            }
        }

        #region Lobby Dealer
        public void LobbyDealer()
        {
            // The handler is added with +=, so each extra call to LobbyDealer adds another
            // subscription. One tap would then run OnLobbyDealerTapped once per call.
            LobbyDealerRecognizer.Tapped += (sender, e) => {
                OnLobbyDealerTapped();
            };

            // TranslationY scales the design offset by the screen. For example, with DisplayScaleY
            // 1.5, 55 becomes 82.5, so the dealer sits lower on taller screens while staying
            // horizontally centred.
            IconLobbyDealer = new Image
            {
                Source = "LobbyDealer",
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 100,
                HeightRequest = 100,
                TranslationX = 0,
                TranslationY = Math.Round(App.DisplayScaleY * 55, 1)
            };
            IconLobbyDealer.GestureRecognizers.Add(LobbyDealerRecognizer);

            // A span of two rows lets the icon overflow the first row. In a Grid, children added
            // later draw above earlier ones, so the add order sets which icon overlaps which.
            Grid.SetRow(IconLobbyDealer, 0);
            Grid.SetRowSpan(IconLobbyDealer, 2);
            Grid.SetColumn(IconLobbyDealer, 0);
            MainGridLayout.Children.Add(IconLobbyDealer);
        }
        private async void OnLobbyDealerTapped()
        {
        }
        #endregion

        #region Lucky Draw
        public void LuckyDraw()
        {
            LuckyDrawRecognizer.Tapped += (sender, e) => {
                OnLuckyDrawTapped();
            };

            IconLuckyDraw = new Image
            {
                Source = "LobbyLuckyDraw",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 40,
                HeightRequest = 40,
                TranslationX = -100,
                TranslationY = Math.Round(App.DisplayScaleY * 40, 1)
            };
            IconLuckyDraw.GestureRecognizers.Add(LuckyDrawRecognizer);

            Grid.SetRow(IconLuckyDraw, 0);
            Grid.SetRowSpan(IconLuckyDraw, 2);
            Grid.SetColumn(IconLuckyDraw, 0);
            MainGridLayout.Children.Add(IconLuckyDraw);

            // The animation image reuses LuckyDrawRecognizer, so a tap on it or on the base icon
            // reaches OnLuckyDrawTapped. It is added after the icon and is smaller, 30 against 40,
            // so it draws on top of it, slightly left and lower.
            IconLuckyDrawAninationImg = new Image
            {
                Source = "LuckyDrawAnimationImg",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 30,
                HeightRequest = 30,
                TranslationX = -103,
                TranslationY = Math.Round(App.DisplayScaleY * 45, 1)
            };
            IconLuckyDrawAninationImg.GestureRecognizers.Add(LuckyDrawRecognizer);

            Grid.SetRow(IconLuckyDrawAninationImg, 0);
            Grid.SetRowSpan(IconLuckyDrawAninationImg, 2);
            Grid.SetColumn(IconLuckyDrawAninationImg, 0);
            MainGridLayout.Children.Add(IconLuckyDrawAninationImg);

            // The knob is wired to LuckyDrawKnobRecognizer, not LuckyDrawRecognizer. No Tapped
            // handler for that recognizer is subscribed in this method, so tapping the knob does
            // not call OnLuckyDrawTapped from here.
            IconLuckyDrawKnob = new Image
            {
                Source = "LuckyDrawknob",
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 25,
                HeightRequest = 25,
                TranslationX = -70,
                TranslationY = Math.Round(App.DisplayScaleY * 46, 1)
            };
            IconLuckyDrawKnob.GestureRecognizers.Add(LuckyDrawKnobRecognizer);

            Grid.SetRow(IconLuckyDrawKnob, 0);
            Grid.SetRowSpan(IconLuckyDrawKnob, 2);
            Grid.SetColumn(IconLuckyDrawKnob, 0);
            MainGridLayout.Children.Add(IconLuckyDrawKnob);
        }

        private async void OnLuckyDrawTapped()
        {
        }

        private void LuckyWinner()
        {
            LuckyWinnerRecognizer.Tapped += (sender, e) =>
            {
                OnLuckyWinnerClick();
            };

            // The arrow is centred vertically at the right edge. TranslationX of 5 nudges it past
            // that edge, and the scaled TranslationY of 130 moves it below the centre line.
            IconLuckyWinner = new Image
            {
                Source = "LuckyWinnerArrow.png",
                WidthRequest = 40,
                HeightRequest = 90,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 5,
                TranslationY = Math.Round(App.DisplayScaleY * 130, 1)
            };
            IconLuckyWinner.GestureRecognizers.Add(LuckyWinnerRecognizer);

            Grid.SetRow(IconLuckyWinner, 0);
            Grid.SetRowSpan(IconLuckyWinner, 2);
            Grid.SetColumn(IconLuckyWinner, 0);
            MainGridLayout.Children.Add(IconLuckyWinner);
        }

        private void OnLuckyWinnerClick()
        {
            // A seat number of zero or less marks the user as observing, so the tap only shows a
            // toast and returns.
            if (objGameTablesViewModel.MySeatNo <= 0)
            {
                CustomToast.ShortMessage("Not permitted while observing table");
                return;
            }
        }
        #endregion

        #region Lobby Points
        public void LobbyPoints()
        {
            LobbyPointsRecognizer.Tapped += (sender, e) => {
                OnLobbyPointsTapped();
            };

            // The points icon anchors to the top-left corner. It is shifted 15 units right and
            // uses the same scaled vertical offset of 40 as the lucky draw icon, so both line up
            // on the same band.
            IconLobbyPoints = new Image
            {
                Source = "IconPoints",
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 25,
                HeightRequest = 25,
                TranslationX = 15,
                TranslationY = Math.Round(App.DisplayScaleY * 40, 1)
            };
            IconLobbyPoints.GestureRecognizers.Add(LobbyPointsRecognizer);

            Grid.SetRow(IconLobbyPoints, 0);
            Grid.SetRowSpan(IconLobbyPoints, 2);
            Grid.SetColumn(IconLobbyPoints, 0);
            MainGridLayout.Children.Add(IconLobbyPoints);
        }
        private void OnLobbyPointsTapped()
        {
        }

        #endregion
    }
}
