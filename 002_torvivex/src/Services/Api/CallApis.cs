using System.Threading.Tasks;
using Newtonsoft.Json;
using torvivex.ModelClasses;
using torvivex.WebCall;

namespace torvivex.Services.Api
{
    /// <summary>
    /// Web API calls of the tournament details page. A failed call throws, and the caller's catch
    /// handles it.
    /// </summary>
    public class CallApis
    {
        /// <summary>
        /// The player's tournament table and the tournament's payouts, players and tables; null when
        /// the server answers nothing.
        /// </summary>
        public async Task<TableDetailsResponce> GetTableDetails(string PlayerId, bool IsPlayerSeated)
        {
            string strretVal = await WebServiceCall.GetDataFromAPI("GetTableDetails", new { PlayerId, IsPlayerSeated });
            return JsonConvert.DeserializeObject<TableDetailsResponce>(strretVal);
        }
    }
}
