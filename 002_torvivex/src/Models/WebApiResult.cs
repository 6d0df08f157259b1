namespace torvivex.Models
{
    /// <summary>
    /// The server's answer to a request that only succeeds or fails: Status 1 is success, and
    /// Message is the text to show the player either way.
    /// </summary>
    public class WebApiResult
    {
        public int Status { get; set; }
        public string Message { get; set; }
    }
}
