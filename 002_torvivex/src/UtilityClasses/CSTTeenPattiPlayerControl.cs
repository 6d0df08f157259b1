using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading.Tasks;
using torvivex.Models;
using torvivex.Views.ActionButton;
using torvivex.Views.GameTables;
using Xamarin.Forms;

namespace torvivex.UtilityClasses
{
    /// <summary>
    /// Table-wide settings each seat keeps its own copy of.
    /// </summary>
    public class TeenPattiPlayerModel : ChangePropertyClass
    {
        string _GameVariant;
        bool _CanShowSeenbtn;

        public string GameVariant
        {
            get => _GameVariant;
            set => SetProperty(ref _GameVariant, value);
        }

        /// <summary>
        /// At a Jhandu table my seat offers its "Seen" button only once this is set (the jhandu cards
        /// shown); other variants offer it while I hold face-down cards.
        /// </summary>
        public bool CanShowSeenbtn
        {
            get => _CanShowSeenbtn;
            set => SetProperty(ref _CanShowSeenbtn, value);
        }
    }

    /// <summary>
    /// One seat of the table: the player's avatar, name, chips, state text, last action and three
    /// cards, or "Seat here" / "Reserved" for a free seat. Commands reach the seat through the
    /// table's BaseGameTable relays (UpdatePlayerControl); seat 0 addresses every seat.
    /// </summary>
    public class CSTTeenPattiPlayerControl : ContentView
    {
        const string CardBackImage = "CardBack.png";
        const int NoCard = -2;
        static readonly ProfileImageFromURL AvatarConverter = new ProfileImageFromURL();

        readonly Image AvatarImage = new Image { WidthRequest = 56, HeightRequest = 56, Aspect = Aspect.AspectFill, HorizontalOptions = LayoutOptions.Center };
        readonly Label NameLabel = new Label { TextColor = Color.White, FontSize = 11, HorizontalTextAlignment = TextAlignment.Center, LineBreakMode = LineBreakMode.TailTruncation };
        readonly Label ChipsLabel = new Label { TextColor = Color.Gold, FontSize = 11, HorizontalTextAlignment = TextAlignment.Center };
        readonly Label StatusLabel = new Label { TextColor = Color.White, FontSize = 12, HorizontalTextAlignment = TextAlignment.Center };
        readonly Label ActionLabel = new Label { TextColor = Color.Yellow, FontSize = 11, HorizontalTextAlignment = TextAlignment.Center };
        readonly Image[] CardImages = new Image[3];
        readonly int[] CardValues = { NoCard, NoCard, NoCard };
        readonly SubmitImage SeenButton = new SubmitImage { LabelText = "Seen", RegularSource = "Cards_see.png", WidthRequest = 60, HeightRequest = 26, HorizontalOptions = LayoutOptions.Center };
        readonly Image EmojiImage = new Image { WidthRequest = 40, HeightRequest = 40, HorizontalOptions = LayoutOptions.Center, IsVisible = false };

        PlayerState _PlayerControlState;
        double _PlayerCredit;
        string _ActionText = "";
        bool IsTournamentFormat;
        bool IsSeenHidden;
        bool IsMySeat;
        int EmojiShowCount;

        public event SeatHereDelegate OnSeatHereClicked;
        public event SeenCardDelegate OnSeenCardsClicked;

        public int PlayerSeatPosition { get; set; }
        public TeenPattiPlayerModel OBJPlayerModel { get; } = new TeenPattiPlayerModel();
        public string PlayerDisplayName { get; private set; } = "";
        public int PlayerId { get; private set; }
        public string PlayerImageURL { get; private set; } = "";
        public int PlayerEmojiCount { get; set; }
        public int PlayerTimeBankCount { get; set; }

        public CSTTeenPattiPlayerControl()
        {
            var CardsLayout = new StackLayout { Orientation = StackOrientation.Horizontal, Spacing = 2, HorizontalOptions = LayoutOptions.Center };
            for (int i = 0; i < CardImages.Length; i++)
            {
                CardImages[i] = new Image { WidthRequest = 28, HeightRequest = 38, IsVisible = false };
                CardsLayout.Children.Add(CardImages[i]);
            }

            // The tap area is the seat itself; the "Seen" button sits outside it so a tap on the
            // button does not also count as a tap on the seat.
            var SeatPanel = new StackLayout
            {
                Spacing = 1,
                HorizontalOptions = LayoutOptions.Center,
                Children = { AvatarImage, NameLabel, ChipsLabel, StatusLabel, ActionLabel }
            };
            var SeatTap = new TapGestureRecognizer();
            SeatTap.Tapped += (s, e) => OnSeatTapped();
            SeatPanel.GestureRecognizers.Add(SeatTap);

            SeenButton.IsVisible = false;
            SeenButton.Completed += (s, e) => OnSeenCardsClicked?.Invoke();
            OBJPlayerModel.PropertyChanged += OnPlayerModelChanged;

            Content = new StackLayout
            {
                Spacing = 2,
                WidthRequest = 110,
                Children = { EmojiImage, SeatPanel, CardsLayout, SeenButton }
            };
        }

