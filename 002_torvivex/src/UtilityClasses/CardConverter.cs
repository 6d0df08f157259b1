using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// The image of a card number in the chosen deck, e.g. 12 as "d_12.png"; an empty value or a
    /// negative number (-1, -2: no card) gives no image.
    /// </summary>
    public class CardConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (int.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture), out int CardNo) && CardNo >= 0)
            {
                return ImageSource.FromFile(ModCommon.GetDeckCard(CardNo));
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
