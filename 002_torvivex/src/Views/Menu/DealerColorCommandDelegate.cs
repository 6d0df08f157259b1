/*
 * Callback with an untyped Object parameter that handlers must cast themselves.
 */
using System;

namespace torvivex.Views.Menu
{
    public delegate void DealerColorCommandDelegate(Object objCommandParameter);
}
