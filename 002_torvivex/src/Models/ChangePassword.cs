/*
 * Holds a skin id, user id and password as one object.
 */
namespace torvivex.Models
{
    public class ChangePassword
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string Password { get; set; }
    }
}
