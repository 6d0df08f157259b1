using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// The colour of a report's chip balance: green when won, red when lost, white when even.
    /// </summary>
    public class ReportChipsColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double Balance = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            if (Balance > 0)
                return Color.FromHex("#00E500");
            if (Balance < 0)
                return Color.Red;
            return Color.White;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
