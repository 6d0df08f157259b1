/*
 * A plain List of blind levels; each BLINDSTRUCTURE row keeps strings plus a CurrentLevel bool.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class TourneyTablesBlindStructure : List<BLINDSTRUCTURE>
    {
    }
    public class BLINDSTRUCTURE
    {
        public string LevelNo { get; set; }
        public string SmallBlind { get; set; }
        public string BigBlind { get; set; }
        /// <summary>
        /// Computed on read: SmallBlind "25" and BigBlind "50" give "25 / 50 " with a trailing
        /// space.
        /// </summary>
        public string BBlinds { get => $"{SmallBlind} / {BigBlind} "; }
        public string Ante { get; set; }
        public bool CurrentLevel { get; set; }


    }
}
