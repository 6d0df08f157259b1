using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// The badge image of a player's position in a hand, e.g. "D" as "hh_position_d.png"; no
    /// image for an empty position.
    /// </summary>
    public class HandHistoryPlayerPosition : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string Position = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return string.IsNullOrWhiteSpace(Position) ? null : ImageSource.FromFile("hh_position_" + Position.Trim().ToLowerInvariant() + ".png");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
