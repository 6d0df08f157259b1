// Stands in for Xamarin.Essentials' network access states (the phone's connectivity).
namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }
}
