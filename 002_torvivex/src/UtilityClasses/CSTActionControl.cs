/*
 * Builds every panel once in the constructor, stacks them all in the same grid cell, and lets the
 * ControlPNLType setter choose which one is visible. Button taps become OnButtonClickEvent calls
 * that carry an action type string and an amount read at the moment of the tap. A single static
 * wait-list button moves between instances, and the static WaitListOwner field decides whose event
 * receives its taps.
 */
using System;
using System.Collections.Generic;
using torvivex.NativeControls;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.GameTables.SubViews;
using Xamarin.Forms;

namespace torvivex
{
    /// <summary>
    /// The table's action panel: ControlPNLType (a GameActionPanel name) picks the one panel shown,
    /// each a text and its buttons. A button raises OnButtonClickEvent with its action type and
    /// amount. HIDEPANEL and BACKPANEL show nothing.
    /// </summary>
    public class CSTActionControl : ContentView
    {
        /// <summary>
        /// One wait-list button shared by every table's action control; it sits in the control that
        /// last placed it on a wait-list panel, and its taps go to that control.
        /// </summary>
        public static CSTWaitListButton BtnWaitList = new CSTWaitListButton();
        /// <summary>
        /// Set by PlaceWaitListButton; while it is null no control holds the button, and the
        /// button's taps are dropped.
        /// </summary>
        static CSTActionControl WaitListOwner;

        public event ButtonClickDelegate OnButtonClickEvent;

        /// <summary>
        /// Keyed by GameActionPanel name; a name added twice would make Dictionary.Add throw in the
        /// constructor.
        /// </summary>
        readonly Dictionary<string, StackLayout> Panels = new Dictionary<string, StackLayout>();
        readonly Label JoinWaitListLabel = NewLabel("");
        readonly Label WaitRankLabel = NewLabel("");
        readonly Label SideShowLabel = NewLabel("");
        readonly Label PostBBLabel = NewLabel("");
        readonly Label PostSBLabel = NewLabel("");
        readonly Label MissBBLabel = NewLabel("");
        readonly Label MissSBLabel = NewLabel("");
        readonly StackLayout JoinWaitListButtons;
        readonly StackLayout WaitRankButtons;

        string _ControlPNLType = GameActionPanel.HIDEPANEL;
        string _JoinWaitListText;
        string _SideShowText;
        double _PostBBAmount;
        double _PostSBAmount;

        /// <summary>
        /// Whether the player is sitting out; kept for the table, not shown.
        /// </summary>
        public bool IsPlayerSitout { get; set; }

        public string ControlPNLType
        {
            get => _ControlPNLType;
            set
            {
                _ControlPNLType = value;
                // Every panel is visited, so switching panels never leaves two of them visible at
                // once.
                foreach (var ObjPanel in Panels)
                {
                    ObjPanel.Value.IsVisible = ObjPanel.Key == value;
                }
                // The control's own visibility follows whether the name has a panel, so a null or
                // unknown name hides the whole control rather than leaving an empty frame.
                IsVisible = value != null && Panels.ContainsKey(value);
            }
        }

        /// <summary>
        /// Text of both wait-list panels, e.g. "You are at #2 position.".
        /// </summary>
        public string JoinWaitListText
        {
            get => _JoinWaitListText;
            set
            {
                _JoinWaitListText = value;
                JoinWaitListLabel.Text = value;
                WaitRankLabel.Text = value;
            }
        }

        public string SideShowText
        {
            get => _SideShowText;
            set
            {
                _SideShowText = value;
                SideShowLabel.Text = value;
            }
        }

        public double PostBBAmount
        {
            get => _PostBBAmount;
            set
            {
                _PostBBAmount = value;
                // The amount uses default double formatting in the current culture: 20 shows as
                // "Post big blind of 20?", and 2.5 shows as "2.5" or "2,5" depending on culture.
                PostBBLabel.Text = $"Post big blind of {value}?";
                MissBBLabel.Text = $"You missed the blinds. Post {value}?";
            }
        }

        public double PostSBAmount
        {
            get => _PostSBAmount;
            set
            {
                _PostSBAmount = value;
                PostSBLabel.Text = $"Post small blind of {value}?";
                MissSBLabel.Text = $"You missed the blinds. Post {value}?";
            }
        }

        static CSTActionControl()
        {
            // Runs once per process, so the shared button has exactly one handler, which forwards
            // to whichever control owns the button at that moment.
            BtnWaitList.Clicked += (s, e) => WaitListOwner?.RaiseButtonClick("WAITINGLIST", BtnWaitList.ButtonValue);
        }

