/*
 * Callback with an untyped Object parameter, so handlers must check and cast it.
 */
using System;

namespace torvivex.Views.Menu
{
    public delegate void FontSizeCommandDelegate(Object objCommandParameter);
}
