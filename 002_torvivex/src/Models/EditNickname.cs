/*
 * Carries a skin id, user id and both old and new nickname strings.
 */
namespace torvivex.Models
{
    public class EditNickname
    {
        public int SkinId { get; set; }
        public long UserId { get; set; }
        public string OldName { get; set; }
        public string NewName { get; set; }
    }
}
