using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// A report's date: with the parameter "Date" as "dd MMM yyyy" (e.g. "05 Mar 2021"), otherwise
    /// with its time as "dd MMM yyyy hh:mm tt"; a value that is not a date is shown as it is.
    /// </summary>
    public class ReportDateAndTime : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime Date || DateTime.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out Date))
            {
                return Date.ToString((parameter as string) == "Date" ? "dd MMM yyyy" : "dd MMM yyyy hh:mm tt", CultureInfo.InvariantCulture);
            }
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
