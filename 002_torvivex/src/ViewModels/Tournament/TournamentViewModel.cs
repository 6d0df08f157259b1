/*
 * Holds the data of one tournament's registration popup. GetTournamentRegStatus fetches the
 * player's registration data and copies its WithOutTicket flag. TourTicketList fetches the
 * player's tickets using TourID, GenericTicket and SpecificTicket, so a caller must set these
 * first. Both calls identify the player through App.objMainUserViewModel, log any failure and do
 * not rethrow it.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;

namespace torvivex.ViewModels.Tournament
{
    /// <summary>
    /// The tournament registration popup's data: the tournament's fees, the player's registration
    /// status and tickets from the server, and the texts the popup shows.
    /// </summary>
    public class TournamentViewModel : ChangePropertyClass
    {
        public int TourID { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
        public string IsFreeRoll { get; set; }
        public double TourFeeTotal { get; set; }
        /// <summary>
        /// "true" when the server lets the tournament be joined without a ticket (a freeroll).
        /// </summary>
        public string WithOutTicket { get; set; }
        public TourRegData playerRegStatus { get; set; }
        public TourTicketList tourTickets { get; set; }

        string _BuyIn;
        public string BuyIn { get => _BuyIn; set => SetProperty(ref _BuyIn, value); }

        double _TourneyChips;
        public double TourneyChips { get => _TourneyChips; set => SetProperty(ref _TourneyChips, value); }

        double _VipPoints;
        public double VipPoints { get => _VipPoints; set => SetProperty(ref _VipPoints, value); }

        string _TicketName;
        public string TicketName { get => _TicketName; set => SetProperty(ref _TicketName, value); }

        string _RegisterTicketNote;
        public string RegisterTicketNote { get => _RegisterTicketNote; set => SetProperty(ref _RegisterTicketNote, value); }

        public TournamentViewModel()
        {
        }

        /// <summary>
        /// Sets the TourID that TourTicketList sends; the parameterless constructor leaves it 0.
        /// </summary>
        public TournamentViewModel(int TourID)
        {
            this.TourID = TourID;
        }

        /// <summary>
        /// Asks the server whether the player may register (REGALWD "Y") and at what MinLimit.
        /// </summary>
        public async Task GetTournamentRegStatus(long TourID)
        {
            try
            {
                TournamentRegStatusFilter ObjFilter = new TournamentRegStatusFilter();
                ObjFilter.SkinID = App.objMainUserViewModel.SkinID;
                // The parameter TourID hides the property of the same name, so the argument is
                // sent rather than this.TourID; a value above int.MaxValue throws
                // OverflowException, which is caught and logged.
                ObjFilter.TourID = Convert.ToInt32(TourID);
                ObjFilter.PlayerName = App.objMainUserViewModel.UserEmail;
                // A null UserId becomes 0, while non-numeric text throws FormatException and ends
                // the call with playerRegStatus unchanged.
                ObjFilter.UserId = Convert.ToInt64(App.objMainUserViewModel.UserId);
                string strretVal = await WebServiceCall.GetDataFromAPI("GetTournamentRegStatus", ObjFilter);
                playerRegStatus = JsonConvert.DeserializeObject<TourRegData>(strretVal);
                // The null-conditional keeps a reply that deserializes to null from throwing;
                // WithOutTicket then becomes null.
                WithOutTicket = playerRegStatus?.WithOutTicket;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentViewModel-GetTournamentRegStatus " + ex.Message);
            }
        }

        /// <summary>
        /// The player's tickets for this tournament, of the generic and specific kinds it accepts.
        /// </summary>
        public async Task<TourTicketList> TourTicketList()
        {
            // Stays null when the request or parsing fails, so callers must check the result
            // before using it.
            TourTicketList ObjTickets = null;
            try
            {
                TourneyTKTListFilter ObjFilter = new TourneyTKTListFilter();
                // Uses the property set by the constructor, e.g. "0" after the parameterless one,
                // unlike GetTournamentRegStatus, which takes its id as an argument.
                ObjFilter.TourId = TourID.ToString();
                ObjFilter.LoginName = App.objMainUserViewModel.UserEmail;
                ObjFilter.SkinID = App.objMainUserViewModel.SkinID.ToString();
                // The ticket kinds are sent as the caller set them; if unset, both are sent as
                // null.
                ObjFilter.GenericTKT = GenericTicket;
                ObjFilter.SpecificTKT = SpecificTicket;
                ObjFilter.UserId = Convert.ToInt64(App.objMainUserViewModel.UserId);
                string strretVal = await WebServiceCall.GetDataFromAPI("GetTourTicketList", ObjFilter);
                ObjTickets = JsonConvert.DeserializeObject<TourTicketList>(strretVal);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error TournamentViewModel-TourTicketList " + ex.Message);
            }
            return ObjTickets;
        }
    }
}
