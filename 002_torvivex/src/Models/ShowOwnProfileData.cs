/*
 * A table popup showing the seated player's own profile, laid out with the TablePopupLayout
 * helpers. The caller fills SeatNo, PlayerID, PlayerName, EmojiLeft and TimeBankLeft before
 * showing it, and OnAppearing copies them into the labels. Picking an emoji closes the popup and
 * then raises PopupCommand, and disappearing clears IsPageOpen.
 */
using Rg.Plugins.Popup.Pages;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Models
{
    /// <summary>
    /// The seated player's own profile at the table: name, id, emojis and time bank left.
    /// </summary>
    public class ShowOwnProfileData : PopupPage
    {
        public event PopupCommandDelegate PopupCommand;
        public bool IsPageOpen { get; set; }
        /// <summary>Seat the profile was opened from.</summary>
        public int SeatNo { get; set; }
        public int PlayerID { get; set; }
        public string PlayerName { get; set; }
        public int EmojiLeft { get; set; }
        public int TimeBankLeft { get; set; }

        readonly Label LblName = TablePopupLayout.NewLabel(FontSize: 20);
        readonly Label LblPlayerID = TablePopupLayout.NewLabel();
        readonly Label LblEmojiLeft = TablePopupLayout.NewLabel();
        readonly Label LblTimeBankLeft = TablePopupLayout.NewLabel();

        public ShowOwnProfileData()
        {
            Content = TablePopupLayout.NewPanel(LblName, LblPlayerID, LblEmojiLeft, LblTimeBankLeft, TablePopupLayout.NewEmojiRow(OnEmoji), TablePopupLayout.NewCloseButton(this));
        }

        /// <summary>
        /// An emoji picked plays on my own seat: ["EMOJI", emoji, seat, "ISOWNEMOJI"].
        /// </summary>
        async void OnEmoji(int EmojiNo)
        {
            // The close is awaited before the command is raised, so the popup is already gone when
            // the emoji is handled. For example, EmojiNo 3 at SeatNo 2 sends EMOJI, 3, 2,
            // ISOWNEMOJI.
            await TablePopupLayout.ClosePopup(this);
            PopupCommand?.Invoke(new[] { "EMOJI", EmojiNo.ToString(), SeatNo.ToString(), "ISOWNEMOJI" });
        }

        /// <summary>
        /// The labels are filled only here, so property changes made while the popup is open show
        /// only the next time it appears.
        /// </summary>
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
    }
}
