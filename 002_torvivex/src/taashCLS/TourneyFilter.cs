using System.Collections.Generic;

namespace torvivex.taashCLS
{
    /// <summary>
    /// The tournament lobby's filter choices, sent with each list request: the tab's game type
    /// (none for All) and the filter panel's choices. An empty list filters nothing.
    /// </summary>
    public class TourneyFilter
    {
        public List<string> GameTableType = new List<string>();
        public List<string> GameSpeed = new List<string>();
        public List<string> Limit = new List<string>();
        public List<string> TourType = new List<string>();
        public List<string> TourStatus = new List<string>();
        public bool PrivateTourney;
        public bool LateReg;
        public bool ReEntry;
        public bool HideEmpty;
        public bool HideFull;
    }
}
