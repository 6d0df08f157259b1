using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// The table's colour code ("#RRGGBB") as the colour of its name; white when it has none.
    /// </summary>
    public class GameLobbyColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string ColorCode = value as string;
            return string.IsNullOrWhiteSpace(ColorCode) ? Color.White : Color.FromHex(ColorCode);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
