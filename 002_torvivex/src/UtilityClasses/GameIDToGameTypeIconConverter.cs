/*
 * Casts a numeric game id to GameType and sorts it into one of four icon resource names. Hold'em
 * kinds share one icon. Omaha of every card count, with or without RIT, shares another. The STT
 * and MTT kinds share a third.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Icon of a game id: hold'em, Omaha and tournament games have their own, the others share one.
    /// </summary>
    public class GameIDToGameTypeIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToInt32 takes a number or a numeric string, and null gives 0. A number with
            // no listed case, for example 0, falls to the shared icon.
            switch ((GameType)System.Convert.ToInt32(value, CultureInfo.InvariantCulture))
            {
                case GameType.TEXAS:
                case GameType.TEXASRIT:
                // The short-deck game uses the hold'em icon.
                case GameType.SHORTDECKTEXAS:
                    return "ShowActiveTablesNLH";
                case GameType.OMAHA:
                case GameType.OMAHARIT:
                case GameType.OMAHA5:
                case GameType.OMAHA5RIT:
                case GameType.OMAHA6:
                case GameType.OMAHA6RIT:
                case GameType.OMAHA7:
                case GameType.OMAHA7RIT:
                    return "ShowActiveTablesPLO";
                case GameType.TEXASSTT:
                case GameType.TEXASMTT:
                case GameType.OMAHASTT:
                case GameType.OMAHAMTT:
                    return "ShowActiveTablesMTT";
                default:
                    return "ShowActiveTables";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter only works one way, for source-to-view bindings.
            throw new NotSupportedException();
        }
    }
}
