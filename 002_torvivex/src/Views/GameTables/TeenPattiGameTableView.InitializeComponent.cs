/*
 * Sets up the Teen Patti table page by creating five BaseGameTable helpers for one table, routing
 * view-model events to page handlers, and then applying the theme and hiding the controls.
 */
using System;
using System.Timers;
using torvivex.Droid;
using torvivex.UtilityClasses;
using torvivex.ViewModels.GameTables;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace torvivex.Views.GameTables
{

    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {

        #region Game Setup 

        /// <summary>
        /// Any exception here calls OnReloadTable and then logs the message, so a failed setup
        /// falls back to reloading the table.
        /// </summary>
        private void InitializeComponent()
        {
            try
            {
                objBaseGameTable    = new BaseGameTable(sender: this, tableId: Convert.ToInt32(objTable.tableid), TableName: Convert.ToString(objTable.TableName));
                objBaseGameTableAction = new BaseGameTable(sender: this, tableId: Convert.ToInt32(objTable.tableid), TableName: Convert.ToString(objTable.TableName));
                objBaseGameTablePrePlayeAction = new BaseGameTable(sender: this, tableId: Convert.ToInt32(objTable.tableid), TableName: Convert.ToString(objTable.TableName));
                objBaseGameTableAllCommandAction = new BaseGameTable(sender: this, tableId: Convert.ToInt32(objTable.tableid), TableName: Convert.ToString(objTable.TableName));
            
                objBaseGamePlayerAllCommandAction = new BaseGameTable(sender: this, tableId: Convert.ToInt32(objTable.tableid), TableName: Convert.ToString(objTable.TableName));

                objGameTablesViewModel = new TeenPattiGameTableViewModel(objTable);
                objGameTablesViewModel.UpdateGameTable += async (obj) => { await ObjGameTablesViewModel_UpdateGameTable(obj); };
                objGameTablesViewModel.UpdateGameTableMove += async (obj) => { await ObjGameTablesViewModel_UpdateGameTableMove(obj); };
                objGameTablesViewModel.UpdateGameTableAllCommands += async (obj) => { await ObjBaseGameTableAllCommandAction_UpdatePlayerControl(obj); };
                objGameTablesViewModel.UpdateGameTablePlayerCommands += async (obj) => { await ObjBaseGamePlayerAllCommandAction_UpdatePlayerControl(obj); };
                objGameTablesViewModel.NoInternetConnection += (IsShow) => { ShowNoInternetView(IsShow); };
                objGameTablesViewModel.SetSeenPlayerAction += (IsShow) => { SeenplayerAction(IsShow); };
                objGameTablesViewModel.SetTableIDAction += (Tableid) => { SetTableIDAction(Tableid); };


                PlayersServerActions();
                this.BindingContext = objGameTablesViewModel;
                objGameTablesViewModel.TableBackground = "GameTable1";
                SettingsImplementationChanges.TABLENAME= "GameTable1";
                SetTableTheme();
                objBaseGameTableAction?.NotifyPlayerControl(0, "HIDECONTROL", "");
                objBaseGameTablePrePlayeAction?.NotifyPlayerControl(0, "HIDEPREPLAY", "");
                if (IsTourney)
                    objBaseGameTable?.NotifyPlayerControl(0, "TOURNAMENTSTRINGFORMAT", "TOURNAMENTSTRINGFORMAT");
                HideActionControlButtons();
                objGameTablesViewModel.SetAnimationDuration(false);
                
            }
            catch (Exception ex)
            {
                OnReloadTable();
                ModCommon.TraceLog("Error Gametable InitializeComponent" + ex.Message);
                
            }
           
        }
        #endregion   
    }
}
