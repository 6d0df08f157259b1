using System;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// The parts the table's popups and panels are built from: white centred text, the blank
    /// button with its label, a dark box in the middle of the screen and a row of buttons.
    /// </summary>
    public static class TablePopupLayout
    {
        public static Label NewLabel(string Text = null, double FontSize = 16) => new Label { Text = Text, TextColor = Color.White, FontSize = FontSize, HorizontalTextAlignment = TextAlignment.Center };

        public static SubmitImage NewButton(string Text) => new SubmitImage { RegularSource = "BtnBlank", LabelText = Text, WidthRequest = 120, HeightRequest = 45 };

        public static StackLayout NewButtonRow(params View[] Buttons)
        {
            StackLayout Row = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center };
            foreach (View Button in Buttons)
                Row.Children.Add(Button);
            return Row;
        }

        /// <summary>
        /// The image of the table's emoji number n.
        /// </summary>
        public static string EmojiImage(object EmojiNo) => "Selfemoji" + EmojiNo + ".png";

        /// <summary>
        /// A row of the table's emojis (Selfemoji1..9); a tap hands on the emoji's number.
        /// </summary>
        public static StackLayout NewEmojiRow(Action<int> OnEmoji)
        {
            StackLayout Row = NewButtonRow();
            for (int EmojiNo = 1; EmojiNo <= 9; EmojiNo++)
            {
                int Emoji = EmojiNo;
                var BtnEmoji = new SubmitImage { RegularSource = EmojiImage(Emoji), LabelText = "Emoji " + Emoji, WidthRequest = 40, HeightRequest = 40 };
                BtnEmoji.Completed += (s, e) => OnEmoji(Emoji);
                Row.Children.Add(BtnEmoji);
            }
            return Row;
        }

        public static StackLayout NewPanel(params View[] Children)
        {
            StackLayout Panel = new StackLayout
            {
                BackgroundColor = Color.FromHex("#E6101010"),
                Padding = 20,
                Spacing = 8,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            foreach (View Child in Children)
                Panel.Children.Add(Child);
            return Panel;
        }

        /// <summary>
        /// A Close button that takes the popup off the popup stack, if it is on it.
        /// </summary>
        public static SubmitImage NewCloseButton(PopupPage Page)
        {
            SubmitImage BtnClose = NewButton("Close");
            BtnClose.HorizontalOptions = LayoutOptions.Center;
            BtnClose.Completed += async (s, e) => await ClosePopup(Page);
            return BtnClose;
        }

        public static async Task ClosePopup(PopupPage Page)
        {
            if (PopupNavigation.Instance.PopupStack.Contains(Page))
                await PopupNavigation.Instance.RemovePageAsync(Page);
        }
    }
}
