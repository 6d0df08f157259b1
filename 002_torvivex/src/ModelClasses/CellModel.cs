using torvivex.Models;

namespace torvivex.ModelClasses
{
    /// <summary>
    /// The rows a tournament table view lists: the players at the table.
    /// </summary>
    public class CellModel
    {
        public TourneyPlayersData CellItems { get; set; }
    }
}
