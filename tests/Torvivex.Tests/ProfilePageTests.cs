/*
 * Walks from the lobby through the menu to the profile page and checks that each profile entry
 * opens its own page or popup. Each result is judged from the rendered screen text.
 */
using TorvivexPhone;
using Xunit;
using static Torvivex.Tests.LobbyApp;

namespace Torvivex.Tests
{
    /// <summary>
    /// The profile page the lobby menu's PROFILE opens, each entry opening its page.
    /// </summary>
    [Collection("stand-ins")]
    public class ProfilePageTests
    {
        /// <summary>
        /// xUnit builds a new instance for every theory row, so each row starts freshly on the
        /// profile page.
        /// </summary>
        public ProfilePageTests(StandIns standIns)
        {
            Start(standIns);
            Do(() => Screen.Tap("icon_menu"));
            Do(() => Screen.Tap("PROFILE"));
        }

        [Theory]
        [InlineData("Bind Email", "== popup BindMailBox ==")]
        [InlineData("Send Feedback", "== popup SendFeedback ==")]
        [InlineData("Chat Settings", "== popup ChatSettingPopup ==")]
        [InlineData("Pre-Flop", "\"Big Blind\"")]
        [InlineData("Fair Gaming", "lblHeader \"Fair Gaming\"")]
        [InlineData("Career", "NavigationPage > Career")]
        [InlineData("Hand Replayer", "== popup SelectHandForVisualizer ==")]
        public void ProfileEntry_OpensItsPage(string entry, string shown)
        {
            Assert.Contains("== NavigationPage > ProfilePage \"Profile\" ==", Render());
            Do(() => Screen.Tap(entry));
            Assert.Contains(shown, Render());
        }
    }
}
