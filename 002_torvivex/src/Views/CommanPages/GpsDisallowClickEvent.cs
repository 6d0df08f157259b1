/*
 * Callback that carries a single action-type string for a GPS disallow click.
 */
using System;

namespace torvivex.Views.CommanPages
{
    public delegate void GpsDisallowClickEvent(String ActionType);
}
