/*
 * A translucent dark overlay with centred text and a spinning activity indicator. It has no events
 * or logic, so whatever shows it must also hide it when the connection returns.
 */
using System;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// Offline notice over the whole table, shown while the connection is lost.
    /// </summary>
    public class CSTNoInternetView : ContentView
    {
        public CSTNoInternetView()
        {
            // The first two hex digits are alpha: about 70% opaque black, so the table stays
            // faintly visible underneath.
            BackgroundColor = Color.FromHex("#B3000000");
            Content = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new Label { Text = "No Internet Connection", TextColor = Color.White, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center },
                    new Label { Text = "Trying to reconnect...", TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center },
                    new ActivityIndicator { IsRunning = true, Color = Color.White }
                }
            };
        }
    }
}
