using System;
using Xamarin.Forms;

namespace torvivex.Views.ActionButton
{
    /// <summary>
    /// Grid for the table's connection (keep-alive) indicator, the table's networkCNTRL field. The
    /// table only declares it; nothing in the tree creates, fills or reads it, so it adds nothing
    /// to Grid.
    /// </summary>
    public class KeepAliveCtrGrid : Grid
    {
    }
}
