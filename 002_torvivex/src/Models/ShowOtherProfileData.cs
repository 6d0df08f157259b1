/*
 * Shows a seated player's profile picture, name, ID and seat in a popup and lets the viewer send
 * that player an emoji. The caller sets the public properties before showing the page. OnAppearing
 * copies them into the image and labels, so a value set while the page is already open is not
 * shown until it appears again. Choosing an emoji closes the popup first, then raises PopupCommand
 * with a four-element command array carrying the emoji number and the seat. IsPageOpen is cleared
 * when the page disappears.
 */
using System.Globalization;
using Rg.Plugins.Popup.Pages;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Models
{
    /// <summary>
    /// Another seated player's profile at the table: picture, name, id and seat.
    /// </summary>
    public class ShowOtherProfileData : PopupPage
    {
        public event PopupCommandDelegate PopupCommand;
        public bool IsPageOpen { get; set; }
        /// <summary>Seat the profile was opened from.</summary>
        public int OpenedFromSeatNo { get; set; }
        public int PlayerID { get; set; }
        public string PlayerName { get; set; }
        public int SeatNo { get; set; }
        public string ProfileURL { get; set; }

        readonly Image ImgProfile = new Image { WidthRequest = 80, HeightRequest = 80, HorizontalOptions = LayoutOptions.Center };
        readonly Label LblName = TablePopupLayout.NewLabel(FontSize: 20);
        readonly Label LblPlayerID = TablePopupLayout.NewLabel();
        readonly Label LblSeatNo = TablePopupLayout.NewLabel();

        public ShowOtherProfileData()
        {
            Content = TablePopupLayout.NewPanel(ImgProfile, LblName, LblPlayerID, LblSeatNo, TablePopupLayout.NewEmojiRow(OnEmoji), TablePopupLayout.NewCloseButton(this));
        }

        /// <summary>
        /// An emoji picked flies to this player: ["EMOJI", emoji, seat, ""].
        /// </summary>
        async void OnEmoji(int EmojiNo)
        {
            await TablePopupLayout.ClosePopup(this);
            // SeatNo, not OpenedFromSeatNo, is sent as the emoji's target seat. Without a
            // subscriber nothing is sent.
            PopupCommand?.Invoke(new[] { "EMOJI", EmojiNo.ToString(), SeatNo.ToString(), "" });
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
    }
}
