using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// The text colour of an action row: yellow for the winner's row (ActionType "WINNER", any
    /// case), white otherwise.
    /// </summary>
    public class HandHistoryWinnerText : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Equals(System.Convert.ToString(value, CultureInfo.InvariantCulture), "WINNER", StringComparison.OrdinalIgnoreCase) ? Color.FromRgb(240, 240, 30) : Color.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
