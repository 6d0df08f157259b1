using System.Linq;
using System;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    /// <summary>
    /// Asks a seated player to confirm leaving the table; Yes raises ["EXITTABLE"].
    /// </summary>
    public class TableExitPopup : PopupPage
    {
        public event PopupCommandDelegate PopupCommand;
        public bool IsPageOpen { get; set; }
        /// <summary>True while the player holds cards in the running hand.</summary>
        public bool IsInGame { get; set; }

        readonly Label LblMessage = new Label { TextColor = Color.White, FontSize = 16, HorizontalTextAlignment = TextAlignment.Center };

        public TableExitPopup()
        {
            SubmitImage BtnYes = new SubmitImage { RegularSource = "BtnBlank", LabelText = "Yes", WidthRequest = 120, HeightRequest = 45 };
            BtnYes.Completed += async (s, e) =>
            {
                await ClosePopup();
                PopupCommand?.Invoke(new string[] { "EXITTABLE" });
            };
            SubmitImage BtnNo = new SubmitImage { RegularSource = "BtnBlank", LabelText = "No", WidthRequest = 120, HeightRequest = 45 };
            BtnNo.Completed += async (s, e) => await ClosePopup();
            Content = new StackLayout
            {
                BackgroundColor = Color.FromHex("#E6101010"),
                Padding = 20,
                Spacing = 10,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new Label { Text = "Leave Table", TextColor = Color.White, FontSize = 20, HorizontalTextAlignment = TextAlignment.Center },
                    LblMessage,
                    new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Children = { BtnYes, BtnNo } }
                }
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LblMessage.Text = IsInGame ? "You are in a hand. Do you want to leave the table?" : "Do you want to leave the table?";
        }

        async Task ClosePopup()
        {
            try
            {
                if (PopupNavigation.Instance.PopupStack.Contains(this))
                    await PopupNavigation.Instance.RemovePageAsync(this);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TableExitPopup ClosePopup " + ex.Message);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }
}
