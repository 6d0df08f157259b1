namespace torvivex.Models
{
    /// <summary>
    /// What the credit (buy-in / top-up) popup shows and checks: the table limits, the player's
    /// available balance, the chips already on the table and the seat it is for.
    /// </summary>
    public class AskCreditData
    {
        public double Min_Limit { get; set; }
        public double Max_Limit { get; set; }
        public double Credit { get; set; }
        /// <summary>True when the player opened it from the menu; false when a seat or the server asked.</summary>
        public bool IsManually { get; set; }
        public double TableCredit { get; set; }
        public int SeatNo { get; set; }
        public double BigBlind { get; set; }
    }
}
