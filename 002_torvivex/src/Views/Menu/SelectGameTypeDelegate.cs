/*
 * Declares SelectedGameTypeDelegate, which passes a game name and a game id, both as strings.
 */
using System;

namespace torvivex.Views.Menu
{
    public delegate void SelectedGameTypeDelegate(String GameName,String GameId);
}
