/*
 * Holds one tournament's details for display: registration and start times, blind levels, entries,
 * prize, rebuy and add-on terms, stack sizes, address and ticket options. Nearly all values are
 * strings, with a few bools and doubles, a long UserId and a DateTime TournamentDuration. Entries,
 * Rebuy and Addon are computed on read by joining two string fields with a slash.
 */
using System;

namespace torvivex.Models
{
    public class TournamentInfo
    {
        public string Tournamentid { get; set; }
        public string TournamentName { get; set; }
        public string Sponsorid { get; set; }
        public string RegOpenOn { get; set; }
        public string RegEndPeriod { get; set; }
        public string TourStart { get; set; }
        public string BlindIncreases { get; set; }
        public string RemainingPlayer { get; set; }
        public string TotalRegistrations { get; set; }
        /// <summary>
        /// Example: TotalRegistrations "45" and TotalSeats "100" give "45 / 100 "; the trailing
        /// space is part of the result, and a null side shows as empty.
        /// </summary>
        public string Entries { get => $"{TotalRegistrations} / {TotalSeats} "; }
        public string MinRegistration { get; set; }
        public string TournamentState { get; set; }
        public string LateRegistration { get; set; }
        public string CurrentLevel { get; set; }
        public string NextLevel { get; set; }
        public string Description { get; set; }
        public string StartingChips { get; set; }
        public string TotalSeats { get; set; }
        public string TourType { get; set; }
        public string IsLatereg { get; set; }
        public string LateRegPeriod { get; set; }
        public string AllowLateReg { get; set; }
        public string SponsorName { get; set; }
        public string TotalPrize { get; set; }
        public string RebuyAmount { get; set; }
        public string ReBuyChips { get; set; }
        /// <summary>
        /// Joins RebuyAmount and ReBuyChips the same way, so "10" and "1000" give "10 / 1000 ".
        /// </summary>
        public string Rebuy { get => $"{RebuyAmount} / {ReBuyChips} "; }
        public string AddonCost { get; set; }
        public string AddonChips { get; set; }
        /// <summary>
        /// Joins AddonCost and AddonChips as "cost / chips "; it is separate from the numeric
        /// AddOnFee and the AddonAmt string below.
        /// </summary>
        public string Addon { get => $"{AddonCost} / {AddonChips} "; }
        public string AddonBonus { get; set; }
        public string BuyIn { get; set; }
        public string AvarageStack { get; set; }
        public string Break { get; set; }


        public long UserId { get; set; }
        public string TourneyStartTime { get; set; }
        /// <summary>
        /// A DateTime, unlike the string time fields such as TourStart and TourneyStartTime.
        /// </summary>
        public DateTime TournamentDuration { get; set; }
        public string MoneyType { get; set; }
        public string GameID { get; set; }
        public string StakeType { get; set; }

        /// <summary>
        /// TourneyIP and TourneyPORT are strings, unlike the int Port in TourTblOpnInfo.
        /// </summary>
        public string TourneyIP { get; set; }
        public string TourneyPORT { get; set; }
        public string TourneyType { get; set; }
        public string Maxplayers { get; set; }
        public string tableid { get; set; }
        public string HeaderText { get; set; }

        public string AddonRebuyChips {get;set;}
        public string AddonAmt {get;set;}
        public string AddonTime { get; set; }
        public string ClubId { get; set; }
        public bool IsAnonymous { get; set; }
        public string IsFreeRoll { get; set; }
        /// <summary>
        /// These two bools sit beside the double VipPoints and TourneyChips amounts, whereas
        /// TourRegData carries similar AllowWith options as text.
        /// </summary>
        public bool IsAllowRegWithTournyChip { get; set; }
        public bool IsAllowRegWithVIPPoints { get; set; }
        public string WithOutTicket { get; set; }
        public string GenericTicket { get; set; }
        public string SpecificTicket { get; set; }
        public double VipPoints { get; set; }
        public double TourneyChips { get; set; }
        public string AcceptTicket { get; set; }
        /// <summary>
        /// AddOnFee and RebuyFee are doubles, unlike the string AddonCost and RebuyAmount used in
        /// the display properties above.
        /// </summary>
        public double AddOnFee { get; set; }
        public double RebuyFee { get; set; }
        public string TotalBuyIns { get; set; }
        public string TotatRebuys { get; set; }
        public string TotalAddons { get; set; }
        public bool IsTwiseRebuy { get; set; }
        public bool IsBounty { get; set; }
        public string SmallestStack { get; set; }
        public string LargestStack { get; set; }
        public string LevelNo { get; set; }
        public string ReEntry { get; set; }

        
        public string MaxRebuys { get; set; }
        public string RebuyEndAfter { get; set; }
        public string RebuyThreshold { get; set; }
        public string CurrentPlacesPaid { get; set; }
        public string NextLevelNo { get; set; }
        public string GameType { get; set; }
        public string LevelTime { get; set; }
        public string PlayerPayout { get; set; }
    }
}
