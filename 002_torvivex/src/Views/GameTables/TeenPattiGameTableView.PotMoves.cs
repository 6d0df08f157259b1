using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.ViewModels.GameTables;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        /// <summary>
        /// Animates the winner payout of every side pot as one shared Xamarin.Forms Animation and
        /// then clears the pot values. Entries of moveSidePotArray keyed 1 to 9 each drive the
        /// matching SidePot control toward the chip location that GetChipLocation returns for the
        /// entry's value. Each pot gets its own overlapping slice of the 0 to 1 progress range. On
        /// completion the OnCompleteMoveSidePotToWinner chain resets every side pot.
        /// </summary>
        void MoveSidePotToWinner()
        {
            try
            {
                // Count minus one is the number of side-pot entries when the collection also holds
                // one entry keyed 0 for the main pot. That key-0 entry is skipped in the loop
                // below, so the timeline is divided only among the side pots.
                int cntSidepot = moveSidePotArray.Count() - 1;
                // Runs only with at least two entries, so at least one side pot exists. With zero
                // or one entry nothing is animated, and the completion reset is not scheduled
                // either.
                if (cntSidepot > 0)
                {
                    // The expression reduces to 1 / cntSidepot, so each side pot gets an equal
                    // share of the animation's 0 to 1 progress range. With cntSidepot = 3,
                    // stepTime is about 0.333 and midTime about 0.167.
                    double stepTime = 10d / cntSidepot * 0.1;
                    double midTime = stepTime / 2;
                    // step is the start of the current pot's share and tempstep its end. tempstep
                    // carries over between iterations, so each pot's share follows the previous
                    // one.
                    double step = 0, tempstep = 0;
                    var animation = new Animation();
                    {
                        // Entries with a key above 9 match no case in the switch, but they still
                        // advance tempstep, so later pots are shifted along the timeline.
                        if (moveSidePotArray.Count > 1)
                        {
                            foreach (var item in moveSidePotArray)
                            {
                                // Key 0 stands for the main pot and is not moved here.
                                if (item.Key > 0)
                                {
                                    step = tempstep;
                                    tempstep += stepTime;
                                    // Each window is widened by half a step on both sides, so
                                    // neighbouring pots overlap and the motion reads as
                                    // continuous. Traced for three pots: the first runs 0 to 0.5,
                                    // the second 0.167 to 0.833 and the third 0.5 to 1.0. The
                                    // third end would be 1.167 and is clamped by the next line.
                                    double beginStep = (step > 0) ? step - midTime : 0;
                                    // Animation child windows must stay within 0 to 1, so the end
                                    // is capped at 1.
                                    double finalStep = tempstep + midTime > 1 ? 1 : tempstep + midTime;
                                    switch (item.Key)
                                    {
                                        case 1:
                                            {
                                                // The entry's value is passed to GetChipLocation,
                                                // and the X and Y it returns are the target the pot
                                                // is moved to. The same pattern repeats for SidePot2
                                                // through SidePot9 in the cases below.
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot1.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                // The sound callback is given a window that both
                                                // starts and ends at finalStep, tying the "Pot"
                                                // sound to the point where this pot's slide
                                                // finishes.
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                        case 2:
                                            {
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot2.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                        case 3:
                                            {
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot3.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                        case 4:
                                            {
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot4.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                        case 5:
                                            {
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot5.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                        case 6:
                                            {
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot6.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                        case 7:
                                            {
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot7.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                        case 8:
                                            {
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot8.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                        case 9:
                                            {
                                                var PlayerChipLocation = GetChipLocation(item.Value);
                                                animation.Add(beginStep, finalStep,
                                                    new Animation(v => SidePot9.TranslateTo(PlayerChipLocation.X, PlayerChipLocation.Y, 250)));
                                                animation.WithConcurrent(async (obj) => await PlayGameTableSound("Pot"), 0, 1, null, finalStep, finalStep);
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                    // Commits under the handle name "MoveSidePotToWinner" with a 16 ms frame rate.
                    // The total length is 700 ms per side pot, so three pots run for 2100 ms,
                    // eased in and out.
                    animation.Commit(this, "MoveSidePotToWinner", 16, Convert.ToUInt32(cntSidepot * 700), Easing.CubicInOut, (v, c) =>
                    {
                        // Fires once the whole committed animation finishes, which starts the
                        // delayed reset of the side-pot values.
                        OnCompleteMoveSidePotToWinner(0, false);
                    });
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error " + "MoveSidePotToWinner " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Schedules SetDeafultSidePotChipLocation to run one second later and returns at once
        /// without waiting for it. The try block covers only the scheduling. An exception thrown
        /// inside the continuation is not caught by this catch.
        /// </summary>
        void OnCompleteMoveSidePotToWinner(double SidePotNo, bool v2)
        {
            try
            {
                // The one-second pause keeps the pots visible at the winner's seat before their
                // values are cleared.
                Task.Delay(1000).ContinueWith(t =>
                {
                    SetDeafultSidePotChipLocation(SidePotNo);
                });
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error " + "MoveSidePotToWinner " + ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Sets the chip value of all nine side pots to zero whatever number is passed in. This
        /// returns every side pot to its empty state after a payout.
        /// </summary>
        void SetDeafultSidePotChipLocation(double SidePotNo)
        {
            try
            {
                SidePot1.PlayerChipValue = 0;
                SidePot2.PlayerChipValue = 0;
                SidePot3.PlayerChipValue = 0;
                SidePot4.PlayerChipValue = 0;
                SidePot5.PlayerChipValue = 0;
                SidePot6.PlayerChipValue = 0;
                SidePot7.PlayerChipValue = 0;
                SidePot8.PlayerChipValue = 0;
                SidePot9.PlayerChipValue = 0;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog($"Error-SetDeafultSidePotChipLocation {ex.Message}");
            }
        }

        /// <summary>
        /// Gathers the bets in front of all ten player seats into one pot, then shows the new pot
        /// totals. Every chip slides to the same target over 500 ms, and its value is zeroed when
        /// the vertical slide ends. After a 600 ms wait, MainPot and the side pots receive their
        /// amounts from ObjMainPot and sidePotArray. Finally IsPlayerChipsVisible is cleared, so
        /// the next call plays no sound unless the flag is set again.
        /// </summary>
        async Task CollectAllChipsToPot()
        {
            try
            {
                try
                {
                    // The return inside this inner try leaves the whole method, so nothing is
                    // animated once IsReleaseMemory is set.
                    if (IsReleaseMemory) return;
                    // The sound plays only when chips are on show, so a collect with no visible
                    // bets stays silent. Failures here are logged and the animation still runs.
                    if (objGameTablesViewModel.IsPlayerChipsVisible)
                    {
                        await PlayGameTableSound("Pot");
                    }
                }
                catch (Exception ex)
                {
                    ModCommon.TraceLog("Error " + "CollectAllChipsToPot  " + ex.Message + ex.StackTrace);
                }
                PlayerChipCoOrdinates MoveToPosition = new PlayerChipCoOrdinates();
                // Keys.Count - 1 is taken as the highest side-pot number when the keys run from 0
                // upward. Keys {0, 1, 2} give case 2, so chips fly to SidePot2's translated
                // position. A count of 0 or 1 yields -1 or 0 and falls to MainPot.
                switch (sidePotArray.Keys.Count - 1)
                {
                    case 1:
                        MoveToPosition.X = SidePot1.TranslationX;
                        MoveToPosition.Y = SidePot1.TranslationY;
                        break;
                    case 2:
                        MoveToPosition.X = SidePot2.TranslationX;
                        MoveToPosition.Y = SidePot2.TranslationY;
                        break;
                    case 3:
                        MoveToPosition.X = SidePot3.TranslationX;
                        MoveToPosition.Y = SidePot3.TranslationY;
                        break;
                    case 4:
                        MoveToPosition.X = SidePot4.TranslationX;
                        MoveToPosition.Y = SidePot4.TranslationY;
                        break;
                    case 5:
                        MoveToPosition.X = SidePot5.TranslationX;
                        MoveToPosition.Y = SidePot5.TranslationY;
                        break;
                    case 6:
                        MoveToPosition.X = SidePot6.TranslationX;
                        MoveToPosition.Y = SidePot6.TranslationY;
                        break;
                    case 7:
                        MoveToPosition.X = SidePot7.TranslationX;
                        MoveToPosition.Y = SidePot7.TranslationY;
                        break;
                    case 8:
                        MoveToPosition.X = SidePot8.TranslationX;
                        MoveToPosition.Y = SidePot8.TranslationY;
                        break;
                    case 9:
                        MoveToPosition.X = SidePot9.TranslationX;
                        MoveToPosition.Y = SidePot9.TranslationY;
                        break;
                    default:
                        MoveToPosition.X = MainPot.TranslationX;
                        MoveToPosition.Y = MainPot.TranslationY;
                        break;
                }

                // X and Y are animated as two separate named animations of the same length and
                // easing, so they stay in step. Each handle name is unique per chip, so starting a
                // new collect replaces a running one instead of stacking.
                PlayerChip1.Animate("PlayerChip1X", v => PlayerChip1.TranslationX = v, PlayerChip1.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                // The value is cleared only in the Y animation's finished callback, so the chip
                // keeps showing its amount until it reaches the pot.
                PlayerChip1.Animate("PlayerChip1Y", v => PlayerChip1.TranslationY = v, PlayerChip1.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip1.PlayerChipValue = 0);

                PlayerChip2.Animate("PlayerChip2X", v => PlayerChip2.TranslationX = v, PlayerChip2.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip2.Animate("PlayerChip2Y", v => PlayerChip2.TranslationY = v, PlayerChip2.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip2.PlayerChipValue = 0);

                PlayerChip3.Animate("PlayerChip3X", v => PlayerChip3.TranslationX = v, PlayerChip3.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip3.Animate("PlayerChip3Y", v => PlayerChip3.TranslationY = v, PlayerChip3.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip3.PlayerChipValue = 0);

                PlayerChip4.Animate("PlayerChip4X", v => PlayerChip4.TranslationX = v, PlayerChip4.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip4.Animate("PlayerChip4Y", v => PlayerChip4.TranslationY = v, PlayerChip4.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip4.PlayerChipValue = 0);

                PlayerChip5.Animate("PlayerChip5X", v => PlayerChip5.TranslationX = v, PlayerChip5.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip5.Animate("PlayerChip5Y", v => PlayerChip5.TranslationY = v, PlayerChip5.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip5.PlayerChipValue = 0);

                PlayerChip6.Animate("PlayerChip6X", v => PlayerChip6.TranslationX = v, PlayerChip6.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip6.Animate("PlayerChip6Y", v => PlayerChip6.TranslationY = v, PlayerChip6.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip6.PlayerChipValue = 0);

                PlayerChip7.Animate("PlayerChip7X", v => PlayerChip7.TranslationX = v, PlayerChip7.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip7.Animate("PlayerChip7Y", v => PlayerChip7.TranslationY = v, PlayerChip7.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip7.PlayerChipValue = 0);

                PlayerChip8.Animate("PlayerChip8X", v => PlayerChip8.TranslationX = v, PlayerChip8.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip8.Animate("PlayerChip8Y", v => PlayerChip8.TranslationY = v, PlayerChip8.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip8.PlayerChipValue = 0);

                PlayerChip9.Animate("PlayerChip9X", v => PlayerChip9.TranslationX = v, PlayerChip9.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip9.Animate("PlayerChip9Y", v => PlayerChip9.TranslationY = v, PlayerChip9.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip9.PlayerChipValue = 0);

                PlayerChip10.Animate("PlayerChip10X", v => PlayerChip10.TranslationX = v, PlayerChip10.TranslationX, MoveToPosition.X, length: 500, easing: Easing.CubicOut);
                PlayerChip10.Animate("PlayerChip10Y", v => PlayerChip10.TranslationY = v, PlayerChip10.TranslationY, MoveToPosition.Y, length: 500, easing: Easing.CubicOut, finished: (obj, f) => PlayerChip10.PlayerChipValue = 0);

                // The 600 ms wait is longer than the 500 ms chip slides, so pot totals change only
                // after the chips have arrived. The continuation itself is awaited, so the
                // visibility flag below is cleared after the totals are set.
                await Task.Delay(600).ContinueWith(v =>
                {
                    if (sidePotArray.Keys.Count > 0)
                    {
                        // Key 0 marks the main pot. Its amount comes from ObjMainPot rather than
                        // from the dictionary value, while keys 1 to 9 take their amounts straight
                        // from sidePotArray.
                        if (sidePotArray.ContainsKey(0)) MainPot.PlayerChipValue = ObjMainPot;
                        if (sidePotArray.ContainsKey(1)) SidePot1.PlayerChipValue = sidePotArray[1];
                        if (sidePotArray.ContainsKey(2)) SidePot2.PlayerChipValue = sidePotArray[2];
                        if (sidePotArray.ContainsKey(3)) SidePot3.PlayerChipValue = sidePotArray[3];
                        if (sidePotArray.ContainsKey(4)) SidePot4.PlayerChipValue = sidePotArray[4];
                        if (sidePotArray.ContainsKey(5)) SidePot5.PlayerChipValue = sidePotArray[5];
                        if (sidePotArray.ContainsKey(6)) SidePot6.PlayerChipValue = sidePotArray[6];
                        if (sidePotArray.ContainsKey(7)) SidePot7.PlayerChipValue = sidePotArray[7];
                        if (sidePotArray.ContainsKey(8)) SidePot8.PlayerChipValue = sidePotArray[8];
                        if (sidePotArray.ContainsKey(9)) SidePot9.PlayerChipValue = sidePotArray[9];
                    }
                    else
                        MainPot.PlayerChipValue = ObjMainPot;
                });
                // Cleared after the totals are shown, so a second call before new bets are placed
                // skips the "Pot" sound.
                objGameTablesViewModel.IsPlayerChipsVisible = false;
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error " + "GameTable - CollectAllChipsToPot " + ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Sends a chat line to the server when the local player may chat. cmdArray[0] is a command
        /// word and cmdArray[1] the text. A missing element throws inside the try and is only
        /// logged.
        /// </summary>
        public void SendChatToServer(string[] cmdArray)
        {
            try
            {
                // Each check below can turn this off, and the seat checks run even when an earlier
                // check has already failed. A chat-banned seated player at a table with
                // BlockTableChat set to "Y" therefore sees the blocked toast twice.
                bool isvalid = true;
                // Closing the chat is not a message, so it is dropped without any toast.
                if (cmdArray[0] == "CLOSECHAT")
                    isvalid = false;
                else if (ModCommon.IsChatBan)
                {
                    CustomToast.ShortMessage("Your chat has been blocked.");
                    isvalid = false;
                }

                // A seat number above 0 means the user is seated, so the table-wide chat block
                // applies. Otherwise the user is a watcher and falls under the watcher rule.
                if (objGameTablesViewModel.MySeatNo > 0)
                {
                    if (ModCommon.BlockTableChat == "Y")
                    {
                        CustomToast.ShortMessage("Your chat has been blocked.");
                        isvalid = false;
                    }
                }
                else
                {
                    // Watchers are refused only when AllowWatcherChat is exactly "N". Any other
                    // value lets them chat.
                    if (ModCommon.AllowWatcherChat == "N")
                    {
                        CustomToast.ShortMessage("Observer is not allowed to chat.");
                        isvalid = false;
                    }
                }
                // The line is tab-separated and newline-terminated as "CHAT", the text, then the
                // sender's seat number. A watcher's line carries whatever non-positive MySeatNo
                // holds.
                if (isvalid)
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute(string.Format("{0}\t{1}\t{2}\n", "CHAT", cmdArray[1], objGameTablesViewModel.MySeatNo));
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error " + "SendChatToServer " + ex.Message);
            }
        }

        /// <summary>
        /// Maps seat numbers 1 to 10 onto the Player1 to Player10 controls. Any other number,
        /// including 0 for a watcher, leaves component null, so callers must check the result
        /// before using it.
        /// </summary>
        private CSTTeenPattiPlayerControl GetPlayerControlForSeat(int SeatPosition)
        {
            CSTTeenPattiPlayerControl component = null;
            try
            {
                switch (SeatPosition)
                {
                    case 1:
                        component = Player1;
                        break;
                    case 2:
                        component = Player2;
                        break;
                    case 3:
                        component = Player3;
                        break;
                    case 4:
                        component = Player4;
                        break;
                    case 5:
                        component = Player5;
                        break;
                    case 6:
                        component = Player6;
                        break;
                    case 7:
                        component = Player7;
                        break;
                    case 8:
                        component = Player8;
                        break;
                    case 9:
                        component = Player9;
                        break;
                    case 10:
                        component = Player10;
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error " + "GameTableLayer -  GetPlayerComponent 2 " + ex.Message + ex.StackTrace);
            }
            // Returns null both for an unmapped seat and when the switch throws, because component
            // is only set inside a matching case.
            return component;
        }
    }
}
