using System;
using System.Collections;

namespace torvivex.Env
{
    /// <summary>
    /// Tap state of the lobby's grid list, kept between visits of the page.
    /// </summary>
    public static class FlowListViewStackList
    {
        public static object FlowLastTappedItem;
        public static IEnumerable CheckFLowList;
        public static IEnumerable FlowList;
        public static DateTime FlowLastTappedTime;
    }
}
