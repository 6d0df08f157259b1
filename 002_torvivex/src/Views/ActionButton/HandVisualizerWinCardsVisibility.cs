using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// Whether a found hand's WinnerCards holds a card at the index the parameter names, so a
    /// winning hand with fewer cards leaves no empty card slots.
    /// </summary>
    public class HandVisualizerWinCardsVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string[] Cards = (System.Convert.ToString(value, CultureInfo.InvariantCulture) ?? "").Split(',');
            int Index = System.Convert.ToInt32(parameter, CultureInfo.InvariantCulture);
            return Index < Cards.Length && int.TryParse(Cards[Index].Trim(), out int CardNo) && CardNo >= 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
