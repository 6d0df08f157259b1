/*
 * Holds app-wide static layout values: image sources named by resource string, sizes converted
 * from pixels, grid row heights and slots for audio players. Every initializer runs once, when the
 * class is first touched, so each converted size stays at the result App's conversion gave at that
 * moment and does not follow later changes. All fields are public and writable, so a page that
 * assigns one changes it for every other page that reads it.
 */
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
        /// <summary>
        /// A string assigned to ImageSource goes through Xamarin.Forms' implicit conversion to a
        /// file image source; the text is the resource name, used exactly as written, case
        /// included.
        /// </summary>
        public static ImageSource newrowbg = "newrowbg";
        public static ImageSource Image_Badbeat = "Icon_IsBadbeat";
        public static ImageSource Image_Private = "Icon_IsPrivate";
        public static ImageSource Image_Anonymous = "Icon_IsAnonymous";
        public static ImageSource Image_Runittwice = "Icon_Runittwice";
        public static ImageSource Image_Fast = "Icon_Fast";
        public static ImageSource Image_Turbo = "Icon_Turbo";
        public static ImageSource Image_Waiting = "Icon_Waiting";
        public static ImageSource Image_BombPot = "icon_bombpot";
        /// <summary>
        /// Image_User1 and Image_User further down name different resources ("icon_user" and
        /// "icn_user"), so pick by the exact name needed.
        /// </summary>
        public static ImageSource Image_User1 = "icon_user";
        public static ImageSource Icon_MainChip = "Icon_MainChip";
        public static ImageSource Icon_PlayerChip = "Icon_PlayerChip";
        public static ImageSource Icon_SideChip = "Icon_SideChip";
        public static ImageSource Icon_PopupBackground = "Icon_PopupBackground";
        public static ImageSource Icon_PopupHeader = "Icon_PopupHeader";
        public static ImageSource Icon_PopupFooter = "Icon_PopupFooter";
        public static ImageSource Icon_PopupPageClose = "Icon_PopupPageClose";
        public static ImageSource Image_SNG = "IconSNG";
        public static ImageSource Image_LateReg = "icon_late_reg";
        public static ImageSource Image_Reentry = "Icon_Reentry";
        public static ImageSource Image_Bounty = "Icon_Bounty";
        public static ImageSource Image_DoubleUp = "Icon_Doubleup";
        public static ImageSource Image_Cup = "Icon_Cup";
        public static ImageSource Image_User = "icn_user";
        public static ImageSource Image_Clock = "IconClock";
        public static ImageSource Image_TourneyR = "Icon_TourneyR";
        public static ImageSource Image_TourneyA = "Icon_TourneyA";
        /// <summary>
        /// Sizes in design units, which DSFValueConverter scales by the display factor.
        /// </summary>
        public static double GLobbyFilterImgHW = 50;
        /// <summary>
        /// TCupImageHW and TStatusImageHW are plain design-unit numbers like the filter size above,
        /// not run through the pixel conversion.
        /// </summary>
        public static double TCupImageHW = 20;
        public static double TStatusImageHW = 40;
        /// <summary>
        /// From here on, sizes are pixel values passed through App's width or height conversion,
        /// widths through one and heights through the other, so a square 40-pixel icon gets unequal
        /// sides whenever the two conversions differ.
        /// </summary>
        public static double GLobbyImgBtnsWidth = App.ConvertWidthPixelsToDp(200);
        public static double GLobbyImgBtnsHeight = App.ConvertHeightPixelsToDp(90);
        public static double GameStatusImageWidth = App.ConvertWidthPixelsToDp(40);
        public static double GameStatusImageHeight = App.ConvertHeightPixelsToDp(40);
        /// <summary>
        /// A GridLength built from one double is an absolute length, so these rows keep the
        /// converted height rather than sizing to content or sharing star space.
        /// </summary>
        public static GridLength GLListRow1Height = new GridLength(App.ConvertHeightPixelsToDp(60));
        public static GridLength GLListRow2Height = new GridLength(App.ConvertHeightPixelsToDp(60));
        public static GridLength TTblTopSpace = new GridLength(App.ConvertHeightPixelsToDp(10));
        public static GridLength TTblImageRow = new GridLength(App.ConvertHeightPixelsToDp(225));
        public static GridLength TTblNameRow = new GridLength(App.ConvertHeightPixelsToDp(90));
        public static GridLength TTblCommonRow = new GridLength(App.ConvertHeightPixelsToDp(60));
        public static GridLength TTblViewStatusRow = new GridLength(App.ConvertHeightPixelsToDp(75));
        /// <summary>
        /// Declared among the sizes, but this is an image source like the ones at the top.
        /// </summary>
        public static ImageSource IconCircle_PopupPageClose = "IconCircle_PopupPageClose";
        /// <summary>
        /// The card keeps its 96 by 141 pixel proportion only when both conversions scale alike.
        /// </summary>
        public static double CardWidth = App.ConvertWidthPixelsToDp(96);
        public static double CardHeight = App.ConvertHeightPixelsToDp(141);
        public static double BtnBlankWidth = App.ConvertWidthPixelsToDp(360);
        public static double BtnBlankHeight = App.ConvertHeightPixelsToDp(120);
        /// <summary>
        /// The names give the pixel input: RowHeight12PX is 12 pixels after conversion, not 12
        /// units.
        /// </summary>
        public static double RowHeight12PX = App.ConvertHeightPixelsToDp(12);
        public static double RowHeight300PX = App.ConvertHeightPixelsToDp(300);
        public static double RowHeight90PX = App.ConvertHeightPixelsToDp(90);
        public static double Height500PX = App.ConvertHeightPixelsToDp(500);
        public static double PopupHederHeight = App.ConvertHeightPixelsToDp(100);
        public static double PopupClosebtnWidth = App.ConvertWidthPixelsToDp(60);
        public static double PopupClosebtnHeight = App.ConvertHeightPixelsToDp(60);
        public static double GameTypeIconWidth = App.ConvertWidthPixelsToDp(60);
        public static double GameTypeIconHeight = App.ConvertHeightPixelsToDp(60);
        /// <summary>
        /// These checkbox and radio sizes are separate from Utils.GetCheckBoxMaxSize and
        /// GetCheckBoxMinSize, which scale by the display factor instead.
        /// </summary>
        public static double TourneyCHkBOXWidth = App.ConvertWidthPixelsToDp(50);
        public static double TourneyCHkBOXHeight = App.ConvertHeightPixelsToDp(50);
        public static double TourneyBtnWidth232 = App.ConvertWidthPixelsToDp(232);
        public static double TourneyBtnHeight70 = App.ConvertHeightPixelsToDp(70);
        public static double RowHeight40PX = App.ConvertHeightPixelsToDp(40);
        public static double RowHeight70PX = App.ConvertHeightPixelsToDp(70);
        public static double RowHeight140PX = App.ConvertHeightPixelsToDp(140);
        public static double Radiobtn1Width = App.ConvertWidthPixelsToDp(50);
        public static double Radiobtn1Height = App.ConvertHeightPixelsToDp(50);
        public static double TUserIconWidth = App.ConvertWidthPixelsToDp(40);
        public static double TUserIconHeight = App.ConvertHeightPixelsToDp(40);
        public static double CommonIconWidth = App.ConvertWidthPixelsToDp(50);
        public static double CommonIconHeight = App.ConvertHeightPixelsToDp(50);
        public static double RArrowWidth = App.ConvertWidthPixelsToDp(40);
        public static double RArrowHeight = App.ConvertHeightPixelsToDp(40);
        public static double IconSortWidth = App.ConvertWidthPixelsToDp(30);
        public static double IconSortHeight = App.ConvertHeightPixelsToDp(30);
        public static double BtnWidth200 = App.ConvertWidthPixelsToDp(200);
        public static double BtnHeight80 = App.ConvertHeightPixelsToDp(80);
        public static GridLength DHistoryListRowHeight = new GridLength(App.ConvertHeightPixelsToDp(90));
        public static double DashDateBGWidth = App.ConvertWidthPixelsToDp(150);
        public static double DashDateBGHeight = App.ConvertHeightPixelsToDp(60);
        public static GridLength CashierHeaderRowHeight = new GridLength(App.ConvertHeightPixelsToDp(80));
        /// <summary>
        /// Unlike the rows above, the 40 here is used as it is, without the pixel conversion.
        /// </summary>
        public static GridLength CareerRepoRowHeight = new GridLength(40);
        /// <summary>
        /// The audio players start null and nothing here creates them, so code that plays one must
        /// check it or assign it first.
        /// </summary>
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
        /// <summary>
        /// Each emoji has its own slot, so sounds for different emojis can be held at the same
        /// time.
        /// </summary>
        public static ISimpleAudioPlayer WinnerEmojiSounds;
    }
}
