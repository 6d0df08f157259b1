using System;
using Rg.Plugins.Popup.Animations;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.CocossharpGameTable.POPUPPAGES
{
    public partial class PlayerHandHistory : Rg.Plugins.Popup.Pages.PopupPage, IDisposable
    {
        /// <summary>
        /// The row binds to PlayerPosition, Nickname, ActionType, ActionAmount and
        /// PlayerCurrentCredit, so its binding context must expose these.
        /// </summary>
        public PlayerHandHistory()
        {
            // The converters the XAML uses are not declared on this page, so they must come from
            // application resources.
            InitializeComponent();
        }

        public void Dispose()
        {
        }
    }
}
