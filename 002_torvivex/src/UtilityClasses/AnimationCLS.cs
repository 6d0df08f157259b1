using Plugin.SimpleAudioPlayer;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Shared sounds of the table's alerts and emoji animations; each is created on first use and
    /// released at logout.
    /// </summary>
    public static class AnimationCLS
    {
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
