namespace torvivex.Models
{
    /// <summary>
    /// The player (PlayerName, the e-mail signed in with) asking the cashier: for a deposit the
    /// amount and the gateway (PaymentType), for a withdrawal the amount and the bank account
    /// (BankID); only the player for the bank accounts and the transaction history.
    /// </summary>
    public class CashierFilter
    {
        public int SkinId { get; set; }
        public string PlayerName { get; set; }
        public double Amount { get; set; }
        public int PaymentType { get; set; }
        public string BankID { get; set; }
    }
}
