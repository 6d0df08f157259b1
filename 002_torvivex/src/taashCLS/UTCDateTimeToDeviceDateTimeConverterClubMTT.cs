using System;
using System.Globalization;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.taashCLS
{
    /// <summary>
    /// A tournament's start, sent in UTC (e.g. "2026-12-20 18:30:00"), as the device's local time,
    /// e.g. "20 Dec 20:30" two hours east of UTC; text that is no date shows as it is.
    /// </summary>
    public class UTCDateTimeToDeviceDateTimeConverterClubMTT : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string Text = value as string;
            if (!DateTime.TryParse(Text, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out DateTime UtcTime))
                return Text;
            return UtcTime.AddMinutes(ModCommon.TotalOffsetMinutes).ToString("dd MMM HH:mm", CultureInfo.InvariantCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
