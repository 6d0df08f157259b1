using System;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.NativeControls
{
    /// <summary>
    /// One table card in a frame (joker, jhandu or flipper card). SetCardValue("SETFACECARDPOS")
    /// moves and sizes the card to DefaultX/DefaultY/DefaultWidth/DefaultHeight; a card number
    /// shows that card face up and any other value shows the card back.
    /// </summary>
    public class CSTImageFrame : ContentView
    {
        const string FaceCardPosition = "SETFACECARDPOS";
        const string CardBackImage = "CardBack.png";

        readonly Image CardImage = new Image { Aspect = Aspect.Fill };

        public double DefaultX { get; set; }
        public double DefaultY { get; set; }
        public double DefaultWidth { get; set; }
        public double DefaultHeight { get; set; }

        /// <summary>
        /// "JK" shows the joker image JK_n, "JKUD" the joker image JKUD_n; anything else ("N" for
        /// flipper cards, or unset for jhandu cards) shows the deck card.
        /// </summary>
        public string TableCardsSetType { get; set; }

        public CSTImageFrame()
        {
            IsVisible = false;
            Content = new Frame
            {
                Padding = 1,
                CornerRadius = 4,
                HasShadow = false,
                BackgroundColor = Color.Transparent,
                Content = CardImage
            };
        }

        /// <summary>
        /// Callers also run this from thread-pool continuations (card flips), so the work is done
        /// on the main thread.
        /// </summary>
        public void SetCardValue(string CardValue)
        {
            if (Device.IsInvokeRequired)
            {
                Device.BeginInvokeOnMainThread(() => SetCardValue(CardValue));
                return;
            }
            try
            {
                if (CardValue == FaceCardPosition)
                {
                    TranslationX = DefaultX;
                    TranslationY = DefaultY;
                    WidthRequest = DefaultWidth;
                    HeightRequest = DefaultHeight;
                    return;
                }

                if (int.TryParse(CardValue, out int CardNo) && CardNo >= 0)
                {
                    switch (TableCardsSetType)
                    {
                        case "JK":
                            CardImage.Source = "JK_" + CardNo + ".png";
                            break;
                        case "JKUD":
                            CardImage.Source = "JKUD_" + CardNo + ".png";
                            break;
                        default:
                            CardImage.Source = ModCommon.GetDeckCard(CardNo);
                            break;
                    }
                }
                else
                {
                    CardImage.Source = CardBackImage;
                }
                IsVisible = true;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTImageFrame SetCardValue " + ex.Message);
            }
        }
    }
}
