/*
 * Models one tournament entry for a lobby list, and SNGTableList is a plain List of them. The
 * fields match MTTTable's up to IsReEntry, but SNGTable lacks PlayersCnt and MTTTable's trailing
 * fields such as VipPoints and IsDoubleUp. The two types are therefore not interchangeable.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    /// <summary>
    /// Adds no members; SNGTables exposes it as STTGameTables.
    /// </summary>
    public class SNGTableList : List<SNGTable>
    {
    }

    public class SNGTable
    {
        public int TourID { get; set; }
        public string TourName { get; set; }
        public string Players { get; set; }
        public string Status { get; set; }
        public string BuyInPts { get; set; }
        public string Password { get; set; }
        public string StartDate { get; set; }
        public string RegDate { get; set; }
        public string IP { get; set; }
        public string Port { get; set; }
        public string IsSatelite { get; set; }
        public int Parent { get; set; }
        public int GameSpeed { get; set; }
        public string Limit { get; set; }
        public int GameID { get; set; }
        public string GameName { get; set; }
        public bool IsLateReg { get; set; }
        public int LateRegPeriod { get; set; }
        public string AllowLateReg { get; set; }
        public string Images { get; set; }
        public string ColorCode { get; set; }
        public string MinPayOut { get; set; }
        public string StartTime { get; set; }
        public string ReBuys { get; set; }
        public string AddOns { get; set; }
        public bool IsJoined { get; set; }

        /// <summary>
        /// These display flags are stored values, not derived from the string fields above, so
        /// whoever fills the object must set them.
        /// </summary>
        public string StartAndTime { get; set; }
        public string ShowGameType { get; set; }
        public bool IsPassword { get; set; }
        public bool IsFast { get; set; }
        public bool IsTourbo { get; set; }
        public bool IsBounty { get; set; }
        public bool IsReEntry { get; set; }
    }
}
