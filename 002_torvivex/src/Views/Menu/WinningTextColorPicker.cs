using System;
using DLToolkit.Forms.Controls;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Profile;
using Xamarin.Forms;

namespace torvivex.Views.Menu
{
    /// <summary>
    /// The chat's winning-text colour picker: the colours of ShowDealerColorList; a tap ticks one, sets
    /// SelectedWinningTextColor and raises WinningTextColorCommand with it.
    /// </summary>
    public class WinningTextColorPicker : ContentView
    {
        ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly FlowListView ColorItemList;

        public event WinningTextColorCommandDelegate WinningTextColorCommand;

        public WinningTextColorPicker()
        {
            BindingContext = vm;
            Content = ColorPickerLayout.Build(ColorItemTapped, out ColorItemList);
            GetColorList();
        }

        public async void GetColorList()
        {
            await vm.ShowDealerColorList();
            ColorItemList.FlowItemsSource = vm._ChooseDealerColor;
        }

        void ColorItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (!(e.Item is ProfilePageViewModel.AllSoundType ObjColor))
                    return;
                foreach (ProfilePageViewModel.AllSoundType I in vm._ChooseDealerColor)
                    I.ImageOpacity2 = 0;
                ObjColor.ImageOpacity2 = 1;
                vm.SelectedWinningTextColor = ObjColor.BackColor;
                WinningTextColorCommand?.Invoke(vm.SelectedWinningTextColor);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error WinningTextColorPicker-ColorItemTapped " + ex.Message);
            }
        }
    }
}
