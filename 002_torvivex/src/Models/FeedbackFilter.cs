namespace torvivex.Models
{
    /// <summary>
    /// A player's feedback: FeedbackType "B" (bug) or "S" (suggestion) and its text. Without a
    /// type and text it asks for the player's feedback records.
    /// </summary>
    public class FeedbackFilter
    {
        public int SkinId { get; set; }
        public string PlayerName { get; set; }
        public string FeedbackType { get; set; }
        public string Message { get; set; }
    }
}
