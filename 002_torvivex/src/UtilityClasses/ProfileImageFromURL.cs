using System;
using System.Globalization;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// A profile picture from its web address, or from the app's images for a plain name.
    /// </summary>
    public class ProfileImageFromURL : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string Url = value as string;
            if (string.IsNullOrWhiteSpace(Url))
                return null;
            return Uri.TryCreate(Url, UriKind.Absolute, out Uri ObjUri) && ObjUri.Scheme.StartsWith("http") ? ImageSource.FromUri(ObjUri) : ImageSource.FromFile(Url);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
