using System.Linq;
using TorvivexPhone;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The table's hand history, opened from the slide-up menu at the play-money table.
    /// </summary>
    public partial class TableTests
    {
        void OpenHandHistory()
        {
            Do(() => Screen.Tap("IconSlider"));
            Do(() => Screen.Tap("Hand History"));
            Assert.True(Shows("== popup PlayerHandHistory =="));
        }

        [Fact]
        public void HandHistory_ListsTheServersHandsNewestFirst_AndAHandsDetails()
        {
            // A table id that is not a number opens nothing, and the history can be asked for again.
            SetOfViewModel("tableid", "T101");
            Do(() => Screen.Tap("IconSlider"));
            Do(() => Screen.Tap("Hand History"));
            Assert.DoesNotContain("PlayerHandHistory", Render());
            SetOfViewModel("tableid", "101");

            OpenHandHistory();
            Assert.Contains(standIns.Server.ReceivedLines, l => l.StartsWith("LIKEDHAND\t"));
            Assert.Equal("GetTeenPattiTableHandHistry {\"TableId\":\"101\"}", LastRequest(standIns, "GetTeenPattiTableHandHistry"));
            Assert.True(Shows("\"Hands ID: 5003\""));

            Do(() => Screen.Tap("Hand History"));
            string[] hands = Render().Split('\n').Where(l => l.Contains("\"Hands ID: ")).ToArray();
            Assert.Equal(new[] { "5003", "5002", "5001" }, hands.Select(l => l.Split("Hands ID: ")[1].TrimEnd('"')).ToArray());
            Do(() => Screen.Pick("HandHistoryListview", 3));
            Assert.Contains("\"Hands ID: 5001\"", Render());
            Assert.Contains("src=d_38.png", Render());
            Assert.DoesNotContain("\"Hands ID: 5003\"", Render());
            Assert.Contains("\"Hand History\"", Render());
        }

        [Fact]
        public void LikeHand_SavedThenDeletedFromTheCollection()
        {
            OpenHandHistory();
            Do(() => Screen.Tap("LikeHand"));
            Assert.True(Shows("Saved into collection"));
            Do(() => Screen.Tap("LikeHand"));
            Assert.True(Shows("Delete from collection"));
        }
    }
}
