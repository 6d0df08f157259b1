namespace torvivex.WebCall
{
    /// <summary>
    /// The kind of a message the payment gateway's page sends back ("TransID", "success", "failure").
    /// </summary>
    public class OnSuccesCall
    {
        public string Message { get; set; }
    }
}
