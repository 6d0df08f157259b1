/*
 * The constructor draws a rounded dark box under a three-column flow list and starts loading the
 * view model's chat colours without waiting for them. Each cell binds its box colour to BackColor
 * and its tick's opacity to ImageOpacity2. A tap clears every tick, sets the tapped one and hands
 * its BackColor to the subclass's ColorPicked. Subclasses share the protected view model, which is
 * also the binding context, and decide which selection to store and which event to raise.
 */
using System;
using DLToolkit.Forms.Controls;
using torvivex.UtilityClasses;
using torvivex.ViewModels.Profile;
using Xamarin.Forms;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

namespace torvivex.Views.Menu
{
    /// <summary>
    /// The layout DealerColorPicker.xaml draws, for the player and winning-text pickers: a dark box
    /// with the colours of LoadChatColors in three columns, each with its tick (IconTick3 at
    /// ImageOpacity2). A tap ticks one colour and hands it to ColorPicked.
    /// </summary>
    public abstract class ColorPickerLayout : ContentView
    {
        /// <summary>
        /// Each picker instance creates its own view model, so a choice stored here reaches other
        /// views only through the subclass's event.
        /// </summary>
        protected ProfilePageViewModel vm = new ProfilePageViewModel();
        readonly FlowListView ColorItemList;

        protected ColorPickerLayout()
        {
            // The binding context is set before the content is built, so the list's cells bind
            // against this view model.
            BindingContext = vm;
            var Background = new RoundedBox
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.FromHex("#191919"),
                CornerRadius = 3,
                Margin = new Thickness(0, 2, 0, 13)
            };
            // The flow list builds each column cell from CreateColorItem.
            ColorItemList = new FlowListView
            {
                BackgroundColor = Color.Transparent,
                SeparatorVisibility = SeparatorVisibility.Default,
                HasUnevenRows = true,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                FlowColumnTemplate = new DataTemplate(CreateColorItem)
            };
            // With three columns, nine colours fill three rows and a tenth starts a fourth row.
            ColorItemList.FlowColumnCount = 3;
            ColorItemList.FlowItemTapped += ColorItemTapped;
            Content = new Grid { Children = { Background, ColorItemList } };
            // GetColorList is async void, so the constructor returns before the colours arrive,
            // and the list stays empty until LoadChatColors completes.
            GetColorList();
        }

        /// <summary>
        /// Awaits the view model's load, then points the list at vm.ChatColors.
        /// </summary>
        public async void GetColorList()
        {
            await vm.LoadChatColors();
            ColorItemList.FlowItemsSource = vm.ChatColors;
        }

        /// <summary>
        /// Keeps the colour picked and raises the picker's own command with it.
        /// </summary>
        protected abstract void ColorPicked(string Color);

        void ColorItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Only ChatColorChoice items are handled; a tap on any other item does nothing.
                if (!(e.Item is ProfilePageViewModel.ChatColorChoice ObjColor))
                    return;
                // Clearing every tick first leaves only the tapped colour ticked.
                foreach (ProfilePageViewModel.ChatColorChoice I in vm.ChatColors)
                    I.ImageOpacity2 = 0;
                ObjColor.ImageOpacity2 = 1;
                ColorPicked(ObjColor.BackColor);
            }
            catch (Exception ex)
            {
                // GetType().Name puts the subclass's name, such as PlayerColorPicker, in the log.
                ModCommon.TraceLog("Error " + GetType().Name + "-ColorItemTapped " + ex.Message);
            }
        }

        /// <summary>
        /// A cell has rows of 2.5, 35 and 2.5 units and star columns weighted 2.5, 50, 20 and 2.5,
        /// which total 75. The box and the tick share row 1 and span columns 1–2, so they cover
        /// 70/75 of the cell's width with thin margins at each side.
        /// </summary>
        static View CreateColorItem()
        {
            var Item = new Grid();
            Item.RowDefinitions.Add(new RowDefinition { Height = 2.5 });
            Item.RowDefinitions.Add(new RowDefinition { Height = 35 });
            Item.RowDefinitions.Add(new RowDefinition { Height = 2.5 });
            Item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.5, GridUnitType.Star) });
            Item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50, GridUnitType.Star) });
            Item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) });
            Item.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2.5, GridUnitType.Star) });
            var ColorBox = new RoundedBox { BorderColor = Color.FromHex("#575757"), BorderThickness = 2, CornerRadius = 2 };
            ColorBox.SetBinding(VisualElement.BackgroundColorProperty, "BackColor");
            var Tick = new Image { Source = "IconTick3", VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Center, WidthRequest = 25, HeightRequest = 25 };
            Tick.SetBinding(VisualElement.OpacityProperty, "ImageOpacity2");
            // Both parts take the same cell. The tick is added second, so it is drawn centred on
            // top of the box.
            foreach (View Part in new View[] { ColorBox, Tick })
            {
                Grid.SetRow(Part, 1);
                Grid.SetColumn(Part, 1);
                Grid.SetColumnSpan(Part, 2);
                Item.Children.Add(Part);
            }
            return Item;
        }
    }
}
