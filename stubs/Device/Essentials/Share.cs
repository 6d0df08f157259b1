// Stand-in for Xamarin.Essentials' Share (the phone's share sheet): what is shared is raised
// through Shared, which the phone's screen shows.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Share
    {
        public static event Action<string, string> Shared;

        public static Task RequestAsync(string text, string title)
        {
            Shared?.Invoke(title, text);
            return Task.CompletedTask;
        }
    }
}
