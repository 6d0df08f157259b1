/*
 * Carries a table's id and name and relays commands to seats. NotifyPlayerControl wraps a seat
 * number, a command and its details in a CmdEventArgs and raises UpdatePlayerControl for each
 * subscriber. TeenPattiSideShowViewModel holds a side show's two players, their three cards each
 * and its winner, all as plain strings.
 */
using System;

namespace torvivex.Views.GameTables
{
    public class BaseGameTable
    {
        public int tableId;
        public string tableName = "";
        /// <summary>
        /// sender is not kept; only the id and the name are stored.
        /// </summary>
        public BaseGameTable(object sender, int tableId, string TableName)
        {
            this.tableId = tableId;
            tableName = TableName;
        }
        /// <summary>
        /// With no subscribers nothing is raised. A call with no details passes an empty array, so
        /// a handler that reads [1] would throw.
        /// </summary>
        public void NotifyPlayerControl(int seatNo, string Command, params string[] objCommandDetails)
        {
            if (UpdatePlayerControl != null)
            {
                UpdatePlayerControl?.Invoke(new CmdEventArgs(seatNo, Command, objCommandDetails));
            }
        }
        public event NotifyChildDelegate UpdatePlayerControl;
    }
    public class CmdEventArgs : EventArgs
    {
        public string command;
        public string[] objCommandDetails { get; set; }
        public int playerSeatNo { get; set; }
        public CmdEventArgs(int seatNo, string cmd, string[] cmdDtls)
        {
            playerSeatNo = seatNo;
            command = cmd;
            objCommandDetails = cmdDtls;
        }


    }
    public class TeenPattiSideShowViewModel
    {
        public string Player1Name { get; set; }
        public string Player1Card1 { get; set; }
        public string Player1Card2 { get; set; }
        public string Player1Card3 { get; set; }
        public string Player1HS { get; set; }
        public string Player2Name { get; set; }
        public string Player2Card1 { get; set; }
        public string Player2Card2 { get; set; }
        public string Player2Card3 { get; set; }
        public string Player2HS { get; set; }
        public string SideShowWinner { get; set; }


        public TeenPattiSideShowViewModel()
        {

        }
    }
}
