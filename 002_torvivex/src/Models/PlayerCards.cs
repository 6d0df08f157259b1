namespace torvivex.Models
{
    /// <summary>
    /// One open table's tab in the multi-table tab bar (App.PlayerCardsList); the tab binds to
    /// these properties.
    /// </summary>
    public class PlayerCards : ChangePropertyClass
    {
        string _TableID;
        string _GameId;
        string _GameTypeLabel1;
        string _HighLightCard;
        string _PlayerCard1;
        bool _IsHighlight;
        bool _IsSelected;

        /// <summary>
        /// Table id, or "tourneyid-tableid" for a tournament table; the key of the tab.
        /// </summary>
        public string TableID { get => _TableID; set => SetProperty(ref _TableID, value); }
        public string GameId { get => _GameId; set => SetProperty(ref _GameId, value); }
        /// <summary>
        /// Game type icon name of the table's variant.
        /// </summary>
        public string GameTypeLabel1 { get => _GameTypeLabel1; set => SetProperty(ref _GameTypeLabel1, value); }
        /// <summary>
        /// GameTableCard.HIGHTLIGHT while this table is on top, GameTableCard.DNTHIGHTLIGHT otherwise.
        /// </summary>
        public string HighLightCard { get => _HighLightCard; set => SetProperty(ref _HighLightCard, value); }
        /// <summary>
        /// First own card at this table; null or GameTableCard.BLANKIMAGE when not holding cards.
        /// </summary>
        public string PlayerCard1 { get => _PlayerCard1; set => SetProperty(ref _PlayerCard1, value); }
        public bool IsHighlight { get => _IsHighlight; set => SetProperty(ref _IsHighlight, value); }
        public bool IsSelected { get => _IsSelected; set => SetProperty(ref _IsSelected, value); }
    }
}
