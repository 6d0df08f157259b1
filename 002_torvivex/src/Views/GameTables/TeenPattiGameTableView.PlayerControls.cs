/*
 * Builds the overlay layer of the Teen Patti table in code and adds it to MainGridLayout: a tab
 * bar, ten seat controls, a chat icon, the main pot and ten per-seat chip images. Every element
 * goes into the area spanning rows 0–1 of column 0 and starts centred with no translation, so
 * where it finally appears depends on values set after construction. The seat controls and chips
 * are kept in the Player1..Player10 and PlayerChip1..PlayerChip10 fields, which the rest of the
 * partial class reuses. Taps are forwarded: seat clicks go to PlayerControl_OnSeatHereClicked,
 * card-seen taps go to OnSeenCards (which writes text commands to the socket client), and tab-card
 * taps become a MessagingCenter broadcast. MainGridLayout, the view model and ChatIconRecognizer
 * are used directly, so they must exist before these builders run.
 */
using Rg.Plugins.Popup.Services;
using System;
using torvivex.UtilityClasses;
using torvivex.ViewModels.GameTables;
using torvivex.Views.GameTables.SubViews;
using Xamarin.Forms;
using Image = Xamarin.Forms.Image;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage
    {
        /// <summary>
        /// Creates the seat layer and places it on MainGridLayout; each call builds new control
        /// instances and reassigns the shared PlayerControlSet and Player fields.
        /// </summary>
        public void AddPlayerControls()
        {
            // A transparent, full-size grid, so the table drawn beneath it stays visible between
            // the controls.
            PlayerControlSet = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                BackgroundColor = Color.Transparent
            };
            // There is only one row, so the 100-star height takes the whole height; 100* acts the
            // same as 1* here.
            PlayerControlSet.RowDefinitions.Insert(0, new RowDefinition { Height = new GridLength(100, GridUnitType.Star) });
            // The single star column fills the full width in the same way, leaving exactly one
            // cell, (0,0), for every child.
            PlayerControlSet.ColumnDefinitions.Insert(0, new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });

            // The tab bar sits at the top of the shared cell (VerticalOptions Start), while the
            // seat controls added later are centred in that same cell.
            MultiTableTabBarView = new CSTMultiTableTabBar
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                TranslationX = 0,
                TranslationY = 0,
                HeightRequest = App.ConvertHeightPixelsToDp(120)
            };
            // The menu and close buttons of the tab bar are routed to this page's handlers.
            MultiTableTabBarView.OpenMenuBtnClicked += OpenMenuBtnClicked;
            MultiTableTabBarView.CloseBtnClicked += OnCloseClicked;
            // The tab bar passes its payload on as a string table id, which TabCardCommand then
            // broadcasts.
            MultiTableTabBarView.TabCardCommand += (obj) => { TabCardCommand(obj); };
            // The tab bar is added before the players, so seat controls added later are drawn
            // above it where they overlap.
            PlayerControlSet.Children.Add(MultiTableTabBarView, 0, 0);
            // Seats are numbered 1–10 through PlayerSeatPosition; each starts in the HIDE state
            // and centred with zero translation, so showing or moving it is left to later state
            // updates.
            Player1 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 1,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0

            };

            Player2 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 2,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0
            };

            Player3 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 3,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0
            };

            Player4 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 4,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0
            };

            Player5 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 5,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0
            };

            Player6 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 6,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0
            };

            Player7 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 7,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0
            };

            Player8 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 8,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0
            };

            Player9 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 9,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0
            };
            // Seat 10 is the last seat created; all ten share the same starting layout and differ
            // only in seat number.
            Player10 = new CSTTeenPattiPlayerControl
            {
                PlayerSeatPosition = 10,
                PlayerControlState = PlayerState.HIDE,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                TranslationX = 0,
                TranslationY = 0

            };
            // Every seat forwards to the same handler and passes along the seat number and action
            // type the control supplies, so the handler tells seats apart by SeatNo alone.
            Player1.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            Player2.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            Player3.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            Player4.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            Player5.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            Player6.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            Player7.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            Player8.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            Player9.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };
            // Seat 10's handler completes the set, so each of the ten seats routes through
            // PlayerControl_OnSeatHereClicked.
            Player10.OnSeatHereClicked += (SeatNo, ActionType) => { PlayerControl_OnSeatHereClicked(SeatNo, ActionType); };

            // The seen-cards event carries no seat information, and each seat calls the same
            // OnSeenCards, which works only on the local player's card state.
            Player1.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player2.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player3.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player4.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player5.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player6.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player7.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player8.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player9.OnSeenCardsClicked += () => { OnSeenCards(); };
            Player10.OnSeenCardsClicked += () => { OnSeenCards(); };

            // All ten seats share cell (0,0) and are centred, so they sit on top of each other
            // until translated; later seats are drawn above earlier ones.
            PlayerControlSet.Children.Add(Player1, 0, 0);
            PlayerControlSet.Children.Add(Player2, 0, 0);
            PlayerControlSet.Children.Add(Player3, 0, 0);
            PlayerControlSet.Children.Add(Player4, 0, 0);
            PlayerControlSet.Children.Add(Player5, 0, 0);
            PlayerControlSet.Children.Add(Player6, 0, 0);
            PlayerControlSet.Children.Add(Player7, 0, 0);
            PlayerControlSet.Children.Add(Player8, 0, 0);
            PlayerControlSet.Children.Add(Player9, 0, 0);
            PlayerControlSet.Children.Add(Player10, 0, 0);

            // The whole layer covers rows 0 and 1 of column 0 in MainGridLayout, the same area the
            // chat icon and chips use.
            Grid.SetRow(PlayerControlSet, 0);
            Grid.SetRowSpan(PlayerControlSet, 2);
            Grid.SetColumn(PlayerControlSet, 0);
            MainGridLayout.Children.Add(PlayerControlSet);
        }

        /// <summary>
        /// Broadcasts the selected table id so that whoever subscribes elsewhere can react to a
        /// tab-card tap.
        /// </summary>
        void TabCardCommand(string TableID)
        {
            try
            {
                // The sender is Application.Current cast to App; if that cast fails, the exception
                // is caught below and logged instead of reaching the tab bar.
                MessagingCenter.Send<App, string>((App)Application.Current, "CardTabInfo", TableID);
            }
            catch (Exception ex)
            {
                // The log includes the stack trace as well as the message, which the other
                // handlers in this file leave out.
                ModCommon.TraceLog(string.Format("TeenPattiGameTable - TabCardCommand : {0} {1}", ex.Message, ex.StackTrace));
            }

        }

        /// <summary>
        /// Asks the server to reveal the local player's cards, sending nothing once the view model
        /// already reports them as seen.
        /// </summary>
        void OnSeenCards()
        {
            try
            {
                // This method never sets isMyCardSeen, so repeated taps keep sending the commands
                // until something else updates the flag.
                if (!objGameTablesViewModel.isMyCardSeen)
                {
                    // Commands go out as newline-terminated text through the socket client's
                    // SendCommand.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("SEEMYCARDS\n");
                    // Seat 0 is told to hide its control between the two commands; the
                    // null-conditional call skips this step when no table action object is
                    // attached, and the commands are still sent.
                    objBaseGameTableAction?.NotifyPlayerControl(0, "HIDECONTROL", new string[] { "" });
                    // The second command is sent after the reveal request, in that order, and only
                    // inside the same unseen-cards branch.
                    objGameTablesViewModel.objAsyncSocketClient.SendCommand.Execute("SEENRESENDBTNS\n");
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable OnSeenCards : " + ex.Message);
            }
        }

        /// <summary>
        /// Builds the chat icon and wires its tap to OnChatPopupClick.
        /// </summary>
        public void ChatIcon()
        {
            try
            {
                // The handler is added to the shared ChatIconRecognizer field on every call, so
                // calling ChatIcon more than once attaches the handler more than once.
                ChatIconRecognizer.Tapped += (object sender, EventArgs e) => { OnChatPopupClick(); };
                // Horizontal placement comes from a 445-pixel offset, converted through
                // App.ConvertWidthPixelsToDp, applied to a centred image.
                IconChat = new Image
                {
                    Source = "chat.png",
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    TranslationX = App.ConvertWidthPixelsToDp(445)
                };
                BiDi.SetHeight(IconChat, 80);
                BiDi.SetWidth(IconChat, 90);
                // The same recognizer instance is attached to the new image, so the tap wiring
                // above takes effect on it.
                IconChat.GestureRecognizers.Add(ChatIconRecognizer);
                Grid.SetRow(IconChat, 0);
                Grid.SetRowSpan(IconChat, 2);
                Grid.SetColumn(IconChat, 0);
                // The icon joins MainGridLayout after the player layer when the call order puts it
                // later, which makes it draw above that layer.
                MainGridLayout.Children.Add(IconChat);

                // The vertical offset is applied after the icon is added to the layout; both
                // branches use the same 710-pixel value through the converter.
                if (Device.RuntimePlatform == Device.Android)
                {
                    IconChat.TranslationY = App.ConvertHeightPixelsToDp(710);
                }
                else
                {
                    IconChat.TranslationY = App.ConvertHeightPixelsToDp(710);
                }

            }
            catch (Exception ex)
            {
                // Failures are written both to the trace log and to the console.
                ModCommon.TraceLog("Error GameTable ChatIcon : " + ex.Message);
                ModCommon.ConsoleWriteLine("Error GameTable ChatIcon : " + ex.Message);
            }

        }

        /// <summary>
        /// Creates the main pot chip and one chip per seat, all overlaid in the same grid area as
        /// the player layer.
        /// </summary>
        public void PlayerChips()
        {
            // The pot starts at value 0, with DefaultX 0 and DefaultY set to the negative of the
            // converted 175-pixel height, which puts it on the opposite side of centre from a
            // positive offset.
            MainPot = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_MainChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                DefaultX = 0,
                DefaultY = App.ConvertHeightPixelsToDp(175) * -1,//175
                HeightRequest=App.ConvertHeightPixelsToDp(52),
                WidthRequest=App.ConvertWidthPixelsToDp(188)
            };
            // Row 0 with a span of 2 in column 0 matches the area of PlayerControlSet, so the
            // chips share its centre point.
            Grid.SetRow(MainPot, 0);
            Grid.SetRowSpan(MainPot, 2);
            Grid.SetColumn(MainPot, 0);
            MainGridLayout.Children.Add(MainPot);

            // Seat chips use the player chip icon and start at value 0; unlike the pot they set no
            // DefaultX or DefaultY, so they start exactly at the centre.
            PlayerChip1 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip1, 0);
            Grid.SetRowSpan(PlayerChip1, 2);
            Grid.SetColumn(PlayerChip1, 0);
            // Each seat chip is added after the pot, so a seat chip drawn at the centre covers the
            // pot where they overlap.
            MainGridLayout.Children.Add(PlayerChip1);

            // Chips 2 to 10 repeat chip 1's size and source; only the field each is stored in
            // tells them apart.
            PlayerChip2 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip2, 0);
            Grid.SetRowSpan(PlayerChip2, 2);
            Grid.SetColumn(PlayerChip2, 0);
            MainGridLayout.Children.Add(PlayerChip2);

            PlayerChip3 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip3, 0);
            Grid.SetRowSpan(PlayerChip3, 2);
            Grid.SetColumn(PlayerChip3, 0);
            MainGridLayout.Children.Add(PlayerChip3);

            PlayerChip4 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip4, 0);
            Grid.SetRowSpan(PlayerChip4, 2);
            Grid.SetColumn(PlayerChip4, 0);
            MainGridLayout.Children.Add(PlayerChip4);

            PlayerChip5 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip5, 0);
            Grid.SetRowSpan(PlayerChip5, 2);
            Grid.SetColumn(PlayerChip5, 0);
            MainGridLayout.Children.Add(PlayerChip5);

            PlayerChip6 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip6, 0);
            Grid.SetRowSpan(PlayerChip6, 2);
            Grid.SetColumn(PlayerChip6, 0);
            MainGridLayout.Children.Add(PlayerChip6);

            PlayerChip7 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip7, 0);
            Grid.SetRowSpan(PlayerChip7, 2);
            Grid.SetColumn(PlayerChip7, 0);
            MainGridLayout.Children.Add(PlayerChip7);

            PlayerChip8 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip8, 0);
            Grid.SetRowSpan(PlayerChip8, 2);
            Grid.SetColumn(PlayerChip8, 0);
            MainGridLayout.Children.Add(PlayerChip8);

            PlayerChip9 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip9, 0);
            Grid.SetRowSpan(PlayerChip9, 2);
            Grid.SetColumn(PlayerChip9, 0);
            MainGridLayout.Children.Add(PlayerChip9);

            PlayerChip10 = new CSTImageChip
            {
                PlayerChipSource = AnimationCLS.Icon_PlayerChip,
                PlayerChipValue = 0,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = App.ConvertHeightPixelsToDp(52),
                WidthRequest = App.ConvertWidthPixelsToDp(188)
            };
            Grid.SetRow(PlayerChip10, 0);
            Grid.SetRowSpan(PlayerChip10, 2);
            Grid.SetColumn(PlayerChip10, 0);
            // Chip 10 is added last and so sits above all the others in the area they share until
            // each chip is moved.
            MainGridLayout.Children.Add(PlayerChip10);

        }
    }
}
