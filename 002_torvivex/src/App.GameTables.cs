using System;
using System.Collections.Generic;
using System.Linq;
using torvivex.UtilityClasses;
using torvivex.Views.GameTables;
using Xamarin.Forms;

namespace torvivex
{
    public partial class App
    {
        readonly Dictionary<string, TeenPattiGameTableView> GameTables = new Dictionary<string, TeenPattiGameTableView>();
        TeenPattiGameTableView CurrentGameTable;

        /// <summary>
        /// A table chosen in a lobby comes to the front; a table already open is brought back as
        /// it is.
        /// </summary>
        partial void CreateGameTable(object TableData)
        {
            string TableId = Convert.ToString(((dynamic)TableData).tableid);
            if (!GameTables.TryGetValue(TableId, out CurrentGameTable))
                GameTables[TableId] = CurrentGameTable = new TeenPattiGameTableView(TableData);
        }

        partial void SubscribeGameTableMessages()
        {
            MessagingCenter.Unsubscribe<App, bool>(this, "ShowTableGameTable");
            MessagingCenter.Unsubscribe<App, string>(this, "CloseTab");
            MessagingCenter.Unsubscribe<App, string>(this, "CardTabInfo");
            MessagingCenter.Subscribe<App, bool>(this, "ShowTableGameTable", (s, IsShow) => ShowGameTable(IsShow));
            MessagingCenter.Subscribe<App, string>(this, "CloseTab", (s, TableId) => CloseGameTable(TableId));
            MessagingCenter.Subscribe<App, string>(this, "CardTabInfo", (s, TableId) =>
            {
                if (GameTables.TryGetValue(TableId, out TeenPattiGameTableView ObjGameTable))
                {
                    CurrentGameTable = ObjGameTable;
                    ShowGameTable(true);
                }
            });
        }

        /// <summary>
        /// The table in front is shown over the lobby, or the lobby alone.
        /// </summary>
        async void ShowGameTable(bool IsShow)
        {
            try
            {
                ModCommon.IsGameTableOpen = IsShow;
                INavigation ObjNavigation = MainPage.Navigation;
                if (ObjNavigation.ModalStack.Count > 0)
                    await ObjNavigation.PopModalAsync(false);
                if (IsShow && CurrentGameTable != null)
                    await ObjNavigation.PushModalAsync(CurrentGameTable, false);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error App ShowGameTable " + ex.Message);
            }
        }

        void CloseGameTable(string TableId)
        {
            ModCommon.ActiveGameList.TryRemove(TableId, out _);
            if (GameTables.Remove(TableId, out TeenPattiGameTableView ObjGameTable))
            {
                ObjGameTable.Dispose();
                if (ObjGameTable == CurrentGameTable)
                    CurrentGameTable = GameTables.Values.FirstOrDefault();
            }
        }
    }
}
