using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// Shows ActionValues as hand-strength text only when it is text: false when it is empty or a
    /// list of card numbers (which HandHistoryFaceCards draws as cards), true otherwise.
    /// </summary>
    public class HandHistoryHandStrength : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string ActionValues = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return !string.IsNullOrWhiteSpace(ActionValues) && !int.TryParse(ActionValues.Split(',')[0].Trim(), out _);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
