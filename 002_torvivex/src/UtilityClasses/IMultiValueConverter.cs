/*
 * Converts an array of input values into one object of the requested target type.
 */
using System;

namespace torvivex.UtilityClasses
{
    public interface IMultiValueConverter
    {
        object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture);
    }
}
