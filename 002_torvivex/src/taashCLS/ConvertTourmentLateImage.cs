using System;
using System.Globalization;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.taashCLS
{
    /// <summary>
    /// The late-registration image of a tournament that still takes late registrations; none
    /// otherwise.
    /// </summary>
    public class ConvertTourmentLateImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool IsLateReg && IsLateReg ? AnimationCLS.Image_LateReg : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
