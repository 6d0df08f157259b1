using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// The start time of a hand as "MMM dd, yyyy - hh:mm tt", e.g. "Mar 05, 2021 - 09:15 PM"; a
    /// value that is not a date is shown as it is.
    /// </summary>
    public class HandHistoryStartDate : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime Date || DateTime.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out Date))
            {
                return Date.ToString("MMM dd, yyyy - hh:mm tt", CultureInfo.InvariantCulture);
            }
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
