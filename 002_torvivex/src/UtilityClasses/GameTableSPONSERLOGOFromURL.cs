using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Turns the sponsor logo's address into the image the table shows; no address, no logo.
    /// </summary>
    public class GameTableSPONSERLOGOFromURL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string LogoURL = value as string;
            return string.IsNullOrWhiteSpace(LogoURL) ? null : ImageSource.FromUri(new Uri(LogoURL));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
