/*
 * Builds a Xamarin.Forms animation that deals one card to one seat of the table. A deal-card
 * element flies from its current offset to that seat's player view, and the player view is then
 * asked to show the card. Each seat from 1 to 10 has its own deal-card element and player view,
 * and every branch does the same thing with its own pair. The method only builds the timeline.
 * Nothing moves until the caller commits the returned animation with its own name and length, and
 * it must handle a null result first.
 */
using System;
using torvivex.UtilityClasses;
using torvivex.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        #region Animations
        /// <summary>
        /// Returns a parent Animation whose children share a 0 to 1 progress scale. The first 1%
        /// makes the deal card visible, the rest flies and spins it toward the seat, and the last
        /// 10% resets the card and reveals it at the player. For example, committed with a length
        /// of 1000 ms, the card appears within about 10 ms, travels for about 990 ms, and the reset
        /// window opens around 900 ms. CardNo and cardPos are passed through unchanged to the
        /// player view.
        /// </summary>
        public Animation GetAnimationObjectNew(int delayCount, int SeatNo, int cardPos,int CardNo)
        {
            // Only building the timeline is guarded here. The lambdas run later, when the caller
            // commits the animation, so an exception thrown inside them is not caught by this
            // block.
            try
            {
                // The seat number picks which deal-card element and player view the timeline
                // drives.
                switch (SeatNo)
                {
                    case 1:
                        {

                            // A fresh parent per call lets several cards be dealt with independent
                            // timelines.
                            Animation animation = new Animation();

                            // The callback ignores v and sets opacity to 1 on every tick of the 0
                            // to 0.01 window. This makes the card visible before it starts to
                            // move, even if a reset left it transparent.
                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards1.Opacity = 1; }, 0, 1));

                            // Linear rotation from 0 to -180 gives a steady half turn over the
                            // flight, from 1% to 100% of the timeline.
                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards1.Rotation = v; }, 0, -180, Easing.Linear));

                            // The start and end offsets are read when this line runs, not when the
                            // animation plays. If the deal card or the player view moves between
                            // building and committing, the flight uses the old positions. SinOut
                            // slows the card as it nears the seat.
                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards1.TranslationX = v; }, DealCards1.TranslationX, Player1.TranslationX, Easing.SinOut));

                            // Vertical flight, with the same build-time capture of start and end
                            // as the horizontal one.
                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards1.TranslationY = v; }, DealCards1.TranslationY, Player1.TranslationY, Easing.SinOut));

                            // With beginAt 0.9 and finishAt 1, this callback is attached to the
                            // last 10% of the parent timeline. It is invoked on the ticks the
                            // parent reaches in that window, not only once at its end. It is an
                            // async lambda passed as an Action, so the parent timeline does not
                            // wait for ShowPlayerCard to finish.
                            animation.WithConcurrent(async (obj) =>
                            {
                                // Each one-millisecond Animate call pins a property back to its
                                // rest value: hidden, with zero offset, ready for the next card.
                                // The handle name joins the seat number and cardPos, for example
                                // "DEAL1X" plus 2 gives "DEAL1X2". Resets for different card
                                // positions therefore get separate handles on the same element.
                                DealCards1.Animate("DEALOPACITY1" + cardPos, new Animation(v => { DealCards1.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards1.Animate("DEAL1X" + cardPos, new Animation(v1 => { DealCards1.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards1.Animate("DEAL1Y" + cardPos, new Animation(v1 => { DealCards1.TranslationY = 0; }, 0, 1, null), 1, 1);

                                // The card is shown at the player view only after the reset calls
                                // have been started. The same cardPos and CardNo the caller
                                // supplied are passed along.
                                await Player1.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            // The caller still has to commit this object, because returning it
                            // starts nothing.
                            return animation;
                        }
                    case 2:
                        {

                            // Seat 2 uses the same four phases, driving its own deal card toward
                            // its own player view.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards2.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards2.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards2.TranslationX = v; }, DealCards2.TranslationX, Player2.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards2.TranslationY = v; }, DealCards2.TranslationY, Player2.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                // The reset handles carry the seat number 2, so they never share a
                                // name with another seat's resets.
                                DealCards2.Animate("DEALOPACITY2" + cardPos, new Animation(v => { DealCards2.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards2.Animate("DEAL2X" + cardPos, new Animation(v1 => { DealCards2.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards2.Animate("DEAL2Y" + cardPos, new Animation(v1 => { DealCards2.TranslationY = 0; }, 0, 1, null), 1, 1);

                                await Player2.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                    case 3:
                        {

                            // Seat 3 repeats the pattern, so any change to the timing here should
                            // be mirrored in every branch to keep the seats in step.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards3.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards3.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards3.TranslationX = v; }, DealCards3.TranslationX, Player3.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards3.TranslationY = v; }, DealCards3.TranslationY, Player3.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                // The opacity and translation for seat 3 return to 0 near the end
                                // of the timeline. Rotation is left at -180 and is set back to 0
                                // by the next build's first rotation tick.
                                DealCards3.Animate("DEALOPACITY3" + cardPos, new Animation(v => { DealCards3.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards3.Animate("DEAL3X" + cardPos, new Animation(v1 => { DealCards3.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards3.Animate("DEAL3Y" + cardPos, new Animation(v1 => { DealCards3.TranslationY = 0; }, 0, 1, null), 1, 1);

                                await Player3.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                    case 4:
                        {
                            // Seat 4 follows the identical build.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards4.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards4.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards4.TranslationX = v; }, DealCards4.TranslationX, Player4.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards4.TranslationY = v; }, DealCards4.TranslationY, Player4.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                DealCards4.Animate("DEALOPACITY4" + cardPos, new Animation(v => { DealCards4.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards4.Animate("DEAL4X" + cardPos, new Animation(v1 => { DealCards4.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards4.Animate("DEAL4Y" + cardPos, new Animation(v1 => { DealCards4.TranslationY = 0; }, 0, 1, null), 1, 1);

                                // The same dealt card number is forwarded to the seat 4 player
                                // view.
                                await Player4.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                    case 5:
                        {

                            


                            // Seat 5 follows the identical build, using its own deal card and
                            // player view.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards5.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards5.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards5.TranslationX = v; }, DealCards5.TranslationX, Player5.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards5.TranslationY = v; }, DealCards5.TranslationY, Player5.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                // Seat 5 resets use names with the number 5 plus the card
                                // position.
                                DealCards5.Animate("DEALOPACITY5" + cardPos, new Animation(v => { DealCards5.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards5.Animate("DEAL5X" + cardPos, new Animation(v1 => { DealCards5.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards5.Animate("DEAL5Y" + cardPos, new Animation(v1 => { DealCards5.TranslationY = 0; }, 0, 1, null), 1, 1);

                                await Player5.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                    case 6:
                        {
                            // Seat 6 follows the identical build.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards6.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards6.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards6.TranslationX = v; }, DealCards6.TranslationX, Player6.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards6.TranslationY = v; }, DealCards6.TranslationY, Player6.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                DealCards6.Animate("DEALOPACITY6" + cardPos, new Animation(v => { DealCards6.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards6.Animate("DEAL6X" + cardPos, new Animation(v1 => { DealCards6.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards6.Animate("DEAL6Y" + cardPos, new Animation(v1 => { DealCards6.TranslationY = 0; }, 0, 1, null), 1, 1);

                                await Player6.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                    case 7:
                        {
                            // Seat 7 follows the identical build.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards7.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards7.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards7.TranslationX = v; }, DealCards7.TranslationX, Player7.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards7.TranslationY = v; }, DealCards7.TranslationY, Player7.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                DealCards7.Animate("DEALOPACITY7" + cardPos, new Animation(v => { DealCards7.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards7.Animate("DEAL7X" + cardPos, new Animation(v1 => { DealCards7.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards7.Animate("DEAL7Y" + cardPos, new Animation(v1 => { DealCards7.TranslationY = 0; }, 0, 1, null), 1, 1);

                                await Player7.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                    case 8:
                        {
                            // Seat 8 follows the identical build.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards8.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards8.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards8.TranslationX = v; }, DealCards8.TranslationX, Player8.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards8.TranslationY = v; }, DealCards8.TranslationY, Player8.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                DealCards8.Animate("DEALOPACITY8" + cardPos, new Animation(v => { DealCards8.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards8.Animate("DEAL8X" + cardPos, new Animation(v1 => { DealCards8.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards8.Animate("DEAL8Y" + cardPos, new Animation(v1 => { DealCards8.TranslationY = 0; }, 0, 1, null), 1, 1);

                                await Player8.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                    case 9:
                        {
                            // Seat 9 follows the identical build.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards9.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards9.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards9.TranslationX = v; }, DealCards9.TranslationX, Player9.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards9.TranslationY = v; }, DealCards9.TranslationY, Player9.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                DealCards9.Animate("DEALOPACITY9" + cardPos, new Animation(v => { DealCards9.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards9.Animate("DEAL9X" + cardPos, new Animation(v1 => { DealCards9.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards9.Animate("DEAL9Y" + cardPos, new Animation(v1 => { DealCards9.TranslationY = 0; }, 0, 1, null), 1, 1);

                                await Player9.ShowPlayerCard(cardPos, CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                    case 10:
                        {
                            // Seat 10 uses "10" in its handle names, for example "DEAL10X" plus 1
                            // gives "DEAL10X1". This differs from seat 1's "DEAL1X" prefix, so the
                            // two seats' resets stay apart.
                            Animation animation = new Animation();

                            animation.Add(0, 0.01,
                                new Animation(v => { DealCards10.Opacity = 1; }, 0, 1));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards10.Rotation = v; }, 0, -180, Easing.Linear));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards10.TranslationX = v; }, DealCards10.TranslationX, Player10.TranslationX, Easing.SinOut));

                            animation.Add(0.01, 1,
                                new Animation(v => { DealCards10.TranslationY = v; }, DealCards10.TranslationY, Player10.TranslationY, Easing.SinOut));

                            animation.WithConcurrent(async (obj) =>
                            {

                                // The seat 10 resets mirror the other seats: hidden and back at
                                // zero offset.
                                DealCards10.Animate("DEALOPACITY10" + cardPos, new Animation(v => { DealCards10.Opacity = 0; }, 0, 1, null), 1, 1);
                                DealCards10.Animate("DEAL10X" + cardPos, new Animation(v1 => { DealCards10.TranslationX = 0; }, 0, 1, null), 1, 1);
                                DealCards10.Animate("DEAL10Y" + cardPos, new Animation(v1 => { DealCards10.TranslationY = 0; }, 0, 1, null), 1, 1);

                                // The last branch reveals the card at the seat 10 player view. As
                                // elsewhere, this can continue after the parent timeline has
                                // finished.
                                await Player10.ShowPlayerCard(cardPos,CardNo);
                            }, 0, 1, null, 0.9, 1);
                            return animation;
                        }
                }

                // Any SeatNo other than 1 to 10 gets no animation. No seat is touched and the
                // caller receives null.
                return null;
            }
            catch (Exception ex)
            {
                // The message and stack trace go to the trace log, and the error is not rethrown.
                // The caller only sees the null that follows and cannot tell a failure from an
                // unknown seat.
                ModCommon.TraceLog("Error GameTable - GetAnimationObjectNew " + ex.Message + ex.StackTrace);
                // Returning null on failure matches the result for an unknown seat, so the same
                // null check at the caller covers both cases.
                return null;
            }
        }
        #endregion
    }
}
