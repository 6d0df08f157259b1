/*
 * Builds one Xamarin.Forms animation that deals cards, giving one timed segment to each
 * "&"-separated entry, then plays a deal sound and starts it under a name keyed by the card index.
 * From each entry, the first field and the field at cardIndex are parsed as integers for
 * GetAnimationObjectNew. Errors are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage
    {
        public async Task RunCardAniationNew(List<string> playerCardArray, int cardIndex)
        {
            try
            {
                int NoOfCards = playerCardArray.Count() - 2;
                // Each segment is 1/NoOfCards of the timeline; six entries give NoOfCards 4 and
                // delta 0.25.
                double delta = (10.0 / NoOfCards) * 0.1;

                double overlap = delta / 2;
                double start = 0.0;
                double end = 0.0;

                var animation = new Animation();

                foreach (string userCard in playerCardArray.ToArray())
                {
                    if (userCard.Contains('&'))
                    {
                        string[] cards = userCard.Split('&');
                        start = end;
                        end += delta;
                        // Segments widen by half a segment on each side so deals overlap; with
                        // delta 0.25, the second spans 0.125 to 0.625, clamped at 1.0.
                        double effectiveStart = start > 0 ? start - overlap : 0;
                        double effectiveEnd = (end + overlap) > 1.0 ? 1.0 : (end + overlap);

                        animation.Add(effectiveStart, effectiveEnd, GetAnimationObjectNew(0, Convert.ToInt32(cards[0]), cardIndex, Convert.ToInt32(cards[cardIndex])));
                        // Only the second round with a real value, not -1 or -2, sets the top
                        // card.
                        if (cardIndex == 1 && cards[cardIndex] != "-1" && cards[cardIndex] != "-2")
                        {
                            SetTopCard(cards);
                        }
                    }
                }
                PlayGameTableSound("DealCard");
                if (IsOmahaTourney)
                {
                    // The animation runs 40 ms per card, with 16 ms between frames.
                    animation.Commit(this, "DEALANIM" + cardIndex, 16, Convert.ToUInt32(NoOfCards * 40));
                    // Waiting 15 ms per card returns before the animation ends.
                    await Task.Delay(NoOfCards * 15);
                }
                else
                {
                    animation.Commit(this, "DEALANIM" + cardIndex, 16, Convert.ToUInt32(NoOfCards * 40));
                    await Task.Delay(NoOfCards * 15);
                }
            }
            catch (Exception ex) { torvivex.UtilityClasses.ModCommon.TraceLog("Error RunCardAniation (outer) " + ex.Message + ex.StackTrace); }
        }
    }
}
