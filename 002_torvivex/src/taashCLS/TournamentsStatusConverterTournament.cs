/*
 * Maps a tournament status string to the name of its status image. The text is trimmed and
 * upper-cased first, so "Running", " running " and "RUNNING" all match. Late registration and
 * finished each accept two spellings. A null or non-string value gives null.
 */
using System;
using System.Globalization;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.taashCLS
{
    /// <summary>
    /// A tournament's status as its status image, e.g. "Running" as Icon_TourneyRunning; none for a
    /// status it does not know.
    /// </summary>
    public class TournamentsStatusConverterTournament : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, " Late Reg " becomes "LATE REG" and maps to Icon_TourneyLatereg. A
            // non-string value becomes null through the ?. operator and falls to the default.
            switch ((value as string)?.Trim().ToUpperInvariant())
            {
                case "ANNOUNCED":
                    return "Icon_TourneyAnnounced";
                case "REGISTERING":
                    return "icon_TourneyRegister";
                case "LATE REG":
                case "LATE REGISTRATION":
                    return "Icon_TourneyLatereg";
                case "STARTED":
                    return "Icon_TourneyStarted";
                case "RUNNING":
                    return "Icon_TourneyRunning";
                case "FINISHED":
                case "COMPLETED":
                    return "Icon_TourneyFinished";
                case "CANCELLED":
                    return "Icon_TourneyCancel";
                // For an unknown status the result is null, so the bound image shows nothing.
                default:
                    return null;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
