using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// A tournament card's header image from its URL; the default tournament header when it has none.
    /// </summary>
    public class TourneyListHeaderImageFromURL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string Url = value as string;
            if (string.IsNullOrWhiteSpace(Url))
                return "Deault_Tourney_Header";
            return Uri.TryCreate(Url, UriKind.Absolute, out Uri ObjUri) && ObjUri.Scheme.StartsWith("http") ? ImageSource.FromUri(ObjUri) : ImageSource.FromFile(Url);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
