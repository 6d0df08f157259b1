/*
 * Plain data holders describe one past hand: the hand's identifiers, one player's own cards,
 * action and points, two rows of five open cards, and a collection of other players' records. Each
 * other player carries the same seven card slots, action and points, but no hand identifiers or
 * open cards. Neither class has any logic; other code fills and reads the properties.
 */
using System;
using Xamarin.Forms.Internals;
using System.Collections.ObjectModel;

namespace torvivex.Views.GameTables
{
    /// <summary>
    /// Preserve with AllMembers keeps every member through the Xamarin linker, so properties
    /// reached only indirectly are not stripped.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LastHandDetailsList : Models.ChangePropertyClass
    {

        public string HHCurentHandGameID { get; set; }
        public Int64 HandNumber { get; set; }

        string playerName;
        /// <summary>
        /// The setter assigns only when the value differs and raises nothing itself.
        /// </summary>
        public string PlayerName { get { return playerName; } set { if (playerName!=value) { playerName = value; } } }

        /// <summary>
        /// Seven string card slots; any slot not set stays null.
        /// </summary>
        public string MyCard1 { get; set; }
        public string MyCard2 { get; set; }
        public string MyCard3 { get; set; }

        public string MyCard4 { get; set; }
        public string MyCard5 { get; set; }
        public string MyCard6 { get; set; }
        public string MyCard7 { get; set; }

        public string OpenCard1 { get; set; }
        public string OpenCard2 { get; set; }
        public string OpenCard3 { get; set; }
        public string OpenCard4 { get; set; }
        public string OpenCard5 { get; set; }

        public string OpenRITCard1 { get; set; }
        public string OpenRITCard2 { get; set; }
        public string OpenRITCard3 { get; set; }
        public string OpenRITCard4 { get; set; }
        public string OpenRITCard5 { get; set; }

        /// <summary>
        /// Starts null, so a collection must be assigned before items are added.
        /// </summary>
        public ObservableCollection<OtherPlayerDetails> otherPlayerDetails { get; set; }

        public string ActionType { get; set; }

        public Double PlayerPoints { get; set;}
    }


    /// <summary>
    /// Unlike LastHandDetailsList, this does not derive from ChangePropertyClass.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class OtherPlayerDetails
    {
        public string PlayerName { get; set; }

        public string MyCard1 { get; set; }
        public string MyCard2 { get; set; }
        public string MyCard3 { get; set; }

        public string MyCard4 { get; set; }
        public string MyCard5 { get; set; }
        public string MyCard6 { get; set; }
        public string MyCard7 { get; set; }

        public string ActionType { get; set; }

        public Double PlayerPoints { get; set; }
    }
}
