using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Icon of a Teen Patti variant by its display name: the name without spaces, e.g. "Odd Number"
    /// as "OddNumber", but for the three whose icons are named otherwise.
    /// </summary>
    public class GameVariantNameToGameTypeIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string Variant = System.Convert.ToString(value) ?? "";
            switch (Variant)
            {
                case "Joker up down cards":
                    return "JKUDcards";
                case "2x Boot":
                    return "Boot2x";
                case "4x Boot":
                    return "Boot4x";
                default:
                    return Variant.Replace(" ", "");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
