/*
 * Shows the game types from the shared ModCommon.ObjGameTypeList as a dark list with one centred
 * label per item, bound to GameName. A tap clears the row selection and, when the item is a Table,
 * passes its name and id to the subscribers of OnSelectGameType.
 */
using System;
using torvivex.Models;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.Views.Menu
{
    /// <summary>
    /// The drop-down list of the game types the server lists (ModCommon.ObjGameTypeList); a game
    /// tapped raises OnSelectGameType with its name and id.
    /// </summary>
    public class GameTypeList : ContentView
    {
        public event SelectedGameTypeDelegate OnSelectGameType;

        private ListView GameList;

        public GameTypeList()
        {
            // The shared list is assigned as the source at construction. Each row is a ViewCell
            // that holds one label.
            GameList = new ListView
            {
                BackgroundColor = Color.FromRgb(33, 32, 41),
                SeparatorColor = Color.FromRgb(99, 101, 99),
                HasUnevenRows = true,
                ItemsSource = ModCommon.ObjGameTypeList,
                ItemTemplate = new DataTemplate(() =>
                {
                    var lblGameName = new Label { TextColor = Color.White, FontSize = App.DefaultFontSize16, HorizontalTextAlignment = TextAlignment.Center, Margin = new Thickness(0d, 8d) };
                    lblGameName.SetBinding(Label.TextProperty, "GameName");
                    return new ViewCell { View = lblGameName };
                })
            };
            GameList.ItemTapped += GameList_ItemTapped;
            Content = GameList;
        }

        private void GameList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                // Clearing the selection means no row stays highlighted after a tap.
                GameList.SelectedItem = null;
                // An item that is not a Table raises nothing, and nothing is raised while there is
                // no subscriber.
                if (e.Item is Table ObjGame)
                    OnSelectGameType?.Invoke(ObjGame.GameName, ObjGame.GameID);
            }
            catch (Exception ex)
            {
                // Failures are only logged, and the list stays open.
                ModCommon.TraceLog("Error GameTypeList GameList_ItemTapped " + ex.Message);
            }
        }
    }
}
