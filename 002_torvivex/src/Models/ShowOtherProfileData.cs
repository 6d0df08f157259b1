using System.Linq;
using System.Globalization;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Models
{
    /// <summary>
    /// Another seated player's profile at the table: picture, name, id and seat.
    /// </summary>
    public class ShowOtherProfileData : PopupPage
    {
        public bool IsPageOpen { get; set; }
        /// <summary>Seat the profile was opened from.</summary>
        public int objEmoji { get; set; }
        public int PlayerID { get; set; }
        public string PlayerName { get; set; }
        public int SeatNo { get; set; }
        public string ProfileURL { get; set; }

        readonly Image ImgProfile = new Image { WidthRequest = 80, HeightRequest = 80, HorizontalOptions = LayoutOptions.Center };
        readonly Label LblName = NewLabel(20);
        readonly Label LblPlayerID = NewLabel(16);
        readonly Label LblSeatNo = NewLabel(16);

        public ShowOtherProfileData()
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
                Children = { ImgProfile, LblName, LblPlayerID, LblSeatNo, BtnClose }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ImgProfile.Source = (ImageSource)new ProfileImageFromURL().Convert(ProfileURL, typeof(ImageSource), null, CultureInfo.CurrentCulture);
            LblName.Text = PlayerName;
            LblPlayerID.Text = "ID : " + PlayerID;
            LblSeatNo.Text = "Seat : " + SeatNo;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }

        static Label NewLabel(double FontSize) => new Label { TextColor = Color.White, FontSize = FontSize, HorizontalTextAlignment = TextAlignment.Center };
    }
}
