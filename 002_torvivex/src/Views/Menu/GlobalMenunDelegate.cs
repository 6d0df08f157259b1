/*
 * Callback that passes one Boolean click flag, the same shape as TableMenunDelegate.
 */
using System;

namespace torvivex.Views.Menu
{
    public delegate void GlobalMenunDelegate(Boolean IsClick);
}
