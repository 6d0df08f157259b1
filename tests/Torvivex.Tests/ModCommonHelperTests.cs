/*
 * Checks static helpers of ModCommon: the two K/M/B number abbreviators, the mapping from game
 * type to server address and port, and deck selection from the saved CARDDECK setting. SetFaceCard
 * reads shared static state, so the order of steps in its test matters.
 */
using torvivex;
using torvivex.UtilityClasses;
using Xunit;

namespace Torvivex.Tests
{
    public class ModCommonHelperTests
    {
        /// <summary>
        /// ToKMB picks the unit by magnitude, negatives included. 999999 stays below a million, so
        /// it is shown in K and rounds to "1000K".
        /// </summary>
        [Theory]
        [InlineData(1234567890, "1.235B")]
        [InlineData(-2500000000, "-2.5B")]
        [InlineData(2345678, "2.35M")]
        [InlineData(999999, "1000K")]
        [InlineData(1500, "1.5K")]
        [InlineData(999, "999")]
        public void ToKMB_ScalesPastEachThreshold(double number, string expected)
        {
            Assert.Equal(expected, ModCommon.ToKMB(number));
        }

        /// <summary>
        /// Unlike ToKMB, this form leaves a negative number unabbreviated, as the -5000 row shows.
        /// </summary>
        [Theory]
        [InlineData(1234567, "1.235M")]
        [InlineData(1000000000, "1B")]
        [InlineData(2500, "2.5K")]
        [InlineData(-5000, "-5000")]
        public void ToKMBFormat_AbbreviatesPositivesOnly(double number, string expected)
        {
            Assert.Equal(expected, ModCommon.ToKMBFormat(number));
        }

        /// <summary>
        /// An unlisted game type, here 99, falls back to port "9801".
        /// </summary>
        [Theory]
        [InlineData(GameType.OMAHASTT, "203.0.113.20", "9880")]
        [InlineData(GameType.BIGO, "203.0.113.20", "0000")]
        [InlineData(GameType.OMAHA7RIT, "203.0.113.20", "9814")]
        [InlineData((GameType)99, "203.0.113.20", "9801")]
        public void GetServerIPPort_MapsEachGameToItsServer(GameType game, string address, string port)
        {
            Assert.Equal(new[] { address, port }, ModCommon.GetServerIPPort(game));
        }

        [Fact]
        public void SetFaceCard_TakesTheSavedDeck_AndKeepsThePrefixForAnUnknownDeck()
        {
            SettingsImplementationChanges.CARDDECK = "facecards4";
            ModCommon.SetFaceCard();
            Assert.Equal("f_12.png", ModCommon.GetDeckCard(12));

            // "unknown" matches no deck, so SetFaceCard keeps the "f_" prefix set by the
            // facecards4 step above; running this step first would change the expected name.
            SettingsImplementationChanges.CARDDECK = "unknown";
            ModCommon.SetFaceCard();
            Assert.Equal("f_3.png", ModCommon.GetDeckCard(3));

            SettingsImplementationChanges.CARDDECK = "facecards2";
            ModCommon.SetFaceCard();
            Assert.Equal("d_3.png", ModCommon.GetDeckCard(3));
        }
    }
}
