/*
 * Disposing the lobby page stops its table list timer, and a small relay class passes table data
 * on to any handlers subscribed to its event.
 */
#pragma warning disable 1591

namespace torvivex.Views.Lobby {
	public partial class NewGameLobby : global::Xamarin.Forms.ContentPage, global::System.IDisposable {
		public void Dispose() {
			DestroyTableListTimer();
		}
	}
}

namespace torvivex.Views.Lobby
{
    using System;

    public class ObjInvokeGameTable
    {
        public void NotifyMultiGameTableControl(dynamic tableData)
        {
            if (this.UpdateMultiTable != null)
            {
                // Reading the event into a local before the null check and call keeps a handler
                // removed on another thread in between from causing a null invocation.
                NotifyChildDelegate updateMultiTable = this.UpdateMultiTable;
                if (updateMultiTable != null)
                {
                    updateMultiTable(tableData);
                }
            }
        }
        
        public event NotifyChildDelegate UpdateMultiTable;
    }
}
#pragma warning restore 1591
