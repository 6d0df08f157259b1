using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Models
{
    /// <summary>
    /// The seated player's own profile at the table: name, id, emojis and time bank left.
    /// </summary>
    public class ShowOwnProfileData : PopupPage
    {
        public bool IsPageOpen { get; set; }
        /// <summary>Seat the profile was opened from.</summary>
        public int objEmoji { get; set; }
        public int PlayerID { get; set; }
        public string PlayerName { get; set; }
        public int EmojiLeft { get; set; }
        public int TimeBankLeft { get; set; }

        readonly Label LblName = NewLabel(20);
        readonly Label LblPlayerID = NewLabel(16);
        readonly Label LblEmojiLeft = NewLabel(16);
        readonly Label LblTimeBankLeft = NewLabel(16);

        public ShowOwnProfileData()
        {
            SubmitImage BtnClose = new SubmitImage { RegularSource = "BtnBlank", LabelText = "Close", WidthRequest = 120, HeightRequest = 45, HorizontalOptions = LayoutOptions.Center };
            BtnClose.Completed += async (s, e) =>
            {
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                    await PopupNavigation.Instance.RemovePageAsync(this);
            };
            Content = new StackLayout
            {
                BackgroundColor = Color.FromHex("#E6101010"),
                Padding = 20,
                Spacing = 8,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children = { LblName, LblPlayerID, LblEmojiLeft, LblTimeBankLeft, BtnClose }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LblName.Text = PlayerName;
            LblPlayerID.Text = "ID : " + PlayerID;
            LblEmojiLeft.Text = "Emoji Left : " + EmojiLeft;
            LblTimeBankLeft.Text = "Time Bank Left : " + TimeBankLeft;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }

        static Label NewLabel(double FontSize) => new Label { TextColor = Color.White, FontSize = FontSize, HorizontalTextAlignment = TextAlignment.Center };
    }
}
