/*
 * Fills this page's player-cards entry (variant label, game id, table id, highlight state) and
 * registers it in the app-wide App.PlayerCardsList when no entry for that table id exists yet,
 * then sends a "ChangeTopHeader" message. Exceptions are logged through ModCommon.TraceLog rather
 * than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using Xamarin.Forms;

using Plugin.Settings;
using torvivex.Views;
using torvivex.Models;

using System.Text;
using torvivex.UtilityClasses;
using DLToolkit.Forms.Controls;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage
    {
        public void AddSmallTableTabBar()
        {
            try
            {
                // The `as string` cast yields null if the converter returns anything other than a
                // string.
                ObjPlayerCards.GameTypeLabel1 = ObjVariantImageConverter.Convert(objTable.GameVariant, typeof(string), null, System.Globalization.CultureInfo.CurrentCulture) as string;
                ObjPlayerCards.GameId = "7";
                if (!IsTourney)
                {
                    ObjPlayerCards.TableID = Convert.ToString(objTable.tableid);
                    RefererID = Convert.ToString(objTable.tableid);
                }
                else
                {
                    // Tournament tables are keyed as "Tournamentid-tableid", e.g. tournament 12,
                    // table 5 gives "12-5", which stays distinct from the plain key "5".
                    ObjPlayerCards.TableID = Convert.ToString(objTable.Tournamentid + "-" + objTable.tableid);
                    RefererID = Convert.ToString(objTable.Tournamentid + "-" + objTable.tableid);
                }

                ObjPlayerCards.IsHighlight = false;
                ObjPlayerCards.HighLightCard = GameTableCard.HIGHTLIGHT;

                List<PlayerCards> ObjExistingPlayerCards = App.PlayerCardsList.Where(x => x.TableID == ObjPlayerCards.TableID).ToList();

                try
                {
                    // Repeated calls keep one entry per table id; an existing entry is left in the
                    // list unchanged.
                    if (ObjExistingPlayerCards == null || ObjExistingPlayerCards.Count == 0)
                    {
                        App.PlayerCardsList.Add(ObjPlayerCards);
                    }
                }
                catch (Exception ex1)
                {
                    // A failure here is only logged, so the header message below is still sent.
                    ModCommon.TraceLog(string.Format("GameTable - AddSmallTableTabBar[INNER]: {0} {1}", ex1.Message, ex1.StackTrace));
                }

                // Sent after the list update, so subscribers already see the new entry.
                MessagingCenter.Send<App>((App)Xamarin.Forms.Application.Current, "ChangeTopHeader");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog(string.Format("GameTable - AddSmallTableTabBar: {0} {1}", ex.Message, ex.StackTrace));
            }
        }
    }
}
