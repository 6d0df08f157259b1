using System;
using System.Globalization;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// One card image out of a street's ActionValues, a comma-separated list of card numbers such
    /// as "12,25,3": the parameter is the index ("0" to "4"). No image when the index is past the
    /// list, the entry is not a card number or is negative (no card), or ActionValues holds text.
    /// </summary>
    public class HandHistoryFaceCards : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string[] Cards = (System.Convert.ToString(value, CultureInfo.InvariantCulture) ?? "").Split(',');
            int Index = System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
            if (Index < Cards.Length && int.TryParse(Cards[Index].Trim(), out int CardNo) && CardNo >= 0)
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