        public PlayerState PlayerControlState
        {
            get => _PlayerControlState;
            set
            {
                _PlayerControlState = value;
                ShowState();
            }
        }

        /// <summary>Chips the player has on the table.</summary>
        public double PlayerCredit
        {
            get => _PlayerCredit;
            private set
            {
                _PlayerCredit = value;
                ShowCredit();
            }
        }

        bool IsOccupied => PlayerControlState == PlayerState.SEATED || PlayerControlState == PlayerState.SITOUT || PlayerControlState == PlayerState.OCCUPIED;

        /// <summary>
        /// Shows the dealt card in slot cardPos (1 to 3): a card number face up, -1 face down, any
        /// other negative value no card.
        /// </summary>
        public Task ShowPlayerCard(int cardPos, int CardNo)
        {
            try
            {
                SetCard(cardPos - 1, CardNo);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTTeenPattiPlayerControl ShowPlayerCard " + ex.Message);
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Relay handler, subscribed to the table's BaseGameTable.UpdatePlayerControl events. Acts
        /// when the command is for every seat (0) or for this one. Some senders run off the main
        /// thread, so the work is moved onto it.
        /// </summary>
        public Task UpdatePlayerControl(CmdEventArgs e)
        {
            if (e.playerSeatNo != 0 && e.playerSeatNo != PlayerSeatPosition)
                return Task.CompletedTask;

            if (Device.IsInvokeRequired)
                Device.BeginInvokeOnMainThread(() => OnPlayerCommand(e));
            else
                OnPlayerCommand(e);
            return Task.CompletedTask;
        }

        void OnPlayerCommand(CmdEventArgs e)
        {
            try
            {
                string[] cmdArray = e.objCommandDetails;
                switch (e.command)
                {
                    // Relays from the table view: their data starts at index 0.
                    case "HIDECONTROL":
                        // The seat's only betting control is its "Seen" button; it stays hidden
                        // until the cards or the seen setting change again.
                        IsSeenHidden = true;
                        RefreshSeenButton();
                        break;

                    case "SETACTIVETAB":
                        // "1" is the active tab; seats of an inactive tab ignore taps.
                        InputTransparent = cmdArray[0] != "1";
                        break;

                    case "TOURNAMENTSTRINGFORMAT":
                        IsTournamentFormat = true;
                        ShowCredit();
                        break;

                    case "STANDUP":
                        // The local player stood up to change seats: free seats can be taken.
                        if (PlayerControlState == PlayerState.NOTAVIALABLETOSEAT)
                            PlayerControlState = PlayerState.AVIALABLETOSEAT;
                        break;

                    case "SITBACK":
                        // The local player sits back down: free seats can no longer be taken.
                        if (PlayerControlState == PlayerState.AVIALABLETOSEAT)
                            PlayerControlState = PlayerState.NOTAVIALABLETOSEAT;
                        break;

                    case "CALLOUT":
                        // "INPLAY" clears the callout; any other text is shown on the seat.
                        SetActionText(cmdArray[0] == "INPLAY" ? "" : cmdArray[0]);
                        break;

                    case "CLEARTABLE":
                        // A new hand: the player stays, the last hand's action and cards go.
                        ClearHand();
                        break;

                    case "PLAYERBACK":
                        if (IsOccupied)
                            PlayerControlState = Convert.ToBoolean(cmdArray[0]) ? PlayerState.SEATED : PlayerState.SITOUT;
                        break;

                    case "EMOJI":
                        // [2] target seat, [3] emoji, [4] sender seat.
                        ShowEmoji(cmdArray[3]);
                        break;

                    // Server seat commands: [0] is the command name, [1] the seat.
                    case "PLAYERINFO":
                        IsMySeat = cmdArray[2].Trim().ToUpper() == App.objMainUserViewModel.UserEmail.ToUpper();
                        PlayerDisplayName = cmdArray[3];
                        NameLabel.Text = PlayerDisplayName;
                        PlayerCredit = Convert.ToDouble(cmdArray[4], CultureInfo.InvariantCulture);
                        PlayerId = Convert.ToInt32(cmdArray[6]);
                        PlayerImageURL = cmdArray[7];
                        PlayerControlState = (PlayerState)Enum.Parse(typeof(PlayerState), cmdArray[5]);
                        AvatarImage.Source = (ImageSource)AvatarConverter.Convert(PlayerImageURL, typeof(ImageSource), null, CultureInfo.InvariantCulture);
                        break;

                    case "EMPTYSEAT":
                        ClearPlayer();
                        PlayerControlState = PlayerState.AVIALABLETOSEAT;
                        break;

                    case "RESERVESEAT":
                        ClearPlayer();
                        PlayerControlState = PlayerState.RESERVED;
                        break;

                    case "PLAYERCHIPS":
                        PlayerCredit = Convert.ToDouble(cmdArray[2], CultureInfo.InvariantCulture);
                        break;

                    case "PLAYERACTION":
                        SetActionText(cmdArray[2]);
                        break;

                    case "PLAYERCARDS":
                        SetCard(0, Convert.ToInt32(cmdArray[2]));
                        SetCard(1, Convert.ToInt32(cmdArray[3]));
                        SetCard(2, Convert.ToInt32(cmdArray[4]));
                        break;
                }
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTTeenPattiPlayerControl UpdatePlayerControl " + e.command + " " + ex.Message);
            }
        }

        void OnSeatTapped()
        {
            try
            {
                if (PlayerControlState == PlayerState.AVIALABLETOSEAT)
                    OnSeatHereClicked?.Invoke(PlayerSeatPosition, "SEATONTABLE");
                else if (IsOccupied)
                    OnSeatHereClicked?.Invoke(PlayerSeatPosition, "EMOJIBOX");
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTTeenPattiPlayerControl OnSeatTapped " + ex.Message);
            }
        }

        void OnPlayerModelChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(TeenPattiPlayerModel.CanShowSeenbtn))
            {
                IsSeenHidden = false;
                RefreshSeenButton();
            }
        }

