using DLToolkit.Forms.Controls;
using MR.Gestures;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using System;
using torvivex.Helpers;
using torvivex.Models;
using torvivex.Popups;
using torvivex.ViewModels.Lobby;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using Plugin.SimpleAudioPlayer;
using Plugin.Multilingual;
namespace torvivex.Views.Lobby
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewGameLobby : ContentPage, IDisposable
    {

    }
}
