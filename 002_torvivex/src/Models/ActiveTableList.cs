/*
 * Describes tables for a lobby list: ActiveTablesList is a plain List of ActiveTable entries, each
 * with seating, ante, stake limits, game type and a watcher flag.
 */
using System;
using System.Collections.Generic;

namespace torvivex.Models
{
    public class ActiveTablesList : List<ActiveTable>
    {

    }
    public class ActiveTable
    {
        public string tableid { get; set; }
        public string tableName { get; set; }
        public int activePlayers { get; set; }
        public double Ante { get; set; }
        public int MaxPlayers { get; set; }
        public double minlimit { get; set; }
        public double maxlimit { get; set; }
        public string GameType { get; set; }

        public Boolean IsWatcher { get; set; }

    }
}
