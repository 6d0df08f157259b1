/*
 * Describes one game table for a list and extends GameTableDetail. Most fields are plain
 * auto-properties, mostly strings. Blinds, Boot, TipAmount and TipImage have backing fields whose
 * setters go through the inherited SetProperty. MinMax is computed on read from MinLimit and
 * MaxLimit, and IsAnonymous passes through a custom JSON converter. A nullable group holds running
 * tournament details.
 */
using System;
using torvivex.UtilityClasses;
using Newtonsoft.Json;

namespace torvivex.Models
{
    public class Table : GameTableDetail
    {
        public string GameVariantsImage { get; set; } //Only For Game Variant
        public int GameVarientId { get; set; } //Only For Game Variant

        public string GameID { get; set; }
        public string GameName { get; set; }
        public string tableid { get; set; }
        public string TableName { get; set; }
        public string MaxPlayers { get; set; }
        public string AvlPlayers { get; set; }
        public string WaitingPlrs { get; set; }
        public string AvgPot { get; set; }
        public string StakeType { get; set; }
        public string StakeAmt { get; set; }
        public double MinStake { get; set; }
        public double MaxStake { get; set; }
        /// <summary>
        /// Blinds, Boot, TipAmount and TipImage keep their values in private fields and hand each
        /// one by ref to the inherited SetProperty, while every other property here assigns
        /// directly.
        /// </summary>
        private string _Blinds;
        public string Blinds { get => _Blinds; set => SetProperty(ref _Blinds, value); }
        private string _Boot;
        public string Boot { get => _Boot; set => SetProperty(ref _Boot, value); }
        public string MinLimit { get; set; }
        public string MaxLimit { get; set; }
        /// <summary>
        /// Read-only and rebuilt on each read: MinLimit "10" and MaxLimit "100" give "10 / 100 "
        /// with a trailing space, and null limits leave blanks around the slash.
        /// </summary>
        public string MinMax { get => $"{MinLimit} / {MaxLimit} "; }
        private string _tipAmount;
        public string TipAmount { get => _tipAmount; set => SetProperty(ref _tipAmount, value); }
        private string _tipImage;
        public string TipImage { get => _tipImage; set => SetProperty(ref _tipImage, value); }
        public Boolean IsBadBeatJackpot { get; set; }
        public string GameSpeed { get; set; }
        public string Images { get; set; }
        public string Password { get; set; }
        public string MoneyType { get; set; }
        public string RPercent { get; set; }
        public string MRake { get; set; }
        /// <summary>
        /// Newtonsoft uses JsonIntToBoolConverter for this property instead of its default bool
        /// handling.
        /// </summary>
        [JsonConverter(typeof(JsonIntToBoolConverter))]
        public Boolean IsAnonymous { get; set; }
        public string ColorCode { get; set; }
        public Boolean IsForceFullyRIT { get; set; }
        public string TotalPlayers { get; set; }
        public Boolean IsPassword { get; set; }
        public Boolean IsFast { get; set; }
        public Boolean IsTourbo { get; set; }
        public Boolean IsBombPot { get; set; }
        public Boolean IsBounty { get; set; }
        public Boolean IsReEntry { get; set; }

        public string ShowGameType { get; set; }
        public Boolean IsJoined { get; set; }
        public Boolean IsRITTable { get; set; }

        public Boolean Is5Card { get; set; }
        public Boolean IsWatcher { get; set; }

        public double PlrPerFlp {  get; set; }
        public bool IsGPSEnable { get; set; }

        #region Runway Tournament Details.
        /// <summary>
        /// These are the only properties marked nullable with ?, so null is an expected value for
        /// them.
        /// </summary>
        public string? TourneyID { get; set; }
        public string? TourneyName { get; set; }
        public string? TourneyIP { get; set; }
        public string? TourneyPORT { get; set; }
        public string? TourneyType { get; set; }
        public string? RunningLevelTime { get; set; }
     
        #endregion

        public string Players { get; set; }
        public string GameVariant { get; set; }
    }
}
