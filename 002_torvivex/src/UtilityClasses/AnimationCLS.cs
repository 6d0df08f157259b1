using Plugin.SimpleAudioPlayer;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Shared images of the lobby and table, and the sounds of the alerts and emoji animations; each
    /// sound is created on first use and released at logout.
    /// </summary>
    public static class AnimationCLS
    {
        public static ImageSource newrowbg = "newrowbg";
        public static ImageSource Image_Badbeat = "Icon_IsBadbeat";
        public static ImageSource Image_Private = "Icon_IsPrivate";
        public static ImageSource Image_Anonymous = "Icon_IsAnonymous";
        public static ImageSource Image_Runittwice = "Icon_Runittwice";
        public static ImageSource Image_Fast = "Icon_Fast";
        public static ImageSource Image_Turbo = "Icon_Turbo";
        public static ImageSource Image_Waiting = "Icon_Waiting";
        public static ImageSource Image_BombPot = "icon_bombpot";
        public static ImageSource Image_User1 = "icon_user";
        public static ImageSource Icon_MainChip = "Icon_MainChip";
        public static ImageSource Icon_PlayerChip = "Icon_PlayerChip";
        public static ImageSource Icon_SideChip = "Icon_SideChip";
        public static ImageSource Icon_PopupBackground = "Icon_PopupBackground";
        public static ImageSource Icon_PopupHeader = "Icon_PopupHeader";
        public static ImageSource Icon_PopupFooter = "Icon_PopupFooter";
        public static ImageSource Icon_PopupPageClose = "Icon_PopupPageClose";
        public static double CardWidth = App.ConvertWidthPixelsToDp(96);
        public static double CardHeight = App.ConvertHeightPixelsToDp(141);
        public static double BtnBlankWidth = App.ConvertWidthPixelsToDp(360);
        public static double BtnBlankHeight = App.ConvertHeightPixelsToDp(120);
        public static double RowHeight12PX = App.ConvertHeightPixelsToDp(12);
        public static double RowHeight300PX = App.ConvertHeightPixelsToDp(300);
        /// <summary>
        /// The height of a popup's header and footer rows, and the size of its close (✕) image.
        /// </summary>
        public static GridLength PopupHederHeight = new GridLength(50);
        public static double PopupClosebtnWidth = 32;
        public static double PopupClosebtnHeight = 32;
        public static GridLength CareerRepoRowHeight = new GridLength(40);
        public static ISimpleAudioPlayer alertSounds;
        public static ISimpleAudioPlayer BombEmojiSounds;
        public static ISimpleAudioPlayer CockEmojiSounds;
        public static ISimpleAudioPlayer CoinEmojiSounds;
        public static ISimpleAudioPlayer DogEmojiSounds;
        public static ISimpleAudioPlayer GhostEmojiSounds;
        public static ISimpleAudioPlayer KissEmojiSounds;
        public static ISimpleAudioPlayer MoneyMakerEmojiSounds;
        public static ISimpleAudioPlayer RoseEmojiSounds;
        public static ISimpleAudioPlayer TomatoEmojiSounds;
        public static ISimpleAudioPlayer TurtleEmojiSounds;
        public static ISimpleAudioPlayer WaterEmojiSounds;
        public static ISimpleAudioPlayer WinnerEmojiSounds;
    }
}
