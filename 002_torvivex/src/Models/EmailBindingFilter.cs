namespace torvivex.Models
{
    /// <summary>
    /// The player (PlayerName, the e-mail the player signed in with), the address to bind and,
    /// when verifying, the code the server sent to it.
    /// </summary>
    public class EmailBindingFilter
    {
        public int SkinId { get; set; }
        public string PlayerName { get; set; }
        public string EmailId { get; set; }
        public string OTP { get; set; }
    }
}
