namespace torvivex.WebCall
{
    /// <summary>
    /// The request of UpdateTransaction: the gateway's transaction id for the app's order, with the
    /// gateway's hash of it.
    /// </summary>
    public class UpdatePayUTxnid
    {
        public string OrderId { get; set; }
        public string TxnId { get; set; }
        public string hash { get; set; }
    }
}
