/*
 * A plain List of tournament table rows with id, name, count and chip stacks as strings, plus an
 * IsPlayerSeated bool.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyTablesData : List<TourneyTables>
    {
    }

    public class TourneyTables
    {
        public string TableID { get; set; }
        public string TableName { get; set; }
        public string Cnt { get; set; }
        public string MinChips { get; set; }
        public string MaxChips { get; set; }
        /// <summary>
        /// Computed on read: MinChips "1200" and MaxChips "8000" give "1200 / 8000 " with a
        /// trailing space.
        /// </summary>
        public string TTChips { get => $"{MinChips} / {MaxChips} "; }
        public string MaxPlayerPerTable { get; set; }
        public bool IsPlayerSeated { get; set; }
        public string CurrentLevel { get; set; }

    }
}
