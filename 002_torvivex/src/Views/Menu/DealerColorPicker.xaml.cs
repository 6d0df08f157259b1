/*
 * Loads the chat color choices from its own profile view model into a flow list. When an item is
 * tapped, it marks that one choice as ticked through its opacity, stores the choice's back color
 * as the selected dealer color, and raises DealerColorCommand with it. Loading starts from the
 * constructor, so the list fills in after construction ends.
 */
using DLToolkit.Forms.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using torvivex.ViewModels.Profile;
using torvivex.UtilityClasses;

namespace torvivex.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DealerColorPicker : ContentView
    {
        ProfilePageViewModel vm = new ProfilePageViewModel();

        public event DealerColorCommandDelegate DealerColorCommand;
        public DealerColorPicker() {
            // The binding context is set before InitializeComponent, so the XAML bindings resolve
            // against this instance's view model.
            BindingContext = vm;
            InitializeComponent();            
            // The constructor returns without waiting for the colors to finish loading.
            GetDColorList();
        }

        public async void GetDColorList() {
            await vm.LoadChatColors();
            ColorItemList.FlowItemsSource = vm.ChatColors;
        }


        void ColorItemTapped(object sender, ItemTappedEventArgs e) {
            try {
                if (e.Item == null) {
                    return;
                }
                ColorTapped(e.Item);
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error theme-ItemTapped " + ex.Message);
            }
        }

        private void ColorTapped(dynamic ObjTemp) {
            try {
                // Every choice is reset first, so exactly one stays ticked: tapping blue after red
                // clears red.
                foreach (ProfilePageViewModel.ChatColorChoice I in vm.ChatColors) {
                    I.ImageOpacity2 = 0;
                }
                // The item is dynamic, so a missing ImageOpacity2 fails at runtime and lands in
                // the catch below.
                ObjTemp.ImageOpacity2 = 1;

                List<string> TickedIds = vm.ChatColors.Where(x => x.ImageOpacity2 == 1)
                   .Select(x => x.ColorName)
                   .ToList();

                List<string> BackColor = vm.ChatColors.Where(x => x.ImageOpacity2 == 1)
                   .Select(x => x.BackColor)
                   .ToList();

                // Only the first match is used; with one tick set, ColorName and BackColor lists
                // line up at index zero.
                if (TickedIds.Count > 0) {
                    vm.SelectedDealerColor = BackColor[0];
                    DealerColorCommand?.Invoke(vm.SelectedDealerColor);
                }
            }
            catch (Exception ex) {
                ModCommon.TraceLog("Error Cashier-BankListItemTapped " + ex.Message);
            }
        }

    }
}
