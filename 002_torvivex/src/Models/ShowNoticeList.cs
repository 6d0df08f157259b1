/*
 * Wraps a NoticeMemberList, a plain List of entries that each pair an image name with a notice
 * URL.
 */
using System.Collections.Generic;

namespace torvivex.Models
{
    public class ShowNoticeList
    {
        public NoticeMemberList ObjNoticeMemberList { get; set; }
    }

    public class NoticeMemberList : List<NoticeMemberListDetails>
    {
    }
    public class NoticeMemberListDetails
    {
        public string ImageName { get; set; }
        public string NoticeURL { get; set; }
    }
}
