namespace torvivex.Models
{
    /// <summary>
    /// Texts of the tournament add-on / rebuy panel. HeaderText is "Add on" or "Rebuy".
    /// </summary>
    public class TournamentRebuyAddOnData
    {
        public string HeaderText { get; set; }
        public string AddOnChips { get; set; }
        public string AddOnAmount { get; set; }
        public string TotalTime { get; set; }
        public string EligibleBalance { get; set; }
        public string RubuyCost { get; set; }
        public string ChipsToAdded { get; set; }
        public string TotalRebuys { get; set; }
    }
}
