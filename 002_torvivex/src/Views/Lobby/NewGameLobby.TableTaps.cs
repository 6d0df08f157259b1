/*
 * Handles the lobby's touch input: tapping a table row, tapping a game-type filter, and opening
 * the chosen table in the multi-table view. A row tap stores the tapped item in ObjLobbyData and
 * sets IsTapped, which blocks further row taps. OpenMultiTable later reads ObjLobbyData, and it
 * clears both IsTapped and vm.IsBusy. A filter tap is independent of this state and only forwards
 * a game-type string to SetGameType.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using torvivex.Models;
using Plugin.Settings;
using torvivex.UtilityClasses;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using DLToolkit.Forms.Controls;
using Plugin.SimpleAudioPlayer;

namespace torvivex.Views.Lobby {
	public partial class NewGameLobby : ContentPage, IDisposable {

        /// <summary>
        /// Runs for each row tap in the lobby list. A tap with no item is dropped before any shared
        /// state changes.
        /// </summary>
        private async void Handle_ItemTapped(object sender, ItemTappedEventArgs e) {
            try {
                
                if ((e.Item == null))
                    return;

                // The item is stored before the IsTapped check. A tap that is then ignored,
                // because an earlier one is still being handled, still replaces ObjLobbyData with
                // its row.
                ObjLobbyData = e.Item;

                // While the flag is set, later taps return here, so only one table-open sequence
                // runs at a time.
                if (IsTapped == true) {

                    return;
                }
                // Set before OnTapOpenGameTable is called. That method is not awaited, so it is
                // the one that clears the flag when it finishes, on both its success and failure
                // paths.
                IsTapped = true;

                OnTapOpenGameTable();

            }
            catch (Exception ex) {
                // Clears the guard if anything above throws, so a failed tap does not leave every
                // later row tap ignored.
                IsTapped = false;
                ModCommon.TraceLog("Error NewGameLobby-Handle_ItemTapped " + ex.Message);
            }

        }
        /// <summary>
        /// Maps a filter tap to a game type. The touch parameter is turned into a string and
        /// compared case-sensitively against nineteen fixed names. The first match is passed
        /// unchanged to SetGameType; for example, a parameter of "MUFLIS" calls
        /// SetGameType("MUFLIS").
        /// </summary>
        private async void OnQuickActionClick(object sender, System.EventArgs args) {
           
            try {

                // The "as" cast yields null for any other event-args type. Reading
                // t_args.Parameter would then throw, and the catch below logs it.
                TouchEffect.EventArgs.TouchCompletedEventArgs t_args = args as TouchEffect.EventArgs.TouchCompletedEventArgs;

                //Event choose gametable flter ............
                if ((Convert.ToString(t_args.Parameter) == "ALL")) {
                    SetGameType("ALL");
                } else {
                if ((Convert.ToString(t_args.Parameter) == "2X")) {
                          SetGameType("2X");
                    } else {
                    if ((Convert.ToString(t_args.Parameter) == "4X")) {
                              SetGameType("4X");
                        } else {
                        if ((Convert.ToString(t_args.Parameter) == "AK47")) {
                                  SetGameType("AK47");
                            } else {
                            if ((Convert.ToString(t_args.Parameter) == "AK56")) {
                                      SetGameType("AK56");
                                } else {
                                if ((Convert.ToString(t_args.Parameter) == "ALLBLACK")) {
                                          SetGameType("ALLBLACK");
                                    } else {
                                    if ((Convert.ToString(t_args.Parameter) == "EVEN")) {
                                              SetGameType("EVEN");
                                        } else {
                                        if ((Convert.ToString(t_args.Parameter) == "JHANDU")) {
                                                  SetGameType("JHANDU");
                                            } else {
                                            if ((Convert.ToString(t_args.Parameter) == "JOKERCARD")) {
                                                      SetGameType("JOKERCARD");
                                                } else {
                                                if ((Convert.ToString(t_args.Parameter) == "JKUD")) {
                                                          SetGameType("JKUD");
                                                    } else {
                                                    if ((Convert.ToString(t_args.Parameter) == "LOWESTCARD")) {
                                                              SetGameType("LOWESTCARD");
                                                        } else {
                                                        if ((Convert.ToString(t_args.Parameter) == "MUFLIS")) {
                                                                  SetGameType("MUFLIS");
                                                            } else {
                                                            if ((Convert.ToString(t_args.Parameter) == "ODDCARDS")) {
                                                                      SetGameType("ODDCARDS");
                                                                } else {
                                                                if ((Convert.ToString(t_args.Parameter) == "PAIR")) {
                                                                          SetGameType("PAIR");
                                                                    } else {
                                                                    if ((Convert.ToString(t_args.Parameter) == "ALLREDCARDS")) {
                                                                              SetGameType("ALLREDCARDS");
                                                                        } else {
                                                                        if ((Convert.ToString(t_args.Parameter) == "STANDARD")) {
                                                                                  SetGameType("STANDARD");
                                                                            } else {
                                                                            if ((Convert.ToString(t_args.Parameter) == "TOPCARDS")) {
                                                                                      SetGameType("TOPCARDS");
                                                                                } else {
                                                                                if ((Convert.ToString(t_args.Parameter) == "DEALERCHOICE")) {
                                                                                          SetGameType("DEALERCHOICE");
                                                                                    } else {
                                                                                    // The last name in the chain. A parameter matching
                                                                                    // none of the names, including a differently cased
                                                                                    // one such as "all", makes no SetGameType call and
                                                                                    // changes nothing.
                                                                                    if ((Convert.ToString(t_args.Parameter) == "FLIPPER")) {
                                                                                              SetGameType("FLIPPER");
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            catch (Exception ex) {
                // Any exception from the cast or from SetGameType is logged and swallowed, so a
                // bad filter tap never leaves this handler.
                ModCommon.TraceLog("Error Cashier-OnQuickActionClick " + ex.Message);
            }

        }

        // Tabling Feature : Open MultiTable
        //
        private async void OpenMultiTable() {
            // Acts only when ModCommon reports that no game table is open. Otherwise it skips
            // straight to resetting the busy and tap state.
            try {

                if (!ModCommon.IsGameTableOpen) {

                    // Passes the row most recently stored by Handle_ItemTapped to the shared
                    // multi-table control, before the message below asks for the table to be
                    // shown.
                    ModCommon.ImplemultiTable.NotifyMultiGameTableControl(ObjLobbyData);


                    // Only subscribers registered with sender type App, argument type bool and the
                    // exact name "ShowTableGameTable" receive this message.
                    MessagingCenter.Send<App, bool>((App)Xamarin.Forms.Application.Current, "ShowTableGameTable", true);
                }

                // These resets run on the success path whether or not a table was opened. This
                // releases the single-tap guard so the lobby accepts row taps again.
                vm.IsBusy = false;
                IsTapped = false;
            }
            catch (Exception ex) {
                // Repeats the reset on failure, so an exception while notifying or messaging still
                // re-enables row taps and clears the busy indicator.
                IsTapped = false;
                vm.IsBusy = false;
                ModCommon.TraceLog("Error Lobby-OpenMultiTable " + ex.Message);

            }
        }
    }

}
