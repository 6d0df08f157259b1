using System;
using System.Collections.Generic;
using torvivex.Models;
using Xamarin.Forms;

namespace torvivex.Env
{
    /// <summary>
    /// The lobby's filter panel: game speed, limit, players, stakes, private tables and money type.
    /// APPLY stores the choices in LobbyFilters and raises ItemClicked_Reset so the lobby reloads.
    /// </summary>
    public class MainLobbyFilters : ContentView
    {
        public event EventHandler<object> ItemClicked_Reset;

        readonly List<(CheckBox Box, List<string> Filter, string Value)> Options = new List<(CheckBox, List<string>, string)>();
        readonly CheckBox PrivateTables = new CheckBox();
        readonly Picker MoneyType = new Picker { Title = "Money", ItemsSource = new List<string> { "P", "R" } };

        public MainLobbyFilters()
        {
            var ObjStack = new StackLayout { BackgroundColor = Color.FromHex("#E6101010"), Padding = 10 };
            AddGroup(ObjStack, "Game Speed", LobbyFilters.l_GameSpeed, "Regular", "Fast", "Turbo");
            AddGroup(ObjStack, "Limit", LobbyFilters.l_LimitType, "NL", "PL");
            AddGroup(ObjStack, "Players", LobbyFilters.l_PlayersType, "2", "5", "6", "9");
            AddGroup(ObjStack, "Stakes", LobbyFilters.l_StakesType, "Low", "Medium", "High");
            AddOption(ObjStack, PrivateTables, "Private Tables");
            ObjStack.Children.Add(MoneyType);
            var ObjApply = new Button { Text = "APPLY" };
            ObjApply.Clicked += OnApplyClicked;
            ObjStack.Children.Add(ObjApply);
            Content = new ScrollView { Content = ObjStack };
        }

        void AddGroup(StackLayout ObjStack, string Title, List<string> Filter, params string[] Values)
        {
            ObjStack.Children.Add(new Label { Text = Title, TextColor = Color.White });
            foreach (string Value in Values)
            {
                var ObjBox = new CheckBox { IsChecked = Filter.Contains(Value) };
                Options.Add((ObjBox, Filter, Value));
                AddOption(ObjStack, ObjBox, Value);
            }
        }

        /// <summary>
        /// A row of a check box and its text; a tap anywhere on the row ticks or clears the box.
        /// The tournament lobby's filter panel builds its rows with it too.
        /// </summary>
        internal static void AddOption(StackLayout ObjStack, CheckBox ObjBox, string Text)
        {
            var ObjRow = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { ObjBox, new Label { Text = Text, TextColor = Color.White } } };
            var ObjTap = new TapGestureRecognizer();
            ObjTap.Tapped += (s, e) => ObjBox.IsChecked = !ObjBox.IsChecked;
            ObjRow.GestureRecognizers.Add(ObjTap);
            ObjStack.Children.Add(ObjRow);
        }

        void OnApplyClicked(object sender, EventArgs e)
        {
            foreach (var Option in Options)
                Option.Filter.Remove(Option.Value);
            foreach (var Option in Options)
                if (Option.Box.IsChecked)
                    Option.Filter.Add(Option.Value);
            LobbyFilters.b_PrivateTbl = PrivateTables.IsChecked;
            if (MoneyType.SelectedItem != null)
                LobbyFilters.Moneytype = MoneyType.SelectedItem.ToString();
            ItemClicked_Reset?.Invoke(this, "APPLY");
        }
    }
}