        void ShowState()
        {
            try
            {
                IsVisible = PlayerControlState != PlayerState.HIDE;
                bool occupied = IsOccupied;
                AvatarImage.IsVisible = occupied;
                NameLabel.IsVisible = occupied;
                ChipsLabel.IsVisible = occupied;
                switch (PlayerControlState)
                {
                    case PlayerState.AVIALABLETOSEAT:
                        StatusLabel.Text = "Seat here";
                        break;
                    case PlayerState.RESERVED:
                        StatusLabel.Text = "Reserved";
                        break;
                    case PlayerState.SITOUT:
                        StatusLabel.Text = "Sit Out";
                        break;
                    default:
                        StatusLabel.Text = "";
                        break;
                }
                StatusLabel.IsVisible = StatusLabel.Text.Length > 0;
                ActionLabel.IsVisible = occupied && _ActionText.Length > 0;
                RefreshSeenButton();
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error CSTTeenPattiPlayerControl ShowState " + ex.Message);
            }
        }

        void ShowCredit()
        {
            ChipsLabel.Text = IsTournamentFormat
                ? PlayerCredit.ToString("N0", CultureInfo.InvariantCulture)
                : ModCommon.ToKMB(PlayerCredit);
        }

        void SetActionText(string text)
        {
            _ActionText = text ?? "";
            ActionLabel.Text = _ActionText;
            ActionLabel.IsVisible = IsOccupied && _ActionText.Length > 0;
        }

        void SetCard(int index, int CardNo)
        {
            CardValues[index] = CardNo;
            Image card = CardImages[index];
            if (CardNo >= 0)
                card.Source = ModCommon.GetDeckCard(CardNo);
            else if (CardNo == -1)
                card.Source = CardBackImage;
            else
                card.Source = null;
            card.IsVisible = CardNo >= -1;
            IsSeenHidden = false;
            RefreshSeenButton();
        }

        void RefreshSeenButton()
        {
            SeenButton.IsVisible = IsMySeat && (OBJPlayerModel.CanShowSeenbtn || OBJPlayerModel.GameVariant != "Jhandu") && !IsSeenHidden && Array.IndexOf(CardValues, -1) >= 0;
        }

        /// <summary>Empties the seat of the last player's details and cards.</summary>
        void ClearPlayer()
        {
            IsMySeat = false;
            PlayerDisplayName = "";
            PlayerId = 0;
            PlayerImageURL = "";
            NameLabel.Text = "";
            AvatarImage.Source = null;
            PlayerCredit = 0;
            ClearHand();
        }

        void ClearHand()
        {
            SetActionText("");
            for (int i = 0; i < CardValues.Length; i++)
                SetCard(i, NoCard);
        }

        /// <summary>
        /// Shows the emoji on the seat for 3 seconds; a newer emoji restarts the time.
        /// </summary>
        void ShowEmoji(string Emoji)
        {
            EmojiImage.Source = int.TryParse(Emoji, out int EmojiNo) ? TablePopupLayout.EmojiImage(EmojiNo) : Emoji;
            EmojiImage.IsVisible = true;
            int ShowCount = ++EmojiShowCount;
            Device.StartTimer(TimeSpan.FromSeconds(3), () =>
            {
                if (ShowCount == EmojiShowCount)
                    EmojiImage.IsVisible = false;
                return false;
            });
        }
    }
}
