/*
 * Flags enum whose only member, BottomToTop, has the default value 0.
 */
using System;

namespace torvivex.UtilityClasses
{
    [Flags]
    public enum MenuOrientation
    {
        BottomToTop
    }
}
