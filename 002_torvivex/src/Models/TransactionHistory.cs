using System;

namespace torvivex.Models
{
    /// <summary>
    /// One row of the cashier's transaction history: its kind (e.g. "Deposit"), amount, time and
    /// the reference the gateway or the bank gave it.
    /// </summary>
    public class TransactionHistory
    {
        public string TYPE { get; set; }
        public double Amount { get; set; }
        public DateTime DATE { get; set; }
        public string REFERENCE { get; set; }
    }
}
