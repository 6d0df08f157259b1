using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Shows an amount as money: with the parameter "CurrencySymbol" the rupee sign goes in front,
    /// e.g. 2500 as "₹2500" and a buy-in "10-1" as "₹10-1".
    /// </summary>
    public class CurrencyConverter : IValueConverter
    {
        public const string CurrencySymbol = "₹";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string Amount = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return (parameter as string) == "CurrencySymbol" ? CurrencySymbol + Amount : Amount;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
