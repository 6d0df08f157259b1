using System;
using System.Globalization;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.taashCLS
{
    /// <summary>
    /// Whether a tournament's rebuy (or add-on) icon shows: when it allows one or more, e.g. "2";
    /// not for "0" or none.
    /// </summary>
    public class PositiveCountToVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return int.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out int Count) && Count > 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
