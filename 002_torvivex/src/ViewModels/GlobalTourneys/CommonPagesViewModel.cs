using System;
using Newtonsoft.Json;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;
using Xamarin.Forms;

namespace torvivex.ViewModels.GlobalTourneys
{
    /// <summary>
    /// Server calls of the tournament popups.
    /// </summary>
    public class CommonPagesViewModel : ChangePropertyClass
    {
        /// <summary>
        /// Asks the server for the player's table in a running tournament (API
        /// GetRunningTourneyData, reply TourTblOpnInfo) and sends OPENTOURNAMENTTABLE with the
        /// reply's fields in TourTblOpnInfo's order: TournamentID, TournamentName, TableName,
        /// tableid, MoneyType, GameID, Limit, IP, Port, TournamentType, GameType, Maxplayers.
        /// </summary>
        public async void GetRunningTourneyData(string TournamentId)
        {
            try
            {
                TourneyLobbyFilter ObjFilter = new TourneyLobbyFilter();
                ObjFilter.TourId = TournamentId;
                ObjFilter.LoginName = App.objMainUserViewModel.UserEmail;
                ObjFilter.SkinID = App.objMainUserViewModel.SkinID.ToString();
                string strretVal = await WebServiceCall.GetDataFromAPI("GetRunningTourneyData", ObjFilter);
                TourTblOpnInfo ObjTable = JsonConvert.DeserializeObject<TourTblOpnInfo>(strretVal);

                string[] TableData = { ObjTable.TournamentID.ToString(), ObjTable.TournamentName, ObjTable.TableName, ObjTable.tableid, ObjTable.MoneyType, ObjTable.GameID, ObjTable.Limit, ObjTable.IP, ObjTable.Port.ToString(), ObjTable.TournamentType, ObjTable.GameType, ObjTable.Maxplayers };
                Device.BeginInvokeOnMainThread(() => MessagingCenter.Send((App)Application.Current, "OPENTOURNAMENTTABLE", TableData));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CommonPagesViewModel-GetRunningTourneyData " + ex.Message);
            }
        }
    }
}
