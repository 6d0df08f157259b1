using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// True when the bound ActionType is a showdown ("SHOW", any case), so a row can show the
    /// player's cards only for the players who reached the showdown.
    /// </summary>
    public class ShowdownView : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Equals(System.Convert.ToString(value, CultureInfo.InvariantCulture), "SHOW", StringComparison.OrdinalIgnoreCase);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
