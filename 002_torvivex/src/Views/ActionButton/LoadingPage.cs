using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// A loader laid over a page's content: a running activity indicator and "Loading..." on a
    /// dimmed background; show or hide it with IsVisible.
    /// </summary>
    public class LoadingPage : ContentView
    {
        public LoadingPage()
        {
            BackgroundColor = Color.FromRgba(0, 0, 0, 120);
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new ActivityIndicator { IsRunning = true, Color = Color.White },
                    new Label { Text = "Loading...", TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center }
                }
            };
        }
    }
}
