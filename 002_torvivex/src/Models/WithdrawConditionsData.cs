namespace torvivex.Models
{
    /// <summary>
    /// The breakdown of a withdrawal the server works out before it is confirmed: the amount asked,
    /// the amount eligible after charges, the wager and VIP conditions of bonuses, and the totals the
    /// tax on winnings (TDS) is worked out from. Amounts are numbers in text.
    /// </summary>
    public class WithdrawConditionsData
    {
        public string WithdrawAmount { get; set; }
        public string ActualWithdraw { get; set; }
        public string WagerCharge { get; set; }
        public string AccumWagere { get; set; }
        public string ExpectedVIPPoint { get; set; }
        public string AccumVIP { get; set; }
        public string TotalWithdrawal { get; set; }
        public string TotalDeposit { get; set; }
        public string TDSAmount { get; set; }
    }
}
