using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// The icon of a player's action in a hand, e.g. "CHAAL" as "hh_action_chaal.png"; no image
    /// for an empty action.
    /// </summary>
    public class HandHistoryPlayerAction : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string ActionType = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return string.IsNullOrWhiteSpace(ActionType) ? null : ImageSource.FromFile("hh_action_" + ActionType.Trim().ToLowerInvariant() + ".png");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
