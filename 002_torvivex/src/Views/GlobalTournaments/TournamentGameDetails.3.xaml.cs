using Android.Util;
using GlobalResources;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TouchEffect.Droid;
using torvivex.Views.MoreActivity;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace torvivex.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentGameDetails : ContentPage, IDisposable
    {
    }
}
