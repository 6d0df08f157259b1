using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;

namespace torvivex.PopupPages
{
    /// <summary>
    /// Busy indicator shown over the page while a game table loads.
    /// </summary>
    public class GamePageLoadingPopup : PopupPage
    {
        public bool IsPageOpen { get; set; }

        public GamePageLoadingPopup()
        {
            CloseWhenBackgroundIsClicked = false;
            Content = new ActivityIndicator { IsRunning = true, Color = Color.White, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsPageOpen = false;
        }
    }
}