        public CSTActionControl()
        {
            var ObjPanelsGrid = new Grid();
            AddPanel(ObjPanelsGrid, GameActionPanel.JOINWAITLISTPANEL, JoinWaitListLabel, NewButton("Join Wait List", "JOINWAITLIST", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.WAITRANKPANEL, WaitRankLabel, NewButton("Unjoin Wait List", "UNJOINWAITLIST", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.SIDESHOWASKPANEL, SideShowLabel, NewButton("Accept", "SIDESHOWACCEPT", () => 0), NewButton("Reject", "SIDESHOWREJECT", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.SITBACKPANEL, NewLabel("You have stood up."), NewButton("Sit Back", "SITBACK", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.IAMBACKPANEL, NewLabel("You are sitting out."), NewButton("I'm Back", "BACK", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.SITOUTPANEL, NewLabel("You are sitting out."), NewButton("I'm Back", "BACK", () => 0), NewButton("Stand Up", "STANDUP", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.INVITEFRIENDPANEL, NewLabel("Invite your friends to this table."));
            // Amounts are passed as functions, so the value is read at tap time: if PostBBAmount
            // becomes 50 after the panels are built, Post BB still sends 50.
            AddPanel(ObjPanelsGrid, GameActionPanel.POSTBBBLINDPANEL, PostBBLabel, NewButton("Post BB", "POSTBB", () => PostBBAmount), NewButton("Sit Out", "SITOUT", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.POSTSBBLINDPANEL, PostSBLabel, NewButton("Post SB", "POSTSB", () => PostSBAmount), NewButton("Sit Out", "SITOUT", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.POSTMISSBLINDPANEL, MissBBLabel, NewButton("Post Big Blind", "Post Big Blind", () => PostBBAmount), NewButton("Sit Out", "SITOUT", () => 0));
            AddPanel(ObjPanelsGrid, GameActionPanel.POSTMISBBLINDPANEL, MissSBLabel, NewButton("Post Missed BB", "POSTMBBB", () => PostSBAmount), NewButton("Post Missed SB", "POSTMSBB", () => PostSBAmount), NewButton("Sit Out", "SITOUT", () => 0));
            // Children[1] is the button row because AddPanel always adds the label first and the
            // row second; changing that order breaks these casts.
            JoinWaitListButtons = (StackLayout)Panels[GameActionPanel.JOINWAITLISTPANEL].Children[1];
            WaitRankButtons = (StackLayout)Panels[GameActionPanel.WAITRANKPANEL].Children[1];
            Content = ObjPanelsGrid;
            // Applies the hidden state through the setter, which also sets the control's own
            // visibility.
            ControlPNLType = GameActionPanel.HIDEPANEL;
        }

        /// <summary>
        /// Shows (true) or removes (false) the shared wait-list button on the unjoin (wait rank)
        /// panel.
        /// </summary>
        public void ShowWaitListButtonOnUnjoinPanel(bool IsShowWaitList)
        {
            PlaceWaitListButton(WaitRankButtons, IsShowWaitList);
        }

        /// <summary>
        /// Shows (true) or removes (false) the shared wait-list button on the join panel.
        /// </summary>
        public void ShowWaitListButtonOnJoinPanel(bool IsShowWaitList)
        {
            PlaceWaitListButton(JoinWaitListButtons, IsShowWaitList);
        }

        void PlaceWaitListButton(StackLayout ObjButtons, bool IsShow)
        {
            try
            {
                if (IsShow)
                {
                    // A view can belong to only one layout, so the button is taken out of its
                    // current parent before being added here; the check skips this when the button
                    // is already in place.
                    if (BtnWaitList.Parent != ObjButtons)
                    {
                        (BtnWaitList.Parent as Layout<View>)?.Children.Remove(BtnWaitList);
                        ObjButtons.Children.Add(BtnWaitList);
                    }
                    // Ownership moves even when the button was already here, so the last control
                    // to show the button receives its taps.
                    WaitListOwner = this;
                }
                else if (BtnWaitList.Parent == ObjButtons)
                {
                    ObjButtons.Children.Remove(BtnWaitList);
                    WaitListOwner = null;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers get no signal that the move failed.
                ModCommon.TraceLog("Error CSTActionControl PlaceWaitListButton " + ex.Message);
            }
        }

        /// <summary>
        /// With no buttons the row is still added, empty, as for the invite-friends panel, so
        /// Children[1] exists for every panel.
        /// </summary>
        void AddPanel(Grid ObjPanelsGrid, string PanelType, Label ObjText, params SubmitImage[] ObjButtons)
        {
            var ObjButtonRow = new StackLayout { Orientation = StackOrientation.Horizontal, HorizontalOptions = LayoutOptions.Center, Spacing = 8 };
            foreach (var ObjButton in ObjButtons)
            {
                ObjButtonRow.Children.Add(ObjButton);
            }
            // Panels start hidden; no row or column is set, so all of them share the grid's first
            // cell and overlap.
            var ObjPanel = new StackLayout { IsVisible = false, Spacing = 4, Children = { ObjText, ObjButtonRow } };
            Panels.Add(PanelType, ObjPanel);
            ObjPanelsGrid.Children.Add(ObjPanel);
        }

        SubmitImage NewButton(string Text, string ActionType, Func<double> ActionValue)
        {
            var ObjButton = new SubmitImage { RegularSource = "BtnBlank.png", LabelText = Text, WidthRequest = 130, HeightRequest = 40 };
            // Taps arrive through SubmitImage's Completed event, and the amount function runs
            // again on each tap.
            ObjButton.Completed += (s, e) => RaiseButtonClick(ActionType, ActionValue());
            return ObjButton;
        }

        /// <summary>
        /// Static because the label fields above call it in their initializers, and field
        /// initializers cannot use instance methods.
        /// </summary>
        static Label NewLabel(string Text)
        {
            return new Label { Text = Text, TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center };
        }

        void RaiseButtonClick(string ActionType, double ActionValue)
        {
            // An exception from a handler is logged here instead of reaching the button that
            // raised the tap.
            try
            {
                OnButtonClickEvent?.Invoke(ActionType, ActionValue);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTActionControl RaiseButtonClick " + ex.Message);
            }
        }
    }
}
