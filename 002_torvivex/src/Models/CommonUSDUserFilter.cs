/*
 * Identifies a user by skin, user id, nickname and wallet address string.
 */
namespace torvivex.Models
{
    public class CommonUSDUserFilter
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string Nickname { get; set; }
        public string WalletAddress { get; set; }
    }
}
