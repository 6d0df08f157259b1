using System;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// A message box over the table: ShowNotificationControl shows a text and hides it after the
    /// given time; HideNotificationControl hides it at once.
    /// </summary>
    public class CSTNotificationBox : ContentView
    {
        readonly Label NotificationLabel = new Label { TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
        /// <summary>
        /// Counts the messages shown, so the timer of an earlier message does not hide a later one.
        /// </summary>
        int ShowCount;

        public CSTNotificationBox()
        {
            Content = new Frame
            {
                BackgroundColor = Color.FromHex("#CC000000"),
                BorderColor = Color.FromHex("#303030"),
                CornerRadius = 6,
                Padding = new Thickness(16, 10),
                HasShadow = false,
                Content = NotificationLabel
            };
        }

        public void ShowNotificationControl(string Text, int Milliseconds)
        {
            try
            {
                int CurrentShow = ++ShowCount;
                NotificationLabel.Text = Text;
                IsVisible = true;
                Device.StartTimer(TimeSpan.FromMilliseconds(Milliseconds), () =>
                {
                    if (CurrentShow == ShowCount)
                    {
                        HideNotificationControl();
                    }
                    return false;
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTNotificationBox ShowNotificationControl " + ex.Message);
            }
        }

        public void HideNotificationControl()
        {
            IsVisible = false;
        }
    }
}
