/*
 * Shows a text in a popup on the popup stack and removes it when a one-shot timer fires. The three
 * public methods differ only in how long it stays and where it sits vertically.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace torvivex
{
    /// <summary>
    /// A short message shown over the page, closing itself after a while.
    /// </summary>
    public static class CustomToast
    {
        public static void ShortMessage(string Message) => Show(Message, LayoutOptions.Center, 2000);

        public static void LongMessage(string Message) => Show(Message, LayoutOptions.Center, 3500);

        public static void LongMessageBottom(string Message) => Show(Message, LayoutOptions.End, 3500);

        static void Show(string Message, LayoutOptions Position, int Milliseconds)
        {
            // Pushing popups and starting the timer run on the main thread, so these methods can
            // be called from any thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                var ObjToast = new PopupPage
                {
                    CloseWhenBackgroundIsClicked = false,
                    Content = new Label { Text = Message, TextColor = Color.White, BackgroundColor = Color.FromHex("#CC000000"), Padding = 10, HorizontalOptions = LayoutOptions.Center, VerticalOptions = Position }
                };
                await PopupNavigation.Instance.PushAsync(ObjToast);
                // The timer is started only after the push finishes, so the delay counts from when
                // the toast is on the stack.
                Device.StartTimer(TimeSpan.FromMilliseconds(Milliseconds), () =>
                {
                    // The toast may already be gone, so only this page is removed and never
                    // whatever is on top.
                    if (PopupNavigation.Instance.PopupStack.Contains(ObjToast))
                        PopupNavigation.Instance.RemovePageAsync(ObjToast);
                    // Returning false makes the timer run once.
                    return false;
                });
            });
        }
    }
}
