using Plugin.Multilingual;
using System;

using RoundedBoxView.Forms.Plugin.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace torvivex.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CareerMainMenu : ContentView
    {
        /// <summary>
        /// Receives the key of the tapped variant, such as "CashGameTexas" or "CashGameOmaha7Card".
        /// The keys are passed exactly as written in each handler.
        /// </summary>
        public event CareerMenuDelegate ClubItemClicked;
        public CareerMainMenu()
        {
            InitializeComponent();

            // XAML bindings in this view resolve against the view's own members.
            BindingContext = this;

            // The lobby menu shows first, and the global menu stays hidden until something else
            // toggles it.
            LobbyMenu.IsVisible = true;
            GlobalMenu.IsVisible = false;
        }

        /// <summary>
        /// Every handler follows the same pattern: highlight its own pair, clear all other pairs,
        /// then notify. A new variant needs its reset lines added to every handler, or its
        /// highlight will outlast a later pick.
        /// </summary>
        private void OnCashGameTexasClick(object sender, EventArgs args)
        {
            // The check only passes when this variant's highlighted image is hidden. Opacity is
            // only ever set to the literals 0 and 1, so the exact comparison on a double is
            // reliable. A repeated tap on the already-selected variant skips the reset but still
            // raises the event.
            if (RB_TexasImageLB1.Opacity == 0)
            {
                // Each variant has a pair of images: the plain one and the one ending in 1.
                // Selecting a variant shows its "1" image and hides its plain one. Every other
                // pair goes back to plain 1 and "1" 0, so at most one variant is highlighted.
                RB_TexasImageLB1.Opacity = 1;
                RB_TexasImageLB.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                // The MTT and SNG pairs have no handler here but are still cleared, so an earlier
                // highlight on them does not survive a cash-game pick.
                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

                RB_O5Card.Opacity = 1;
                RB_O5Card1.Opacity = 0;

                RB_ORIT5Card.Opacity = 1;
                RB_ORIT5Card1.Opacity = 0;

                RB_O6Card.Opacity = 1;
                RB_O6Card1.Opacity = 0;

                RB_ORIT6Card.Opacity = 1;
                RB_ORIT6Card1.Opacity = 0;

                RB_O7Card.Opacity = 1;
                RB_O7Card1.Opacity = 0;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;
            }
            // The event is raised on every tap, including repeat taps. It is invoked directly, so
            // a handler must be attached before the first tap or this throws.
            ClubItemClicked("CashGameTexas");
        }

        private void OnCashGameOmahaClick(object sender, EventArgs args)
        {
            if (RB_OmahaImageLB1.Opacity == 0)
            {
                RB_OmahaImageLB1.Opacity = 1;
                RB_OmahaImageLB.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

                RB_O5Card.Opacity = 1;
                RB_O5Card1.Opacity = 0;

                RB_ORIT5Card.Opacity = 1;
                RB_ORIT5Card1.Opacity = 0;

                RB_O6Card.Opacity = 1;
                RB_O6Card1.Opacity = 0;

                RB_ORIT6Card.Opacity = 1;
                RB_ORIT6Card1.Opacity = 0;

                RB_O7Card.Opacity = 1;
                RB_O7Card1.Opacity = 0;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;
            }
            ClubItemClicked("CashGameOmaha");
        }

        /// <summary>
        /// Selects Texas run-it-twice. The key sent is "CashGameTexasRTI", with the letters in that
        /// order.
        /// </summary>
        private void OnCashGameTexasRITClick(object sender, EventArgs args)
        {
            // Uses the same guard as the Texas handler, keyed on this variant's "1" image.
            if (RB_TRIT1.Opacity == 0)
            {
                RB_TRIT.Opacity = 0;
                RB_TRIT1.Opacity = 1;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

                RB_O5Card.Opacity = 1;
                RB_O5Card1.Opacity = 0;

                RB_ORIT5Card.Opacity = 1;
                RB_ORIT5Card1.Opacity = 0;

                RB_O6Card.Opacity = 1;
                RB_O6Card1.Opacity = 0;

                RB_ORIT6Card.Opacity = 1;
                RB_ORIT6Card1.Opacity = 0;

                RB_O7Card.Opacity = 1;
                RB_O7Card1.Opacity = 0;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;
            }

            ClubItemClicked("CashGameTexasRTI");
        }

        /// <summary>
        /// Selects Omaha run-it-twice. This handler clears the TRIT pair twice, and both writes set
        /// the same values.
        /// </summary>
        private void OnCashGameOmahaRITClick(object sender, EventArgs args)
        {
            if (RB_ORIT1.Opacity == 0)
            {
                RB_ORIT.Opacity = 0;
                RB_ORIT1.Opacity = 1;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_O5Card.Opacity = 1;
                RB_O5Card1.Opacity = 0;

                RB_ORIT5Card.Opacity = 1;
                RB_ORIT5Card1.Opacity = 0;

                RB_O6Card.Opacity = 1;
                RB_O6Card1.Opacity = 0;

                RB_ORIT6Card.Opacity = 1;
                RB_ORIT6Card1.Opacity = 0;

                RB_O7Card.Opacity = 1;
                RB_O7Card1.Opacity = 0;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;
            }

            ClubItemClicked("CashGameOmahaRTI");
        }


        /// <summary>
        /// The 5-, 6- and 7-card handlers each clear both the plain and run-it-twice pairs of the
        /// other card counts, along with their own run-it-twice sibling.
        /// </summary>
        private void OnCashGameOmaha5CardClick(object sender, EventArgs args)
        {
            if (RB_O5Card1.Opacity == 0)
            {
                RB_O5Card.Opacity = 0;
                RB_O5Card1.Opacity = 1;

                RB_ORIT5Card.Opacity = 1;
                RB_ORIT5Card1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;
                
                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_O6Card.Opacity = 1;
                RB_O6Card1.Opacity = 0;

                RB_ORIT6Card.Opacity = 1;
                RB_ORIT6Card1.Opacity = 0;

                RB_O7Card.Opacity = 1;
                RB_O7Card1.Opacity = 0;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;
            }

            ClubItemClicked("CashGameOmaha5Card");
        }

        /// <summary>
        /// The key sent uses "RIT", unlike the "RTI" spelling in the Texas and Omaha run-it-twice
        /// keys.
        /// </summary>
        private void OnCashGameOmahaRIT5CardClick(object sender, EventArgs args)
        {
            if (RB_ORIT5Card1.Opacity == 0)
            {
                RB_ORIT5Card.Opacity = 0;
                RB_ORIT5Card1.Opacity = 1;

                RB_O5Card.Opacity = 1;
                RB_O5Card1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_O6Card.Opacity = 1;
                RB_O6Card1.Opacity = 0;

                RB_ORIT6Card.Opacity = 1;
                RB_ORIT6Card1.Opacity = 0;

                RB_O7Card.Opacity = 1;
                RB_O7Card1.Opacity = 0;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;
            }

            ClubItemClicked("CashGameOmahaRIT5Card");
        }

        private void OnCashGameOmaha6CardClick(object sender, EventArgs args)
        {
            if (RB_O6Card1.Opacity == 0)
            {
                RB_O6Card.Opacity = 0;
                RB_O6Card1.Opacity = 1;

                RB_ORIT6Card.Opacity = 1;
                RB_ORIT6Card1.Opacity = 0;

                RB_O5Card.Opacity = 1;
                RB_O5Card1.Opacity = 0;

                RB_ORIT5Card.Opacity = 1;
                RB_ORIT5Card1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_O7Card.Opacity = 1;
                RB_O7Card1.Opacity = 0;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;
            }

            ClubItemClicked("CashGameOmaha6Card");
        }

        private void OnCashGameOmahaRIT6CardClick(object sender, EventArgs args)
        {
            if (RB_ORIT6Card1.Opacity == 0)
            {
                RB_ORIT6Card.Opacity = 0;
                RB_ORIT6Card1.Opacity = 1;

                RB_O6Card.Opacity = 1;
                RB_O6Card1.Opacity = 0;

                RB_O5Card.Opacity = 1;
                RB_O5Card1.Opacity = 0;

                RB_ORIT5Card.Opacity = 1;
                RB_ORIT5Card1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_O7Card.Opacity = 1;
                RB_O7Card1.Opacity = 0;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;
            }

            ClubItemClicked("CashGameOmahaRIT6Card");
        }

        /// <summary>
        /// The last handler in the set clears every other pair, including both Texas and Omaha base
        /// buttons.
        /// </summary>
        private void OnCashGameOmaha7CardClick(object sender, EventArgs args)
        {
            if (RB_O7Card1.Opacity == 0)
            {
                RB_O7Card.Opacity = 0;
                RB_O7Card1.Opacity = 1;

                RB_ORIT7Card.Opacity = 1;
                RB_ORIT7Card1.Opacity = 0;

                RB_O6Card.Opacity = 1;
                RB_O6Card1.Opacity = 0;

                RB_ORIT6Card.Opacity = 1;
                RB_ORIT6Card1.Opacity = 0;

                RB_O5Card.Opacity = 1;
                RB_O5Card1.Opacity = 0;

                RB_ORIT5Card.Opacity = 1;
                RB_ORIT5Card1.Opacity = 0;

                RB_ORIT.Opacity = 1;
                RB_ORIT1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;

                RB_OmahaImageLB.Opacity = 1;
                RB_OmahaImageLB1.Opacity = 0;

                RB_TexasImageLB.Opacity = 1;
                RB_TexasImageLB1.Opacity = 0;

                RB_MTTGTImage.Opacity = 1;
                RB_MTTGTImage1.Opacity = 0;

                RB_SNGGTImage.Opacity = 1;
                RB_SNGGTImage1.Opacity = 0;

                RB_TRIT.Opacity = 1;
                RB_TRIT1.Opacity = 0;
            }
            ClubItemClicked("CashGameOmaha7Card");
        }
    }
}
