// Stands in for Xamarin.Essentials' Platform on Android: the activity the app runs in.
using Android.App;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; } = new Activity();
    }
}
