using System.Collections.Generic;

namespace torvivex.Models
{
    /// <summary>
    /// The game types from GetGameList, a JSON array that deserializes straight into this list.
    /// </summary>
    public class GameTypeList : List<Table>
    {
    }
}
