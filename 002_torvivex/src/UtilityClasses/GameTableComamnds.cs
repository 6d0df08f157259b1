/*
 * String constants for the table. It holds the command names the server sends, image and highlight
 * markers, a face-down card number, and a one-member game-type enum. Each command constant's value
 * equals its name, so incoming text matches a constant only when it is equal character for
 * character.
 */
namespace torvivex
{
    /// <summary>
    /// The names of the commands the Teen Patti server sends to a table, as they arrive.
    /// </summary>
    public static class GameTableComamnds
    {
        public const string ACTIVATEREBUY = "ACTIVATEREBUY";
        public const string ASK_CREDIT = "ASK_CREDIT";
        /// <summary>
        /// The value ends in the digit 1 as part of the command name, so "BACK" alone would not
        /// match it.
        /// </summary>
        public const string BACK1 = "BACK1";
        public const string BREAKTIME = "BREAKTIME";
        public const string CLEARBREAK = "CLEARBREAK";
        public const string CLEARTABLE = "CLEARTABLE";
        public const string CLOSETABLE = "CLOSETABLE";
        public const string DEACTIVATEREBUY = "DEACTIVATEREBUY";
        public const string DEALERBTN = "DEALERBTN";
        public const string EMOJI = "EMOJI";
        public const string FINALDEAL = "FINALDEAL";
        public const string FLIPPERCARDS = "FLIPPERCARDS";
        public const string GEOLOGOUT = "GEOLOGOUT";
        /// <summary>
        /// This is the same string as GameActionPanel.HIDEPANEL, so this command text also equals
        /// that panel name.
        /// </summary>
        public const string HIDEPANEL = "HIDEPANEL";
        public const string HIDERELOADPANEL = "HIDERELOADPANEL";
        public const string ICMAGREEDCOUNT = "ICMAGREEDCOUNT";
        public const string INVITEALL = "INVITEALL";
        public const string JHANDUCARDS = "JHANDUCARDS";
        public const string JOKERCARD = "JOKERCARD";
        public const string LEVEL = "LEVEL";
        public const string LEVELTIME = "LEVELTIME";
        public const string LOGOUT = "LOGOUT";
        public const string MAINCREDIT = "MAINCREDIT";
        public const string MESSAGE = "MESSAGE";
        public const string MESSAGECST = "MESSAGECST";
        public const string MOVEANTE = "MOVEANTE";
        public const string MOVESIDEPOT = "MOVESIDEPOT";
        public const string NEWTABLEID = "NEWTABLEID";
        public const string NOTTABLEFULL = "NOTTABLEFULL";
        public const string PLAYERHALTOFF = "PLAYERHALTOFF";
        public const string POSTBIGBLIND = "POSTBIGBLIND";
        public const string POSTSMALLBLIND = "POSTSMALLBLIND";
        public const string POTAMT = "POTAMT";
        public const string POTCHIP = "POTCHIP";
        public const string RAKE = "RAKE";
        public const string REBUYBREAK = "REBUYBREAK";
        public const string REBUYCOUNT = "REBUYCOUNT";
        public const string REBUYFAILED = "REBUYFAILED";
        public const string REBUYPERIODEXPIRED = "REBUYPERIODEXPIRED";
        public const string REBUYPOPUP = "REBUYPOPUP";
        public const string REBUYTHRESHOLDDONE = "REBUYTHRESHOLDDONE";
        public const string SEATAVAILABLE = "SEATAVAILABLE";
        /// <summary>
        /// SHOWJHANDU and SHOWJHANDU1 to SHOWJHANDU3 are four separate values. An exact match on
        /// "SHOWJHANDU" does not catch the numbered ones.
        /// </summary>
        public const string SHOWJHANDU = "SHOWJHANDU";
        public const string SHOWJHANDU1 = "SHOWJHANDU1";
        public const string SHOWJHANDU2 = "SHOWJHANDU2";
        public const string SHOWJHANDU3 = "SHOWJHANDU3";
        public const string SHUFFLECARDS = "SHUFFLECARDS";
        public const string SIDEPOT = "SIDEPOT";
        public const string SIDESHOWREQUEST = "SIDESHOWREQUEST";
        public const string SIDESHOWRESULT = "SIDESHOWRESULT";
        /// <summary>
        /// The spelling is part of the value and must stay letter for letter, or equality with the
        /// incoming text fails.
        /// </summary>
        public const string SPLIPLAYERCHIP = "SPLIPLAYERCHIP";
        public const string STARTTABLE = "STARTTABLE";
        public const string STARTTOURNAMENT = "STARTTOURNAMENT";
        public const string TABLEFULL = "TABLEFULL";
        public const string TABLEINFOPLAYER = "TABLEINFOPLAYER";
        public const string TABLEINFOWATCHER = "TABLEINFOWATCHER";
        public const string TABLENOTIFICATION = "TABLENOTIFICATION";
        public const string THISHAND = "THISHAND";
        public const string TIPTODEALER = "TIPTODEALER";
        public const string TOURNAMENTFINISHED = "TOURNAMENTFINISHED";
        public const string TOURNAMENTPAYOUT = "TOURNAMENTPAYOUT";
        public const string VIEWCHIPS = "VIEWCHIPS";
        public const string VISIBLEICM = "VISIBLEICM";
        public const string WAITINGINFOLBL = "WAITINGINFOLBL";
        public const string WAITRANK = "WAITRANK";
        public const string WINNER = "WINNER";
    }

    /// <summary>
    /// Image names for a card slot with nothing in it, and the highlight state of a table tab.
    /// </summary>
    public static class GameTableCard
    {
        /// <summary>
        /// Unlike the two markers below, this is a file name with its extension.
        /// </summary>
        public const string BLANKIMAGE = "blank.png";
        /// <summary>
        /// A tab is either HIGHTLIGHT or DNTHIGHTLIGHT, and both values keep the spelling shown.
        /// </summary>
        public const string HIGHTLIGHT = "HIGHTLIGHT";
        public const string DNTHIGHTLIGHT = "DNTHIGHTLIGHT";
    }

    /// <summary>
    /// Card numbers with a meaning of their own: a card shown face down.
    /// </summary>
    public static class GameCardValues
    {
        /// <summary>
        /// The number is held as a string. CardConverter parses "-1" to -1, finds it negative and
        /// returns no image.
        /// </summary>
        public const string SETTEENPATTIBACKCARD = "-1";
    }

    /// <summary>
    /// The enum's only member is set to 1. The default value 0 therefore has no name here.
    /// </summary>
    public enum ModGameTypes
    {
        NLHOLDEM = 1
    }
}
