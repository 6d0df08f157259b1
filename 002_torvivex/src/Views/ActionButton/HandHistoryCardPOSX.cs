using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// The horizontal offset of a hand card in a hand-history row, whose hand cards all sit at the
    /// same place: card N (the parameter, "1" to "7") moves (N - 1) × CardStep to the right, so
    /// the cards fan out left to right.
    /// </summary>
    public class HandHistoryCardPOSX : IValueConverter
    {
        const double CardStep = 20;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture) - 1) * CardStep;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
