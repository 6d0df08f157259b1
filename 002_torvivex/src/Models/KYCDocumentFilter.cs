namespace torvivex.Models
{
    /// <summary>
    /// The KYC documents the player (PlayerName, the e-mail signed in with) uploads: the PAN and
    /// Aadhaar card images (base64) with their numbers, and the player's name as on them.
    /// </summary>
    public class KYCDocumentFilter
    {
        public int SkinId { get; set; }
        public string PlayerName { get; set; }
        public string PANCardNumber { get; set; }
        public string AdharCardNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PanCardImage { get; set; }
        public string AdharCardImage { get; set; }
    }
}
