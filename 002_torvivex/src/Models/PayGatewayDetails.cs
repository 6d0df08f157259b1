namespace torvivex.Models
{
    /// <summary>
    /// A payment through the gateway's web page: handed to the gateway page (and its web view, whose
    /// platform part loads the gateway with it) and answered by UpdateTransaction.
    /// </summary>
    public class PayGatewayDetails
    {
    }
}
