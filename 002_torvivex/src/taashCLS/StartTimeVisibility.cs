using System;
using System.Globalization;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.taashCLS
{
    /// <summary>
    /// A scheduled tournament shows its start time; a single-table one (IsSTT) starts when it
    /// fills, so it shows its status instead.
    /// </summary>
    public class StartTimeVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool IsSTT && IsSTT);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
