/*
 * Models one tournament entry for a lobby list, and MTTTableList is a plain List of them. Most
 * fields are strings, even counts, dates, ports and buy-ins, so callers must parse them. A few
 * flags are real bools, while IsSatelite and AllowLateReg stay strings.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    /// <summary>
    /// Adds no members; it is a named List&lt;MTTTable&gt; type that MTTTables uses for its
    /// MTTGameTables property.
    /// </summary>
    public class MTTTableList : List<MTTTable>
    {
    }

    public class MTTTable
    {
        public int TourID { get; set; }
        public string TourName { get; set; }
        public string Players { get; set; }
        public string PlayersCnt { get; set; }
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
        /// StartAndTime and the bool flags that follow are stored fields, not computed from
        /// StartDate, StartTime or the other string fields.
        /// </summary>
        public string StartAndTime { get; set; }
        public string ShowGameType { get; set; }
        public bool IsPassword { get; set; }
        public bool IsFast { get; set; }
        public bool IsTourbo { get; set; }
        public bool IsBounty { get; set; }
        public bool IsReEntry { get; set; }

        public string HeaderImageURL { get; set; }
        public string WinningAmt { get; set; }
        /// <summary>
        /// VipPoints is a double, unlike the string-typed BuyInPts above.
        /// </summary>
        public double VipPoints { get; set; }
        public bool IsSTT { get; set; }
        public bool IsDoubleUp { get; set; }

    }
}
