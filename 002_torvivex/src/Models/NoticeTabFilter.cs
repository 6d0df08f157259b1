/*
 * Carries only a skin id as a filter object.
 */
namespace torvivex.Models
{
    public class NoticeTabFilter
    {
        public int SkinId { get; set; }
    }
}
