using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// The street name of a hand-history GameStatus: 0 "PRE-FLOP", 1 "FLOP", 2 "TURN", 3 "RIVER",
    /// 4 "SHOWDOWN"; any other status is shown as it is.
    /// </summary>
    public class HandHistoryGameStatus : IValueConverter
    {
        static readonly string[] StreetNames = { "PRE-FLOP", "FLOP", "TURN", "RIVER", "SHOWDOWN" };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string Status = System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (int.TryParse(Status, out int Street) && Street >= 0 && Street < StreetNames.Length)
            {
                return StreetNames[Street];
            }
            return Status;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
