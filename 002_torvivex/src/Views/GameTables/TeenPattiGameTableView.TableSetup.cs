/*
 * Builds the teen patti table page and turns the server's lines into what it shows.
 * TableBackground comes first: it makes the two-row grid and the seat, chip and dealer coordinates
 * that TableInfo and the card, emoji and action setup add to and read. PlayersServerActions hooks
 * all ten seats to five relays, and handlers reach the seats by calling NotifyPlayerControl on a
 * relay. Animations finish through ContinueWith and post back to the main thread before touching
 * views. The tournament timers share levelChangeCounter. Dispose, run once, unsubscribes the
 * messages, closes the socket and disposes the timers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Plugin.SimpleAudioPlayer;
using Rg.Plugins.Popup.Services;
using torvivex.Models;
using torvivex.NativeControls;
using torvivex.UtilityClasses;
using torvivex.Views.ActionButton;
using torvivex.Views.CocossharpGameTable.POPUPPAGES;
using torvivex.Views.GameTables.SubViews;
using Xamarin.Forms;

namespace torvivex.Views.GameTables
{
    public partial class TeenPattiGameTableView : ContentPage, IDisposable
    {
        /// <summary>
        /// The line of the emoji in flight and the seat it was thrown from, read when it lands.
        /// </summary>
        string[] FlyingEmojiCommand;
        /// <summary>
        /// Set in PlayOtherPlayerEmoji to the thrower's oval point, where the flight starts; for
        /// seat 1 this is (0, 230).
        /// </summary>
        Point SenderLocation;

        /// <summary>
        /// Seats sit around an oval, seat 1 at the bottom and the rest clockwise; each seat's bet
        /// chips and dealer button sit a third of the way towards the centre.
        /// </summary>
        void TableBackground()
        {
            // Row 0 takes 15 parts of the height and row 1 the other 85. The background spans both
            // rows and is added first, so later children draw over it.
            MainGridLayout = new Grid { RowSpacing = 0, ColumnSpacing = 0, BackgroundColor = Color.FromHex("#0B3D1E") };
            MainGridLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15, GridUnitType.Star) });
            MainGridLayout.RowDefinitions.Add(new RowDefinition { Height = new GridLength(85, GridUnitType.Star) });
            MainTableBackgroundImage = new Image { Aspect = Aspect.Fill };
            Grid.SetRowSpan(MainTableBackgroundImage, 2);
            MainGridLayout.Children.Add(MainTableBackgroundImage);
            // The three maps are rebuilt on each call and keyed by seats 1 to 10, so any other
            // seat number makes their indexers throw KeyNotFoundException.
            PlayerSeatCoordinate = new Dictionary<int, PlayerChipCoOrdinates>();
            PlayerChipCoordinate = new Dictionary<int, PlayerChipCoOrdinates>();
            PlayerDealerCoordinate = new Dictionary<int, PlayerChipCoOrdinates>();
            for (int SeatNo = 1; SeatNo <= 10; SeatNo++)
            {
                // Seat 1 is at angle pi/2, giving (0, 230), straight below the centre because
                // TranslationY grows downwards. Each next seat adds a tenth of a turn: seat 2 at
                // 126 degrees gets X = -82.3 and Y = 186.1, and seat 6 reaches (0, -230) at the
                // top.
                double Angle = Math.PI / 2 + (SeatNo - 1) * 2 * Math.PI / 10;
                double X = Math.Round(Math.Cos(Angle) * 140, 1), Y = Math.Round(Math.Sin(Angle) * 230, 1);
                PlayerSeatCoordinate[SeatNo] = new PlayerChipCoOrdinates { X = X, Y = Y };
                // Chips use 0.6 and the dealer button 0.7 of the seat point, each rounded to one
                // place, so seat 1 has its chips at (0, 138) and its dealer button at (0, 161).
                PlayerChipCoordinate[SeatNo] = new PlayerChipCoOrdinates { X = Math.Round(X * 0.6, 1), Y = Math.Round(Y * 0.6, 1) };
                PlayerDealerCoordinate[SeatNo] = new PlayerChipCoOrdinates { X = Math.Round(X * 0.7, 1), Y = Math.Round(Y * 0.7, 1) };
            }
        }

        void SetTableTheme()
        {
            // Only the image source changes, so the felt can be swapped again without rebuilding
            // the grid.
            MainTableBackgroundImage.Source = SettingsImplementationChanges.TABLENAME;
        }

        /// <summary>
        /// The table's name, boot, buy-in limits and pot over the felt, the seats put in place, the
        /// dealer, lucky draw, lucky winner, points, shop and statistics icons, the slider that opens
        /// the slide-up menu, the tip a player gives the dealer, and the host's start button.
        /// </summary>
        void TableInfo()
        {
            lblTableName = new Label { Text = Convert.ToString(objTable.TableName), TextColor = Color.White, FontSize = App.DefaultFontSize14, HorizontalOptions = LayoutOptions.Center };
            lblBoot = new Label { Text = "Boot: " + objTable.Boot, TextColor = Color.White, FontSize = App.DefaultFontSize12, HorizontalOptions = LayoutOptions.Center };
            lblBlinds = new Label { Text = string.Format("Limits: {0} / {1}", objTable.MinLimit, objTable.MaxLimit), TextColor = Color.White, FontSize = App.DefaultFontSize12, HorizontalOptions = LayoutOptions.Center };
            // The pot label sits 40 above the centre of row 1. Its text follows PotValue through
            // the binding, so a value of 250 shows "Pot: 250".
            lblMainPot = new Label { TextColor = Color.Gold, FontSize = App.DefaultFontSize14, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, TranslationY = -40 };
            lblMainPot.SetBinding(Label.TextProperty, "PotValue", stringFormat: "Pot: {0}");
            StackLayout TableInfoLayout = new StackLayout { Spacing = 0, VerticalOptions = LayoutOptions.Center, Children = { lblTableName, lblBoot, lblBlinds } };
            if (IsTourney)
            {
                // A tournament table shows its level's blinds, the level's countdown and the
                // start, break or finish as the server's lines set them.
                lblBlinds.SetBinding(Label.TextProperty, "Blinds", stringFormat: "Blinds: {0}");
                // Once its source gives a value, the Blinds binding above takes over from the
                // Limits text. The two added labels show the level's time left, such as "Level
                // time: 01:14", and the start or break message.
                lblTournamentRunningTime = new Label { TextColor = Color.White, FontSize = App.DefaultFontSize12, HorizontalOptions = LayoutOptions.Center };
                lblTournamentRunningTime.SetBinding(Label.TextProperty, "RunningLevelTime", stringFormat: "Level time: {0}");
                LevelTime = new Label { TextColor = Color.Gold, FontSize = App.DefaultFontSize12, HorizontalOptions = LayoutOptions.Center };
                LevelTime.SetBinding(Label.TextProperty, "LevelTime");
                TableInfoLayout.Children.Add(lblTournamentRunningTime);
                TableInfoLayout.Children.Add(LevelTime);
            }
            Grid.SetRow(TableInfoLayout, 1);
            MainGridLayout.Children.Add(TableInfoLayout);
            Grid.SetRow(lblMainPot, 1);
            MainGridLayout.Children.Add(lblMainPot);
            // Each seat control is shifted from its laid-out place by its oval point, so Player1
            // to Player10 must already be built when this runs.
            foreach (var Seat in PlayerSeatCoordinate)
            {
                GetPlayerComponent(Seat.Key).TranslationX = Seat.Value.X;
                GetPlayerComponent(Seat.Key).TranslationY = Seat.Value.Y;
            }
            LobbyDealer();
            LuckyDraw();
            LuckyWinner();
            LobbyPoints();
            ShopControl();
            // The stats and slider icons span both rows and sit in the bottom-left and
            // bottom-right corners with a margin of 10.
            IconStats = new Image { Source = "IconStats", WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, Margin = 10 };
            var StatsTap = new TapGestureRecognizer();
            StatsTap.Tapped += (sender, e) => OnStatsTapped();
            IconStats.GestureRecognizers.Add(StatsTap);
            Grid.SetRowSpan(IconStats, 2);
            MainGridLayout.Children.Add(IconStats);
            imgSlider = new Image { Source = "IconSlider", WidthRequest = 30, HeightRequest = 30, HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End, Margin = 10 };
            // A second call would add a second Tapped handler to this shared recognizer and add
            // every child to the grid again.
            SloderIconRecognizer.Tapped += (sender, e) => slideUp.IsVisible = true;
            imgSlider.GestureRecognizers.Add(SloderIconRecognizer);
            Grid.SetRowSpan(imgSlider, 2);
            MainGridLayout.Children.Add(imgSlider);
            // The tip image starts hidden. Its source follows TipImage, which
            // OnCompleteTipAnimation blanks when the tip has landed.
            ImageFreeTip = new Image { IsVisible = false, WidthRequest = 40, HeightRequest = 40 };
            ImageFreeTip.SetBinding(Image.SourceProperty, "TipImage");
            Grid.SetRowSpan(ImageFreeTip, 2);
            MainGridLayout.Children.Add(ImageFreeTip);
            // The button stays hidden until something shows it. It sits 100 below the centre of
            // row 1, and completing it calls OnStartTableTapped.
            StartTableButton = TablePopupLayout.NewButton("Start Table");
            StartTableButton.IsVisible = false;
            StartTableButton.Completed += (sender, e) => OnStartTableTapped();
            StartTableButton.TranslationY = 100;
            Grid.SetRow(StartTableButton, 1);
            MainGridLayout.Children.Add(StartTableButton);
        }

        void SetJokerCardsAndJhanduCards()
        {
            // The joker and the middle jhandu card share one spot, 40 below the centre of row 1,
            // and the other two jhandu cards sit 40 to its left and right. All four start hidden,
            // and OnClearTableAction hides them again for each new hand.
            JokerCard = new CSTImageFrame { IsVisible = false, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, TranslationY = 40 };
            JhanduCard1 = new CSTImageFrame { IsVisible = false, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, TranslationX = -40, TranslationY = 40 };
            JhanduCard2 = new CSTImageFrame { IsVisible = false, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, TranslationY = 40 };
            JhanduCard3 = new CSTImageFrame { IsVisible = false, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center, TranslationX = 40, TranslationY = 40 };
            foreach (CSTImageFrame Card in new[] { JokerCard, JhanduCard1, JhanduCard2, JhanduCard3 })
            {
                Grid.SetRow(Card, 1);
                MainGridLayout.Children.Add(Card);
            }
        }

        /// <summary>
        /// One emoji image per seat, flown from the thrower's seat to the target's.
        /// </summary>
        void EmojiMover()
        {
            Image[] Movers = new Image[10];
            for (int SeatNo = 1; SeatNo <= 10; SeatNo++)
            {
                Movers[SeatNo - 1] = new Image { IsVisible = false, WidthRequest = 40, HeightRequest = 40, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
                // Movers 1 to 3 get no binding because PlayOtherPlayerEmoji sends throws from
                // seats 1 to 3 through mover 4. Each binding name, such as EmojiMoverSrc7, must
                // match the view model property that PlayOtherPlayerEmoji sets by reflection.
                if (SeatNo >= 4)
                    Movers[SeatNo - 1].SetBinding(Image.SourceProperty, "EmojiMoverSrc" + SeatNo);
                Grid.SetRowSpan(Movers[SeatNo - 1], 2);
                MainGridLayout.Children.Add(Movers[SeatNo - 1]);
            }
            // Each field takes the array entry at seat number less one.
            EmojiMover1 = Movers[0]; EmojiMover2 = Movers[1]; EmojiMover3 = Movers[2]; EmojiMover4 = Movers[3]; EmojiMover5 = Movers[4];
            EmojiMover6 = Movers[5]; EmojiMover7 = Movers[6]; EmojiMover8 = Movers[7]; EmojiMover9 = Movers[8]; EmojiMover10 = Movers[9];
        }

        /// <summary>
        /// The action panel, my turn's buttons with its call time, and the tournament's rebuy
        /// button, at the foot of the table.
        /// </summary>
        void AddActionButtons()
        {
            // All three panels are bottom-aligned in row 1. PlayerActionButton starts hidden, and
            // a MOVE for my seat shows it.
            ActionControl = new CSTActionControl { HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.End };
            ActionControl.OnButtonClickEvent += ActionControl_OnButtonClickEvent;
            PlayerActionButton = new CSTTeenPattiActionBtns { IsVisible = false, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.End };
            PlayerActionButton.OnButtonClickEvent += OnButtonClickEvent;
            PlayerMenuControl = new CSTGameTableMenuControl { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End };
            PlayerMenuControl.OnClicked += PlayerMenuControl_OnClicked;
            // Call time is asked for on my turn.
            lblCallTime = new Label { Text = "Call Time", TextColor = Color.Gold, FontSize = App.DefaultFontSize14, HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.End, Margin = new Thickness(10, 0, 0, 60) };
            // The label's visibility is bound to PlayerActionButton's IsVisible, so it appears and
            // hides with my buttons without separate calls. Its bottom margin lifts it 60 off the
            // foot of the row.
            lblCallTime.SetBinding(IsVisibleProperty, new Binding(nameof(IsVisible), source: PlayerActionButton));
            var CallTimeTap = new TapGestureRecognizer();
            CallTimeTap.Tapped += (sender, e) => OnCallTime();
            lblCallTime.GestureRecognizers.Add(CallTimeTap);
            // These are added last, so they draw over everything placed before them in the grid.
            foreach (View ActionView in new View[] { ActionControl, PlayerActionButton, PlayerMenuControl, lblCallTime })
            {
                Grid.SetRow(ActionView, 1);
                MainGridLayout.Children.Add(ActionView);
            }
        }

        /// <summary>
        /// The table's popups are made once and pushed when wanted; what they decide comes back
        /// through All_PopupCommand.
        /// </summary>
        void AddPopups()
        {
            // Each popup is made once here and reused. Most send their result to All_PopupCommand;
            // the chat box sends through SendChatToServer, and the realtime result and waiting
            // players pages get no handler here.
            ObjTableExitPopup = new TableExitPopup();
            ObjTableExitPopup.PopupCommand += All_PopupCommand;
            ObjTableSettingPopup = new GameTableSettingPopup();
            ObjTableSettingPopup.PopupCommand += All_PopupCommand;
            ObjChatBox = new Chat.ChatBox();
            ObjChatBox.PopupCommand += SendChatToServer;
            ObjPlayerHandHistory = new PlayerHandHistory();
            ObjPlayerHandHistory.PopupCommand += All_PopupCommand;
            ObjplayerRealtimeResult = new PlayerRealtimeResult();
            objWaitingPlayersPage = new WaitingPlayersPage();
            ObjShowOwnProfileData = new ShowOwnProfileData();
            ObjShowOwnProfileData.PopupCommand += All_PopupCommand;
            ObjShowOtherProfileData = new ShowOtherProfileData();
            ObjShowOtherProfileData.PopupCommand += All_PopupCommand;
            SelectGameVarint = new Popup.DealerChoicePanel();
            SelectGameVarint.PopupCommand += All_PopupCommand;
        }

        /// <summary>
        /// Showing or hiding a table closes its menu; the slide-up menu opens the hand history or
        /// the table settings.
        /// </summary>
        void SubscribeMessages()
        {
            // The bool is not read: any ShowTableGameTable message from App closes the menu.
            // Dispose removes this subscription.
            MessagingCenter.Subscribe<App, bool>(this, "ShowTableGameTable", (sender, IsShow) => { objGameTablesViewModel.IsMenuVisible = false; });
            slideUp.OnMenuClicked += ActionType =>
            {
                // Any action other than HANDHISTORY opens the settings popup. The push is not
                // awaited.
                if (ActionType == "HANDHISTORY")
                    OnHandHistory();
                else
                    PopupNavigation.Instance.PushAsync(ObjTableSettingPopup, true);
            };
        }

        /// <summary>
        /// Every seat hears the table's five relays and picks out the commands for its seat; my turn's
        /// buttons hide with HIDECONTROL; CHAT [1] text [2] seat (0 the dealer) joins the chat; the
        /// wait-list button shows each count the server sends (JOINCOUNT).
        /// </summary>
        void PlayersServerActions()
        {
            // The handlers are added and never removed here, so calling this twice would hand each
            // seat every command twice.
            foreach (CSTTeenPattiPlayerControl Seat in new[] { Player1, Player2, Player3, Player4, Player5, Player6, Player7, Player8, Player9, Player10 })
            {
                objBaseGameTable.UpdatePlayerControl += Seat.UpdatePlayerControl;
                objBaseGameTableAction.UpdatePlayerControl += Seat.UpdatePlayerControl;
                objBaseGameTablePrePlayeAction.UpdatePlayerControl += Seat.UpdatePlayerControl;
                objBaseGameTableAllCommandAction.UpdatePlayerControl += Seat.UpdatePlayerControl;
                objBaseGamePlayerAllCommandAction.UpdatePlayerControl += Seat.UpdatePlayerControl;
            }
            // This handler is added after the seats' own, and multicast delegates run in the order
            // added, so the seats see HIDECONTROL first.
            objBaseGameTableAction.UpdatePlayerControl += e =>
            {
                if (e.command == "HIDECONTROL")
                    HideActionControlButtons();
                return Task.CompletedTask;
            };
            objGameTablesViewModel.UpdateGameTableAllCommands += e =>
            {
                if (e.command == "CHAT")
                    return ObjChatBox.AddChat(new ChatLine { PlayerName = e.objCommandDetails[2] == "0" ? "Dealer" : GetPlayerComponent(Convert.ToInt32(e.objCommandDetails[2])).PlayerDisplayName, Message = e.objCommandDetails[1] });
                return Task.CompletedTask;
            };
            objGameTablesViewModel.PropertyChanged += (sender, e) =>
            {
                // Only WaitListCount changes reach the wait-list button; other properties are
                // ignored.
                if (e.PropertyName == nameof(objGameTablesViewModel.WaitListCount))
                    CSTActionControl.BtnWaitList.ButtonValue = objGameTablesViewModel.WaitListCount;
            };
        }

        Task ObjBaseGamePlayerAllCommandAction_UpdatePlayerControl(CmdEventArgs e)
        {
            // Passes the line on unchanged to the relay whose subscribers include every seat.
            // Nothing happens while that relay is null.
            objBaseGamePlayerAllCommandAction?.NotifyPlayerControl(e.playerSeatNo, e.command, e.objCommandDetails);
            return Task.CompletedTask;
        }

        /// <summary>
        /// RESERVED [1] seat [2] email: my seat is held, so the buy-in follows unless it is open. DEALCARDS: one
        /// "seat&amp;card&amp;card&amp;card" field per seat dealt in, cards dealt one round at a
        /// time. MYCARDS [1] [2] [3]: my cards, face up.
        /// </summary>
        async Task ObjGameTablesViewModel_UpdateGameTable(CmdEventArgs e)
        {
            try
            {
                string[] Fields = e.objCommandDetails;
                switch (e.command)
                {
                    case "RESERVED":
                        // A seat offered from the wait list has its buy-in open already.
                        if (Fields[2].Trim().ToUpper() == App.objMainUserViewModel.UserEmail.ToUpper() && !PopupNavigation.Instance.PopupStack.Contains(ObjTableCreditForm))
                            OnOpenCustomCreditPopup();
                        break;
                    case "DEALCARDS":
                        string MyCards = Fields.FirstOrDefault(Field => Field.Split('&')[0] == objGameTablesViewModel.MySeatNo.ToString());
                        if (MyCards != null)
                            ObjPlayerCards.PlayerCard1 = MyCards.Split('&')[1];
                        List<string> PlayerCardArray = Fields.ToList();
                        PlayerCardArray.Add("");
                        // Each round is awaited, so round 2 starts only after round 1's animation
                        // is done. Every round gets the fields plus one empty entry at the end.
                        for (int CardIndex = 1; CardIndex <= 3; CardIndex++)
                            await RunCardAniationNew(PlayerCardArray, CardIndex);
                        break;
                    case "MYCARDS":
                        objGameTablesViewModel.isMyCardSeen = true;
                        ObjPlayerCards.PlayerCard1 = Fields[1];
                        // The line has the same shape SetTopCard uses: [0] the command, [1] the
                        // seat, and [2] to [4] the three cards.
                        objBaseGameTable?.NotifyPlayerControl(objGameTablesViewModel.MySeatNo, "PLAYERCARDS", "PLAYERCARDS", objGameTablesViewModel.MySeatNo.ToString(), Fields[1], Fields[2], Fields[3]);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged with its command and not rethrown, such as a RESERVED line
                // with fewer than three fields or a deal animation that fails.
                ModCommon.TraceLog("Error GameTable UpdateGameTable " + e.command + " " + ex.Message);
            }
        }

        /// <summary>
        /// MOVE [1] seat to act, [2] blind amount, [3] chaal amount, [4] show and [5] side show
        /// allowed ("Y"): my turn shows my buttons.
        /// </summary>
        Task ObjGameTablesViewModel_UpdateGameTableMove(CmdEventArgs e)
        {
            try
            {
                // Any other seat's MOVE hides my buttons, so they show only while it is my turn.
                if (e.playerSeatNo == objGameTablesViewModel.MySeatNo)
                {
                    string[] Fields = e.objCommandDetails;
                    PlayerActionButton.ShowActionButtons(Convert.ToDouble(Fields[2]), Convert.ToDouble(Fields[3]), Fields.Length > 4 && Fields[4] == "Y", Fields.Length > 5 && Fields[5] == "Y");
                }
                else
                    HideActionControlButtons();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable UpdateGameTableMove " + ex.Message);
            }
            return Task.CompletedTask;
        }

        void HideActionControlButtons()
        {
            PlayerActionButton.IsVisible = false;
        }

        void ShowNoInternetView(bool IsShow)
        {
            // The close view shows and hides with the no-internet view, so the table can still be
            // closed while offline.
            NoInterNetConnectionView.IsVisible = IsShow;
            ObjCloseGameTableView.IsVisible = IsShow;
        }

        void SeenplayerAction(bool IsShow)
        {
            SetJhanduSeenbtn();
        }

        void SetTableIDAction(string Tableid)
        {
            objGameTablesViewModel.tableid = Tableid;
        }

        /// <summary>
        /// A table that could not be built offers only to be closed.
        /// </summary>
        void OnReloadTable()
        {
            // Does nothing while the close view has not been built.
            if (ObjCloseGameTableView != null)
                ObjCloseGameTableView.IsVisible = true;
        }

        CSTTeenPattiPlayerControl GetPlayerComponent(int SeatNo)
        {
            return GetPlayerControlForSeat(SeatNo);
        }

        PlayerChipCoOrdinates GetChipLocation(int SeatNo)
        {
            // Seat numbers outside 1 to 10 throw KeyNotFoundException. Seat 6 returns (0, -138).
            return PlayerChipCoordinate[SeatNo];
        }

        void SetDealerChip(int SeatNo)
        {
            // DealerSeatNo is stored before the lookup, so an unknown seat leaves it set while the
            // button stays where it was. Seat 6 puts the button at (0, -161).
            DealerSeatNo = SeatNo;
            DealerBtn.TranslationX = PlayerDealerCoordinate[SeatNo].X;
            DealerBtn.TranslationY = PlayerDealerCoordinate[SeatNo].Y;
            DealerBtn.IsVisible = true;
        }

        /// <summary>
        /// The first card dealt to each seat lies face up when the card number is given.
        /// </summary>
        void SetTopCard(string[] cards)
        {
            // cards[0] must be a seat number. For ["2", "c1"] this sends c1 and two card backs to
            // seat 2.
            objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(cards[0]), "PLAYERCARDS", "PLAYERCARDS", cards[0], cards[1], GameCardValues.SETTEENPATTIBACKCARD, GameCardValues.SETTEENPATTIBACKCARD);
        }

        Task PlayGameTableSound(string SoundName)
        {
            try
            {
                // Each sound gets a new player, and the task completes at once without waiting for
                // playback. The name "chips" loads "chips.mp3". Load or play failures are logged,
                // not thrown.
                ISimpleAudioPlayer Player = CrossSimpleAudioPlayer.CreateSimpleAudioPlayer();
                Player.Load(SoundName + ".mp3");
                Player.Play();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable PlayGameTableSound " + ex.Message);
            }
            return Task.CompletedTask;
        }

        void OpenCreditPopup(AskCreditData CreditData, bool IsSitOnTable, int TimeOut)
        {
            try
            {
                // Each call replaces ObjTableCreditForm, which RESERVED checks against the popup
                // stack. The push is not awaited, so the catch only sees errors raised before it
                // returns.
                ObjTableCreditForm = new CreditForm(CreditData, IsSitOnTable);
                ObjTableCreditForm.PopupCommand += All_PopupCommand;
                PopupNavigation.Instance.PushAsync(ObjTableCreditForm, true);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error GameTable OpenCreditPopup " + ex.Message);
            }
        }

        void OnMarkReserveAction(string[] Seats)
        {
            // Each seat is sent as RESERVESEAT with my email. A seat that is not a number throws
            // out of the loop and leaves later seats unmarked.
            foreach (string SeatNo in Seats)
                objBaseGameTable?.NotifyPlayerControl(Convert.ToInt32(SeatNo), "RESERVESEAT", "RESERVESEAT", SeatNo, App.objMainUserViewModel.UserEmail);
        }

        void PlayerControl_OnSeatHereClicked(int SeatNo, string ActionType)
        {
            // Only reorders the arguments for PlayerControl_OnPlayerControlAction.
            PlayerControl_OnPlayerControlAction(ActionType, SeatNo);
        }

        void OnChatPopupClick()
        {
            PopupNavigation.Instance.PushAsync(ObjChatBox, true);
        }

        /// <summary>
        /// EMOJI [2] target seat, [4] thrower's seat: the emoji flies from one seat to the other.
        /// </summary>
        void PlayOtherPlayerEmoji(string[] EmojiCommand)
        {
            FlyingEmojiCommand = EmojiCommand;
            // Both seats must be 1 to 10, or the coordinate lookups below throw.
            int FromSeat = Convert.ToInt32(EmojiCommand[4]), ToSeat = Convert.ToInt32(EmojiCommand[2]);
            // Seats 1 to 3 fly mover 4; each other seat has its own.
            int MoverNo = Math.Max(FromSeat, 4);
            SenderLocation = new Point(PlayerSeatCoordinate[FromSeat].X, PlayerSeatCoordinate[FromSeat].Y);
            // A throw from seat 2 uses mover 4, and a throw from seat 9 uses mover 9. A second
            // throw from seats 1 to 4 before the first lands takes over the same image.
            // FlyingEmojiCommand holds only the latest throw. GetProperty returns null for a
            // missing name, so the EmojiMoverSrc property for the chosen mover must exist or
            // SetValue throws.
            Image Mover = new[] { EmojiMover1, EmojiMover2, EmojiMover3, EmojiMover4, EmojiMover5, EmojiMover6, EmojiMover7, EmojiMover8, EmojiMover9, EmojiMover10 }[MoverNo - 1];
            Mover.TranslationX = SenderLocation.X;
            Mover.TranslationY = SenderLocation.Y;
            // Set through the mover's binding, which the landing handler blanks.
            objGameTablesViewModel.GetType().GetProperty("EmojiMoverSrc" + MoverNo).SetValue(objGameTablesViewModel, TablePopupLayout.EmojiImage(EmojiCommand[3]));
            Mover.IsVisible = true;
            // The flight lasts 500 ms; from seat 2 it starts at (-82.3, 186.1) and ends at the
            // target seat's point.
            Task Flight = Mover.TranslateTo(PlayerSeatCoordinate[ToSeat].X, PlayerSeatCoordinate[ToSeat].Y, 500);
            Action<Task>[] OnLanded = { OnEmojiMoverTranlate4Complete, OnEmojiMoverTranlate5Complete, OnEmojiMoverTranlate6Complete, OnEmojiMoverTranlate7Complete, OnEmojiMoverTranlate8Complete, OnEmojiMoverTranlate9Complete, OnEmojiMoverTranlate10Complete };
            // ContinueWith runs off the main thread, so the landing handler is posted back to it.
            // The index MoverNo - 4 maps mover 4 to OnEmojiMoverTranlate4Complete and mover 10 to
            // OnEmojiMoverTranlate10Complete.
            Flight.ContinueWith(t => Device.BeginInvokeOnMainThread(() => OnLanded[MoverNo - 4](t)));
        }

        void OnCompleteTipAnimation()
        {
            // ImageFreeTip's source follows TipImage, so blanking it clears the tip from the felt.
            objGameTablesViewModel.TipImage = GameTableCard.BLANKIMAGE;
        }

        void MovePotToWinner(int SeatNo)
        {
            // The pot slides to the winner's chip point in 500 ms, such as (0, 138) for seat 1.
            // Then, on the main thread, it is hidden and put back at its default place for the
            // next hand.
            MainPot.TranslateTo(PlayerChipCoordinate[SeatNo].X, PlayerChipCoordinate[SeatNo].Y, 500).ContinueWith(t => Device.BeginInvokeOnMainThread(() =>
            {
                MainPot.IsVisible = false;
                MainPot.TranslationX = MainPot.DefaultX;
                MainPot.TranslationY = MainPot.DefaultY;
            }));
        }

        /// <summary>
        /// A new hand starts from an empty felt: no pot, no bets, no dealt or special cards.
        /// </summary>
        void OnClearTableAction()
        {
            objGameTablesViewModel.PotValue = 0;
            // Setting isMyCardSeen back to false lets the next MYCARDS set it again.
            objGameTablesViewModel.isMyCardSeen = false;
            ObjPlayerCards.PlayerCard1 = GameTableCard.BLANKIMAGE;
            foreach (CSTImageChip Chip in new[] { MainPot, PlayerChip1, PlayerChip2, PlayerChip3, PlayerChip4, PlayerChip5, PlayerChip6, PlayerChip7, PlayerChip8, PlayerChip9, PlayerChip10 })
                Chip.IsVisible = false;
            foreach (CSTImageFrame Card in new[] { JokerCard, JhanduCard1, JhanduCard2, JhanduCard3 })
                Card.IsVisible = false;
            // The side-pot lists are emptied too, so a new hand carries over no earlier split.
            sidePotArray.Clear();
            moveSidePotArray.Clear();
            splitPotList.Clear();
        }

        void OnSetClearTableAction()
        {
            DealerBtn.IsVisible = false;
            HideActionControlButtons();
            // Clears what the page owns, then passes CLEARTABLE to OnSetAllPlayerAction.
            OnSetAllPlayerAction("CLEARTABLE");
        }

        void OnTourneyStart(object sender, ElapsedEventArgs e)
        {
            // Elapsed fires off the main thread, so the decrement and the label update happen
            // together on it. This timer and OnLevelTimerTick both count levelChangeCounter down.
            // The shown value stops at 0 while the counter goes below it; 4 left shows "Starts in
            // 3s".
            Device.BeginInvokeOnMainThread(() => objGameTablesViewModel.LevelTime = string.Format("Starts in {0}s", Math.Max(--levelChangeCounter, 0)));
        }

        void OnLevelTimerTick(object sender, ElapsedEventArgs e)
        {
            // With 75 left, the counter drops to 74 and shows "01:14". The mm:ss format drops
            // hours, so 3661 becomes 3660 and shows "01:00".
            Device.BeginInvokeOnMainThread(() => objGameTablesViewModel.RunningLevelTime = TimeSpan.FromSeconds(Math.Max(--levelChangeCounter, 0)).ToString(@"mm\:ss"));
        }

        void OnTourneyBreak(object sender, ElapsedEventArgs e)
        {
            // With tourneyCounter at 300, it drops to 299 and shows "Break 04:59".
            Device.BeginInvokeOnMainThread(() => objGameTablesViewModel.LevelTime = "Break " + TimeSpan.FromSeconds(Math.Max(--tourneyCounter, 0)).ToString(@"mm\:ss"));
        }

        async void CloseTableAfterTourneyFinishAsync()
        {
            // Waits five seconds after the finish before leaving. Because this is async void, the
            // caller cannot catch an error from OnExitTable.
            await Task.Delay(5000);
            OnExitTable(true);
        }

        async void ShareWinnerScreenshot()
        {
            // Shares the winner's name as text, titled with the tournament's name; no image is
            // attached.
            await Xamarin.Essentials.Share.RequestAsync(objGameTablesViewModel.TourenyWinnerName, objGameTablesViewModel.TourneyName);
        }

        public void Dispose()
        {
            // The disposed flag makes any later call return at once.
            if (disposed)
                return;
            disposed = true;
            MessagingCenter.Unsubscribe<App, bool>(this, "ShowTableGameTable");
            MessagingCenter.Unsubscribe<string>(this, "ACCEPTSEAT");
            MessagingCenter.Unsubscribe<string>(this, "NOTACCEPTSEAT");
            // The null checks let this run on a page whose view model or timers were never made.
            objGameTablesViewModel?.CloseSocketConnection();
            levelChangeTimer?.Dispose();
            TournamentStartTimer?.Dispose();
            handle.Dispose();
        }
    }
}
