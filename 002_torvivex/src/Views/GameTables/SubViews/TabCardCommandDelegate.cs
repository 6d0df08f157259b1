/*
 * Callback that receives a table identifier as a string.
 */
using System;

namespace torvivex.Views.GameTables.SubViews
{
    using System;
    public delegate void TabCardCommandDelegate(String ObjTableId);
}
