using System;

using RoundedBoxView.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using torvivex.Services;

namespace torvivex.Views.Menu
{
    public partial class CareerMainMenu : ContentView
    {
        /// <summary>
        /// Receives the key of the tapped variant, such as "CashGameTexas" or "CashGameOmaha7Card".
        /// The keys are passed exactly as written in each handler.
        /// </summary>
        public event CareerMenuDelegate ClubItemClicked;

        // The views InitializeComponent (CareerMainMenu.LayoutAndHandlers.cs) builds and its handlers read back.
        Grid CareerAllMainMenu, LobbyMenu, GlobalMenu;
        Image UpLG, DownLG, UpGT, DownGT;
        RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView tournamentSeparator;
        Image RB_TexasImageLB, RB_TexasImageLB1, RB_OmahaImageLB, RB_OmahaImageLB1;
        Image RB_TRIT, RB_TRIT1, RB_ORIT, RB_ORIT1;
        Image RB_O5Card, RB_O5Card1, RB_ORIT5Card, RB_ORIT5Card1;
        Image RB_O6Card, RB_O6Card1, RB_ORIT6Card, RB_ORIT6Card1;
        Image RB_O7Card, RB_O7Card1, RB_ORIT7Card, RB_ORIT7Card1;
        Image RB_SNGGTImage, RB_SNGGTImage1, RB_MTTGTImage, RB_MTTGTImage1;

        // The tournament type text and the tournament-only controls the handlers show and hide;
        // the host lays them out, InitializeComponent does not.
        Label GT_TournamentType = new Label();
        BoxView RB_TournamentText = new BoxView();
        BoxView RB_SNGGTImageRG = new BoxView(), RB_SNGGTImage1RG = new BoxView();
        BoxView RB_MTTGTImageRG = new BoxView(), RB_MTTGTImage1RG = new BoxView();
        BoxView brn_CashGameCareer = new BoxView();

        /// <summary>Index of the tournament list shown: 0 latest, 1 current, 2 past.</summary>
        int gtIndex;

        /// <summary>The loading overlay and the profile web API the handlers call.</summary>
        ApiConnection con = new ApiConnection();
    }
}
