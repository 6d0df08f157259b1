namespace torvivex.Models
{
    /// <summary>
    /// One feedback the player sent: when, of which type ("B" bug, "S" suggestion), its text and
    /// how far the support team got with it.
    /// </summary>
    public class FeedbackRecord
    {
        public string FeedbackDate { get; set; }
        public string FeedbackType { get; set; }
        public string Message { get; set; }
        public string Status { get; set; }
    }
}
