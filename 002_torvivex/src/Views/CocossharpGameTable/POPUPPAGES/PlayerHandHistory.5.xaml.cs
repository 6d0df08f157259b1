using System;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms.Internals;


using Newtonsoft.Json;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using torvivex.Helpers;
using torvivex.ModelClasses;
using torviVex.Services;
using torviVex.Helpers;
using torviVex.ModelClasses;


using torviVex;
using torvivex.Renderers;
using System.Dynamic;
using ModernHttpClient;

using System.Threading;
using torvivex.Views.CocossharpGameTable.Plugin;
using torviVex.Views.Tabbed;
using static torviVex.Helpers.CommonClass;
using static torviVex.ModelClasses.EnumFile;
using ScanbotSDK.Xamarin.Forms;
using Plugin.SimpleAudioPlayer;
using Xamarin.Essentials;

using Plugin.Settings;
using torviVex.ApiCalls;

using static torviVex.Views.CocossharpGameTable.Helpers.Settings;
using static torviVex.Views.CocossharpGameTable.Helpers.DelegateCocos;
using static torviVex.Views.CocossharpGameTable.Plugin.DrawCard;
using Timer = System.Threading.Timer;
using static torviVex.ModelClasses.socketClassModel;
using torvivex.Helpers.SocketHelpers;
using torviVex.Views.Upcoming;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PlayerHandHistory : Rg.Plugins.Popup.Pages.PopupPage, IDisposable
    {
        /// <summary>
        /// Builds the popup page; as a PopupPage it is shown over the game table instead of
        /// replacing it, so the table stays underneath while the hand history is open.
        /// </summary>
        public PlayerHandHistory()
        {
            // Loads the XAML layout, which is compiled at build time. This must run before any
            // named element from the markup is touched, because those fields stay null until it
            // has run.
            InitializeComponent();
        }
    }
}
