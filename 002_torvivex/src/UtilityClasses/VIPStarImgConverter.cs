/*
 * Turns a VIP level into the name of its star image for bindings; there is no conversion back.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// The star image of a VIP level, 1 to 5.
    /// </summary>
    public class VIPStarImgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Level 3, given as a number or as text, gives "star3"; null gives "star0".
            return "star" + System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
