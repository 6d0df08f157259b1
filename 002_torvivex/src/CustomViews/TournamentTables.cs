/*
 * Popup that builds its content once in the constructor from the values passed in: labels for the
 * table, its players, level and blinds, then a list of the players and a close button, all made by
 * TablePopupLayout in that order.
 */
using Rg.Plugins.Popup.Pages;
using torvivex.ModelClasses;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.CustomViews
{
    /// <summary>
    /// The player's tournament table: its id and player count, the running players of the
    /// tournament, the level and blinds, and the players at the table with their chips.
    /// </summary>
    public class TournamentTables : PopupPage
    {
        public TournamentTables(string TableID, int RunningPlayerCount, bool IsPlayerSeated, CellModel Players, int TSeatNo, int ByPlayerSeatNo, string CurrentLevel, string NextLevel, string SmallBlind, string BigBlind, string Cnt)
        {
            // Each item of Players.CellItems needs Players and Chips properties, which the cell
            // binds.
            var PlayersList = new ListView
            {
                ItemsSource = Players.CellItems,
                ItemTemplate = new DataTemplate(() =>
                {
                    // The template runs per row, so every row gets its own cell.
                    var Cell = new TextCell { TextColor = Color.White, DetailColor = Color.FromHex("#ADAFAE") };
                    Cell.SetBinding(TextCell.TextProperty, "Players");
                    // stringFormat prefixes the chip count, so 1500 shows as "Chips: 1500".
                    Cell.SetBinding(TextCell.DetailProperty, new Binding("Chips", stringFormat: "Chips: {0}"));
                    return Cell;
                })
            };
            Content = TablePopupLayout.NewPanel(
                TablePopupLayout.NewLabel("Table ID : " + TableID, 20),
                TablePopupLayout.NewLabel("Players : " + Cnt),
                TablePopupLayout.NewLabel("Running Players : " + RunningPlayerCount),
                TablePopupLayout.NewLabel("Level : " + CurrentLevel + "  Next Level : " + NextLevel),
                TablePopupLayout.NewLabel("Blinds : " + SmallBlind + " / " + BigBlind),
                PlayersList,
                TablePopupLayout.NewCloseButton(this));
        }
    }
}
