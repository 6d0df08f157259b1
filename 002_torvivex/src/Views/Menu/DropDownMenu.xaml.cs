/*
 * A drop-down control that shows a list of ItemDataSource entries and tracks which one is
 * selected. When a row is tapped, every entry whose Value matches the tapped one is marked
 * selected and the rest are cleared, in both the list's current source and the ItemDataSource
 * property. The list is then reloaded and ListItemClicked is raised. A binding-context change
 * reloads the list from ItemDataSource, so that property must be filled before the context is set.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.Generic;
using torvivex.UtilityClasses;
using System.Reflection;

namespace torvivex.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DropDownMenu : ContentView
    {
        public List<ItemDataSource> ItemDataSource { get; set; }
        public event EventHandler ListItemClicked;
        public int SelectedIndex = -1;
        private PropertyInfo[] ItemList;
        private object TapData;
        public DropDownMenu()
        {
            try
            {
                InitializeComponent();
                this.BindingContext = ItemDataSource;
                // Hooked after the first BindingContext assignment, so only later context changes
                // reload the list.
                this.BindingContextChanged += OnBindingContextChenge;

            }
            catch (Exception)
            {
            }
        }
        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                if (e.Item == null)
                    return;

                ItemDataSource selecteditem = (ItemDataSource)e.Item;

                // The cast requires ItemsSource to be a List<ItemDataSource>; any other type
                // throws here, and the catch below logs it.
                foreach (ItemDataSource item in (List<ItemDataSource>)ListItems.ItemsSource)
                {
                    item.IsSelected = false;

                    // Strings compare by value, so every entry sharing the tapped Value becomes
                    // selected, e.g. two entries with Value "A" are both marked.
                    if(item.Value == selecteditem.Value)
                    {
                        selecteditem.IsSelected = true;
                        item.IsSelected = true;

                    }

                }

                // The same marking is applied to ItemDataSource, which can be a different list
                // from the one the view currently shows.
                foreach (ItemDataSource item in ItemDataSource)
                {
                    item.IsSelected = false;

                    if (item.Value == selecteditem.Value)
                    {
                        selecteditem.IsSelected = true;
                        item.IsSelected = true;

                    }

                }

                // ItemDataSource raises no property-change notifications, so clearing and
                // reassigning the source makes the list rebuild its rows to show the new
                // IsSelected values.
                ListItems.ItemsSource = null;
                ListItems.ItemsSource = ItemDataSource;
                // The original tap arguments are passed on, so handlers read the tapped entry from
                // e.Item.
                ListItemClicked(sender,e);

            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error DropDownMenu-Handle_ItemTapped " + ex.Message);
                return;
            }
        }
        void OnBindingContextChenge(object sender, EventArgs e)
        {
            // Respond to the change in context.

            try
            {
                // The list shows the ItemDataSource property, not the new binding context object.
                ListItems.ItemsSource = ItemDataSource;

            }
            catch (Exception)
            {
            }

            System.Console.WriteLine("BindingContext changed");
        }
    }
    public class ItemDataSource
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AccountNumber { get; set; }
        public string BankID { get; set; }
        public string BankName { get; set; }
        public string DocumentID { get; set; }
        public string DisplayString { get; set; }
        /// <summary>
        /// The key that tap handling compares to decide selection.
        /// </summary>
        public string Value { get; set; }
        public bool IsSelected { get; set; }

    }
}
