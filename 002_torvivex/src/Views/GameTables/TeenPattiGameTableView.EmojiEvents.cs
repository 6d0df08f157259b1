/*
 * Finishes the flight of emoji movers 4 to 10. Each completion handler shows its mover at full
 * scale, clears that mover's image in the view model, and tells the base game table to show the
 * emoji on the seat in FlyingEmojiCommand[2]. It then slides the mover back to SenderLocation. All
 * seven handlers read the shared FlyingEmojiCommand and SenderLocation fields as they stand when
 * the handler runs. The Task parameter lets each handler be used as a ContinueWith continuation.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using torvivex.UtilityClasses;
using torvivex.Models;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        #region Protected Methods

        /// <summary>
        /// Runs when mover 4 finishes its flight. It shows the emoji at the target seat and sends
        /// the mover back to the sender. The seat number comes from FlyingEmojiCommand[2] at the time this
        /// runs, so an emoji arriving while this one is in flight will change it.
        /// </summary>
        protected void OnEmojiMoverTranlate4Complete(Task t)
        {
            try
            {
                // Animate with rate 1 and length 1 runs the 0-to-1 scale over about one
                // millisecond, so the mover appears at full size almost at once. The animation
                // name is unique to this mover, so starting it does not abort another mover's
                // animation.
                EmojiMover4.Animate("EMOJIMOVERANIM44", new Animation((v) => EmojiMover4.Scale = v, 0, 1), 1, 1);
                // The image is blanked before the seat is notified, so the emoji appears on the
                // seat control while the returning mover carries no image.
                objGameTablesViewModel.EmojiMoverSrc4 = GameTableCard.BLANKIMAGE;
                // Convert.ToInt32 throws on a non-numeric seat field. The catch below then logs
                // the error, and the return slide never starts, so the mover stays at the target
                // with a blank image.
                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(FlyingEmojiCommand[2]), "EMOJI", FlyingEmojiCommand);
                // The return slide targets SenderLocation as it is at this moment and lasts 250
                // ms.
                EmojiMover4.Animate("EMOJIMOVERTRANLATERE4", new Animation((v) => EmojiMover4.TranslateTo(SenderLocation.X, SenderLocation.Y, 250), 0, 1), 1, 1);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here, so a continuation task built on this
                // handler completes normally even when a step fails.
                torvivex.UtilityClasses.ModCommon.TraceLog("Error case 4 " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Mover 5 follows the same steps as mover 4. The number in the log text tells which mover
        /// failed.
        /// </summary>
        protected void OnEmojiMoverTranlate5Complete(Task t)
        {
            try
            {
                EmojiMover5.Animate("EMOJIMOVERANIM55", new Animation((v) => EmojiMover5.Scale = v, 0, 1), 1, 1);
                objGameTablesViewModel.EmojiMoverSrc5 = GameTableCard.BLANKIMAGE;
                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(FlyingEmojiCommand[2]), "EMOJI", FlyingEmojiCommand);
                EmojiMover5.Animate("EMOJIMOVERTRANLATERE5", new Animation((v) => EmojiMover5.TranslateTo(SenderLocation.X, SenderLocation.Y, 250), 0, 1), 1, 1);
            }
            catch (Exception ex)
            {
                torvivex.UtilityClasses.ModCommon.TraceLog("Error case 5 " + ex.Message + ex.StackTrace);
            }
        }

        protected void OnEmojiMoverTranlate6Complete(Task t)
        {
            try
            {
                EmojiMover6.Animate("EMOJIMOVERANIM66", new Animation((v) => EmojiMover6.Scale = v, 0, 1), 1, 1);
                objGameTablesViewModel.EmojiMoverSrc6 = GameTableCard.BLANKIMAGE;
                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(FlyingEmojiCommand[2]), "EMOJI", FlyingEmojiCommand);
                EmojiMover6.Animate("EMOJIMOVERTRANLATERE6", new Animation((v) => EmojiMover6.TranslateTo(SenderLocation.X, SenderLocation.Y, 250), 0, 1), 1, 1);
            }
            catch (Exception ex)
            {
                torvivex.UtilityClasses.ModCommon.TraceLog("Error case 6 " + ex.Message + ex.StackTrace);
            }
        }

        protected void OnEmojiMoverTranlate7Complete(Task t)
        {
            try
            {
                EmojiMover7.Animate("EMOJIMOVERANIM77", new Animation((v) => EmojiMover7.Scale = v, 0, 1), 1, 1);
                objGameTablesViewModel.EmojiMoverSrc7 = GameTableCard.BLANKIMAGE;
                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(FlyingEmojiCommand[2]), "EMOJI", FlyingEmojiCommand);
                EmojiMover7.Animate("EMOJIMOVERTRANLATERE7", new Animation((v) => EmojiMover7.TranslateTo(SenderLocation.X, SenderLocation.Y, 250), 0, 1), 1, 1);
            }
            catch (Exception ex)
            {
                torvivex.UtilityClasses.ModCommon.TraceLog("Error case 7 " + ex.Message + ex.StackTrace);
            }
        }

        protected void OnEmojiMoverTranlate8Complete(Task t)
        {
            try
            {
                EmojiMover8.Animate("EMOJIMOVERANIM88", new Animation((v) => EmojiMover8.Scale = v, 0, 1), 1, 1);
                objGameTablesViewModel.EmojiMoverSrc8 = GameTableCard.BLANKIMAGE;
                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(FlyingEmojiCommand[2]), "EMOJI", FlyingEmojiCommand);
                EmojiMover8.Animate("EMOJIMOVERTRANLATERE8", new Animation((v) => EmojiMover8.TranslateTo(SenderLocation.X, SenderLocation.Y, 250), 0, 1), 1, 1);
            }
            catch (Exception ex)
            {
                torvivex.UtilityClasses.ModCommon.TraceLog("Error case 8 " + ex.Message + ex.StackTrace);
            }
        }

        protected void OnEmojiMoverTranlate9Complete(Task t)
        {
            try
            {
                EmojiMover9.Animate("EMOJIMOVERANIM99", new Animation((v) => EmojiMover9.Scale = v, 0, 1), 1, 1);
                objGameTablesViewModel.EmojiMoverSrc9 = GameTableCard.BLANKIMAGE;
                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(FlyingEmojiCommand[2]), "EMOJI", FlyingEmojiCommand);
                EmojiMover9.Animate("EMOJIMOVERTRANLATERE9", new Animation((v) => EmojiMover9.TranslateTo(SenderLocation.X, SenderLocation.Y, 250), 0, 1), 1, 1);
            }
            catch (Exception ex)
            {
                torvivex.UtilityClasses.ModCommon.TraceLog("Error case 9 " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Mover 10 follows the same steps, and its animation names are still unique to this mover.
        /// </summary>
        protected void OnEmojiMoverTranlate10Complete(Task t)
        {
            try
            {
                EmojiMover10.Animate("EMOJIMOVERANIM1110", new Animation((v) => EmojiMover10.Scale = v, 0, 1), 1, 1);
                objGameTablesViewModel.EmojiMoverSrc10 = GameTableCard.BLANKIMAGE;
                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(FlyingEmojiCommand[2]), "EMOJI", FlyingEmojiCommand);
                EmojiMover10.Animate("EMOJIMOVERTRANLATERE110", new Animation((v) => EmojiMover10.TranslateTo(SenderLocation.X, SenderLocation.Y, 250), 0, 1), 1, 1);
            }
            catch (Exception ex)
            {
                torvivex.UtilityClasses.ModCommon.TraceLog("Error Task.Delay(1200).ContinueWith " + ex.Message + ex.StackTrace);
            }
        }
        #endregion
    }
}
