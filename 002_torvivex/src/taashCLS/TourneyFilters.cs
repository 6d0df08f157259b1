/*
 * Builds the tournament filter panel. Each group checkbox is paired with the Filter list it feeds
 * and the value it stands for, and each flag checkbox with a setter for one Filter field.
 * Env.MainLobbyFilters.AddOption places each box with its text. The boxes are read only when APPLY
 * is pressed, so ticking one changes nothing until then.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace torvivex.taashCLS
{
    /// <summary>
    /// The tournament lobby's filter panel: game speed, limit, tournament type and status, private,
    /// late registration, re-entry, hide empty / full. APPLY stores the choices in Filter and
    /// raises ItemClicked_Reset so the lobby reloads.
    /// </summary>
    public class TourneyFilters : ContentView
    {
        /// <summary>
        /// Raised with "APPLY" as its argument after Filter has been updated.
        /// </summary>
        public event EventHandler<object> ItemClicked_Reset;

        /// <summary>
        /// There is a single instance whose lists are changed in place, so any holder of it sees
        /// the result of APPLY.
        /// </summary>
        public TourneyFilter Filter { get; } = new TourneyFilter();

        /// <summary>
        /// Each tuple holds a reference to one of Filter's lists, not a copy.
        /// </summary>
        readonly List<(CheckBox Box, List<string> List, string Value)> Options = new List<(CheckBox, List<string>, string)>();
        readonly List<(CheckBox Box, Action<bool> Set)> Flags = new List<(CheckBox, Action<bool>)>();

        public TourneyFilters()
        {
            var ObjStack = new StackLayout { BackgroundColor = Color.FromHex("#E6101010"), Padding = 10 };
            AddGroup(ObjStack, "Game Speed", Filter.GameSpeed, "Regular", "Fast", "Turbo");
            AddGroup(ObjStack, "Limit", Filter.Limit, "NL", "PL");
            AddGroup(ObjStack, "Tournament Type", Filter.TourType, "MTT", "SNG");
            AddGroup(ObjStack, "Status", Filter.TourStatus, "Registering", "Late Reg", "Running", "Finished");
            AddFlag(ObjStack, "Private", Value => Filter.PrivateTourney = Value);
            AddFlag(ObjStack, "Late Registration", Value => Filter.LateReg = Value);
            AddFlag(ObjStack, "Re-Entry", Value => Filter.ReEntry = Value);
            AddFlag(ObjStack, "Hide Empty", Value => Filter.HideEmpty = Value);
            AddFlag(ObjStack, "Hide Full", Value => Filter.HideFull = Value);
            var ObjApply = new Button { Text = "APPLY" };
            ObjApply.Clicked += OnApplyClicked;
            ObjStack.Children.Add(ObjApply);
            Content = new ScrollView { Content = ObjStack };
        }

        /// <summary>
        /// Each value is both the checkbox text and the string sent, e.g. "Late Reg" goes into
        /// TourStatus as written.
        /// </summary>
        void AddGroup(StackLayout ObjStack, string Title, List<string> List, params string[] Values)
        {
            ObjStack.Children.Add(new Label { Text = Title, TextColor = Color.White });
            foreach (string Value in Values)
            {
                var ObjBox = new CheckBox();
                Options.Add((ObjBox, List, Value));
                Env.MainLobbyFilters.AddOption(ObjStack, ObjBox, Value);
            }
        }

        void AddFlag(StackLayout ObjStack, string Text, Action<bool> Set)
        {
            var ObjBox = new CheckBox();
            Flags.Add((ObjBox, Set));
            Env.MainLobbyFilters.AddOption(ObjStack, ObjBox, Text);
        }

        void OnApplyClicked(object sender, EventArgs e)
        {
            // First every option value is removed, then the checked ones are added back. For
            // example, with Fast and Turbo checked, GameSpeed becomes ["Fast","Turbo"]. Unchecking
            // Turbo and applying again gives ["Fast"] with no duplicates. Strings that are not
            // option values stay in the lists.
            foreach (var Option in Options)
                Option.List.Remove(Option.Value);
            foreach (var Option in Options)
                if (Option.Box.IsChecked)
                    Option.List.Add(Option.Value);
            // Every flag is overwritten from its box on each APPLY.
            foreach (var Flag in Flags)
                Flag.Set(Flag.Box.IsChecked);
            // With no subscriber, APPLY only updates Filter.
            ItemClicked_Reset?.Invoke(this, "APPLY");
        }
    }
}
