/*
 * Sends the player's profile requests to the web API and reads each reply as an ApiStatus. Each
 * public method fills a request with the current user's skin ID and email (sent as Nickname), then
 * hands it to Call with the API name. Callers therefore never see an exception or null, only a
 * status to check.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;

namespace torvivex.Services
{
    /// <summary>
    /// The player's profile calls to the web API. A call that fails answers status 0.
    /// </summary>
    public class ProfileApi
    {
        public Task<ApiStatus> SetCOBO(string FavName, string FavNameClone, string FavOption1, string FavOption2)
        {
            // The four favourite values are passed as given, with no check that any is set.
            return Call("SetCOBO", new FavouriteGameFilter
            {
                SkinId = App.objMainUserViewModel.SkinID,
                Nickname = App.objMainUserViewModel.UserEmail,
                FavName = FavName,
                FavNameClone = FavNameClone,
                FavOption1 = FavOption1,
                FavOption2 = FavOption2
            });
        }

        /// <summary>
        /// Status 1: the product of this price ID costs nothing for the player.
        /// </summary>
        public Task<ApiStatus> checkPruductPrice(int ProuctPriceID)
        {
            return Call("checkPruductPrice", new ProfileCheckFilter { SkinId = App.objMainUserViewModel.SkinID, Nickname = App.objMainUserViewModel.UserEmail, ID = ProuctPriceID });
        }

        /// <summary>
        /// Status 1: the player administers global tournaments.
        /// </summary>
        public Task<ApiStatus> ShowTournamentGlobalADMIN(int TournamentID)
        {
            return Call("ShowTournamentGlobalADMIN", new ProfileCheckFilter { SkinId = App.objMainUserViewModel.SkinID, Nickname = App.objMainUserViewModel.UserEmail, ID = TournamentID });
        }

        async Task<ApiStatus> Call(string ApiName, object ObjRequest)
        {
            try
            {
                string res = await WebServiceCall.GetDataFromAPI(ApiName, ObjRequest);
                // A reply that deserializes to null, such as the JSON null, still gives the caller
                // a fresh ApiStatus.
                return JsonConvert.DeserializeObject<ApiStatus>(res) ?? new ApiStatus();
            }
            catch (Exception ex)
            {
                // The API name is logged so the failing call can be told apart; nothing is
                // rethrown.
                ModCommon.TraceLog("Error ProfileApi " + ApiName + " " + ex.Message);
                return new ApiStatus();
            }
        }
    }
}
