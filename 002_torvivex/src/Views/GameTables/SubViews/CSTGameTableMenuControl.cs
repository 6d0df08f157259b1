using System;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using Xamarin.Forms;

namespace torvivex.Views.GameTables.SubViews
{
    /// <summary>
    /// Tournament rebuy button of the table: shown while the rebuy threshold is active
    /// (IsActiveThreshold); a tap raises OnClicked("CREDIT"), the table's rebuy request.
    /// </summary>
    public class CSTGameTableMenuControl : ContentView
    {
        public event GameTableMenuClickEvent OnClicked;

        readonly SubmitImage RebuyButton = new SubmitImage { RegularSource = "slider_icon_reload.png", LabelText = "Rebuy", WidthRequest = 110, HeightRequest = 40, IsVisible = false };

        public CSTGameTableMenuControl()
        {
            RebuyButton.Completed += (s, e) =>
            {
                try
                {
                    OnClicked?.Invoke("CREDIT");
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error CSTGameTableMenuControl OnClicked " + ex.Message);
                }
            };
            Content = RebuyButton;
        }

        public void IsActiveThreshold(bool IsActive)
        {
            RebuyButton.IsVisible = IsActive;
        }
    }
}
