/*
 * A confirmation popup for closing a game table: pressing OK raises PopupCommand with the single
 * argument "CLOSETABLE" and then hides the view. Hiding runs through a one-millisecond animation
 * that sets IsVisible to false. Errors in either step are written to the trace log, not rethrown.
 */
namespace torvivex.Views.GameTables.SubViews
{
    using System;
    using System.Diagnostics;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using torvivex.Views.ActionButton;
    using torvivex.Views.CocossharpGameTable.POPUPPAGES;
    
    [global::Xamarin.Forms.Xaml.XamlCompilation(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public partial class CloseGameTableView : global::Xamarin.Forms.ContentView {
        
        /// <summary>
        /// The view still hides when no handler is attached, because the invoke is
        /// null-conditional.
        /// </summary>
        public event PopupCommandDelegate PopupCommand;
        
        public CloseGameTableView() {
            this.InitializeComponent();
        }
        
        private void OnBtnOK(object sender, System.EventArgs args) 
        {
          try {
                // If a handler throws, ClosePopup is skipped and the view stays visible.
                this.PopupCommand?.Invoke(new string[]{"CLOSETABLE"});     
                this.ClosePopup();
            }
            catch (Exception e) {
                UtilityClasses.ModCommon.TraceLog("Error CloseGameTableView OnBtnClosePopup "+ e.Message+ e.StackTrace);
            }
        }

          public void ClosePopup()
        {
            try
            {
                // Rate 1 and length 1 make the animation finish almost at once, and its callback
                // ignores the progress value.
                this.Animate(
                                "HIDECLOSEGAMETABLEVIEW",
                                new Animation(v =>
                                {
                                    this.IsVisible = false;                                  
                                }, 0, 1),
                                1,
                                1,
                                Easing.Linear);
            }
            catch (Exception ex)
            {
                UtilityClasses.ModCommon.TraceLog("Error CloseGameTableView-ClosePopup "+ex.Message);
            }
        }
    }
}
