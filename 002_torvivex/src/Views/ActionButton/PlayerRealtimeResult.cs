/*
 * Shows each player's buy-in and winnings for a table in a three-column grid, with the watchers
 * listed below it. Assigning either list property moves a CollectionChanged subscription from the
 * old collection to the new one. After that, any change to the current list rebuilds every row
 * through ShowResult. The rows are also rebuilt each time the popup appears, and IsPageOpen is
 * cleared when it disappears.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Rg.Plugins.Popup.Pages;
using torvivex.Models;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// Table statistics: each player's buy-in and winnings, and the watchers. The lists are the
    /// table's live collections, so the rows are rebuilt whenever they change.
    /// </summary>
    public class PlayerRealtimeResult : PopupPage
    {
        public bool IsPageOpen { get; set; }
        public string CurrentTableID { get; set; }

        ObservableCollection<TableResult> _objPlayerList;
        public ObservableCollection<TableResult> objPlayerList
        {
            get => _objPlayerList;
            set => _objPlayerList = Watch(_objPlayerList, value);
        }

        ObservableCollection<TableResult> _objWatcherPlayerList;
        public ObservableCollection<TableResult> objWatcherPlayerList
        {
            get => _objWatcherPlayerList;
            set => _objWatcherPlayerList = Watch(_objWatcherPlayerList, value);
        }

        readonly Label LblHeader = TablePopupLayout.NewLabel(FontSize: 20);
        readonly Grid PlayerRows = new Grid { ColumnSpacing = 10 };
        readonly StackLayout WatcherRows = new StackLayout { Spacing = 2 };

        public PlayerRealtimeResult()
        {
            Content = TablePopupLayout.NewPanel(
                LblHeader,
                new ScrollView { Content = new StackLayout { Children = { PlayerRows, new Label { Text = "Watchers", TextColor = Color.White, FontSize = 18 }, WatcherRows } } },
                TablePopupLayout.NewCloseButton(this));
        }

        /// <summary>
        /// Detaching the old list stops a replaced collection from still rebuilding this view.
        /// Assigning the same list again unsubscribes and then resubscribes it, so its changes are
        /// still handled only once.
        /// </summary>
        ObservableCollection<TableResult> Watch(ObservableCollection<TableResult> OldList, ObservableCollection<TableResult> NewList)
        {
            if (OldList != null)
                OldList.CollectionChanged -= OnListChanged;
            if (NewList != null)
                NewList.CollectionChanged += OnListChanged;
            return NewList;
        }

        void OnListChanged(object sender, NotifyCollectionChangedEventArgs e) => ShowResult();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ShowResult();
        }

        void ShowResult()
        {
            try
            {
                // Each call rebuilds everything from scratch rather than patching rows, so the
                // grid always matches the whole list. Row 0 holds the headers, so with two players
                // their rows are 1 and 2.
                LblHeader.Text = "Table " + CurrentTableID + " Stats";
                PlayerRows.Children.Clear();
                PlayerRows.Children.Add(NewCell("Player", true), 0, 0);
                PlayerRows.Children.Add(NewCell("Buy In", true), 1, 0);
                PlayerRows.Children.Add(NewCell("Winnings", true), 2, 0);
                int Row = 1;
                // A null list makes this foreach throw. The catch logs it and leaves the header
                // and any rows already added.
                foreach (TableResult Result in objPlayerList)
                {
                    PlayerRows.Children.Add(NewCell(Result.PlayerName, false), 0, Row);
                    PlayerRows.Children.Add(NewCell(Result.BuyIn.ToString(), false), 1, Row);
                    PlayerRows.Children.Add(NewCell(Result.Winnings.ToString(), false), 2, Row);
                    Row++;
                }
                WatcherRows.Children.Clear();
                foreach (TableResult Watcher in objWatcherPlayerList)
                    WatcherRows.Children.Add(NewCell(Watcher.PlayerName, false));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error PlayerRealtimeResult ShowResult " + ex.Message);
            }
        }

        static Label NewCell(string Text, bool IsHeader) => new Label { Text = Text, TextColor = IsHeader ? Color.Gold : Color.White, FontSize = 15 };

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Only the flag is cleared here. The list subscriptions stay in place, so changes keep
            // rebuilding the rows while the popup is hidden.
            IsPageOpen = false;
        }
    }
}
