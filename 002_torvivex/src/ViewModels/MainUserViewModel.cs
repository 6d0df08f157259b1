using System;
using System.Globalization;
using torvivex.Helpers.SocketHelpers;
using torvivex.Models;
using torvivex.UtilityClasses;
using Xamarin.Forms;

namespace torvivex.ViewModels
{
    /// <summary>
    /// The signed-in player and the main (lobby) socket of the session. The balances come from the
    /// server's CREDITINFO: play chips, real chips, tournament chips and VIP points.
    /// </summary>
    public class MainUserViewModel : ChangePropertyClass
    {
        public string UserEmail { get; set; }
        public string Password { get; set; }
        public string UserId { get; set; }
        public int SkinID { get; set; }
        public bool IsTourney { get; set; }
        public ProfileMedia ProfilePix { get; set; } = new ProfileMedia();
        public bool IsFreeChipPopupClosed { get; set; }
        /// <summary>True once the player's e-mail address is bound and verified.</summary>
        public bool IsEmailVerified { get; set; }
        /// <summary>
        /// Set when the cashier is opened from a popup, so the cashier page offers a way back.
        /// </summary>
        public bool isBackBtnVisible { get; set; }
        public AsyncSocketClient objAsyncSocketClient { get; set; } = new AsyncSocketClient();

        double _PlayerPlayChip;
        public double PlayerPlayChip { get => _PlayerPlayChip; set => SetProperty(ref _PlayerPlayChip, value); }

        double _PlayerChip;
        public double PlayerChip
        {
            get => _PlayerChip;
            set
            {
                if (SetProperty(ref _PlayerChip, value))
                    OnPropertyChanged(nameof(PlayerChipDisplay));
            }
        }

        /// <summary>
        /// The real chips as shown, e.g. 2500 as "2500".
        /// </summary>
        public string PlayerChipDisplay => PlayerChip.ToString(CultureInfo.InvariantCulture);

        double _PlayerTourneyChips;
        public double PlayerTourneyChips { get => _PlayerTourneyChips; set => SetProperty(ref _PlayerTourneyChips, value); }

        double _VIPChips;
        public double VIPChips { get => _VIPChips; set => SetProperty(ref _VIPChips, value); }

        public MainUserViewModel()
        {
            objAsyncSocketClient.CommandReceived += OnCommandReceived;
        }

        void OnCommandReceived(string[] Command)
        {
            if (Command[0] == "CREDITINFO")
                Device.BeginInvokeOnMainThread(() => SetCredits(Command));
        }

        void SetCredits(string[] Command)
        {
            try
            {
                PlayerPlayChip = double.Parse(Command[1], CultureInfo.InvariantCulture);
                PlayerChip = double.Parse(Command[2], CultureInfo.InvariantCulture);
                PlayerTourneyChips = double.Parse(Command[3], CultureInfo.InvariantCulture);
                VIPChips = double.Parse(Command[4], CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error MainUserViewModel-SetCredits " + ex.Message);
            }
        }
    }

    /// <summary>
    /// The player's profile picture as the server stores it.
    /// </summary>
    public class ProfileMedia
    {
        public string MediaFullPath { get; set; }
    }
}
