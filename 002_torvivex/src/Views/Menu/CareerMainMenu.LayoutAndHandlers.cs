/*
 * Builds, in code, a career menu with a "Ring Game" section listing ten cash-game variants and a
 * "Tournament" section listing SNG and MTT, and handles their taps. Each option shows a pair of
 * stacked images. A handler marks an option selected by giving the image without the 1 suffix
 * opacity 1 and its partner opacity 0, and the handlers read those opacities back to tell what is
 * already chosen. A cash-game handler that gets past its early returns writes the choice into
 * App.Favlist[0] and, behind a loading overlay, sends it to con.profileApi.SetCOBO. Other screens
 * are reached through MessagingCenter messages sent with this view as sender.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using RoundedBox = RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView;

using torvivex.Models;
using torvivex.Services;
using torvivex.Views.Cashier;
using torvivex.Helper;

namespace torvivex.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CareerMainMenu : ContentView
    {
		/// <summary>
		/// Runs InitializeComponent first so every control field exists before anything can use it.
		/// InitControl is async void and is not awaited, so the constructor returns at its first
		/// await and the price and admin checks finish later.
		/// </summary>
		public CareerMainMenu()
		{
			InitializeComponent();
			InitControl();
		}

        /// <summary>
        /// Lays out a four-column outer grid whose star widths 0.5, 15, 84 and 0.5 split the width
        /// by hundredths; at 360 units wide that gives 1.8, 54, 302.4 and 1.8. Row 1 holds the Ring
        /// Game header, row 2 the cash-game list, row 3 the Tournament header and row 4 the SNG/MTT
        /// list, all over one rounded background box that spans every row. Each list row is built
        /// in a fixed order: the two radio images, the label, a separator, and last the tap area,
        /// which is added after the others and so lies on top of them. At start every cash-game row
        /// shows its 1-suffixed image, so no cash game is selected.
        /// </summary>
        private void InitializeComponent()
        {
            var root = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.End,
                Spacing = 0
            };

            CareerAllMainMenu = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            for (int row = 0; row < 5; row++)
                CareerAllMainMenu.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            CareerAllMainMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });
            CareerAllMainMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15, GridUnitType.Star) });
            CareerAllMainMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(84, GridUnitType.Star) });
            CareerAllMainMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5, GridUnitType.Star) });

            Place(CareerAllMainMenu, new RoundedBox
            {
                BackgroundColor = Color.FromHex("#313131"),
                CornerRadius = 1,
                Margin = new Thickness(0, -5, 0, 13)
            }, 0, 0, 4, 5);

            DownLG = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Source = "IconDownArrow",
                Opacity = 1,
                WidthRequest = 30,
                HeightRequest = 30,
                Margin = new Thickness(5, 2, 0, -2)
            };
            Place(CareerAllMainMenu, DownLG, 1, 1);

            UpLG = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Source = "IconrightArrow",
                Opacity = 0,
                WidthRequest = 20,
                HeightRequest = 30,
                Margin = new Thickness(5, 0, 0, 0)
            };
            Place(CareerAllMainMenu, UpLG, 1, 1);

            Place(CareerAllMainMenu, CreateLabel("Ring Game", 15, LayoutOptions.Start, new Thickness(5, 2, 0, -2)), 1, 2);

            var ringSeparator = CreateSeparator(LayoutOptions.End);
            ringSeparator.Margin = new Thickness(1, 0, 1, 10);
            Place(CareerAllMainMenu, ringSeparator, 1, 0, 4);

            Place(CareerAllMainMenu, CreateTapArea(OnLobbyClick), 1, 1, 4);

            LobbyMenu = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, -10, 0, 10)
            };
            for (int row = 0; row < 6; row++)
                LobbyMenu.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            LobbyMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            LobbyMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            RB_TexasImageLB = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_TexasImageLB1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            Place(LobbyMenu, RB_TexasImageLB, 0, 0);
            Place(LobbyMenu, RB_TexasImageLB1, 0, 0);
            Place(LobbyMenu, CreateLabel("Texas Holdem", 14, LayoutOptions.Center, new Thickness(10, 0, -10, 0)), 0, 1);
            Place(LobbyMenu, CreateSeparator(LayoutOptions.Center), 0, 0, 4, 2);
            Place(LobbyMenu, CreateTapArea(OnCashGameTexasClick), 0, 0, 4);

            void AddLobbyOption(int row, Image selected, Image unselected, string text, EventHandler handler)
            {
                Place(LobbyMenu, selected, row, 0);
                Place(LobbyMenu, unselected, row, 0);
                Place(LobbyMenu, CreateLabel(text, 14, LayoutOptions.CenterAndExpand, new Thickness(10, 0, -10, 0)), row, 1);
                Place(LobbyMenu, CreateSeparator(LayoutOptions.End), row, 0, 4);
                Place(LobbyMenu, CreateTapArea(handler), row, 0, 4);
            }

            RB_OmahaImageLB = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_OmahaImageLB1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(1, RB_OmahaImageLB, RB_OmahaImageLB1, "Omaha", OnCashGameOmahaClick);

            RB_TRIT = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_TRIT1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(2, RB_TRIT, RB_TRIT1, "Texas RIT", OnCashGameTexasRITClick);

            RB_ORIT = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_ORIT1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(3, RB_ORIT, RB_ORIT1, "Omaha RIT", OnCashGameOmahaRITClick);

            RB_O5Card = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_O5Card1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(4, RB_O5Card, RB_O5Card1, "PLO5", OnCashGameOmaha5CardClick);

            RB_ORIT5Card = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_ORIT5Card1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(5, RB_ORIT5Card, RB_ORIT5Card1, "PLO5 RIT", OnCashGameOmahaRIT5CardClick);

            RB_O6Card = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_O6Card1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(6, RB_O6Card, RB_O6Card1, "PLO6", OnCashGameOmaha6CardClick);

            RB_ORIT6Card = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_ORIT6Card1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(7, RB_ORIT6Card, RB_ORIT6Card1, "PLO6 RIT", OnCashGameOmahaRIT6CardClick);

            RB_O7Card = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_O7Card1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(8, RB_O7Card, RB_O7Card1, "PLO7", OnCashGameOmaha7CardClick);

            RB_ORIT7Card = CreateRadioImage("RadioBtn1", 0, LayoutOptions.Center);
            RB_ORIT7Card1 = CreateRadioImage("RadioBtn2", 1, LayoutOptions.Center);
            AddLobbyOption(9, RB_ORIT7Card, RB_ORIT7Card1, "PLO7 RIT", OnCashGameOmahaRIT7CardClick);

            Place(CareerAllMainMenu, LobbyMenu, 2, 1, 2);

            DownGT = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Source = "IconDownArrow",
                Opacity = 0,
                WidthRequest = 30,
                HeightRequest = 30,
                Margin = new Thickness(5, -7, 0, -5)
            };
            Place(CareerAllMainMenu, DownGT, 3, 1);

            UpGT = new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                Source = "IconrightArrow",
                Opacity = 1,
                WidthRequest = 20,
                HeightRequest = 30,
                Margin = new Thickness(5, -7, 0, -5)
            };
            Place(CareerAllMainMenu, UpGT, 3, 1);

            Place(CareerAllMainMenu, CreateLabel("Tournament", 15, LayoutOptions.Start, new Thickness(5, 0, 0, 0)), 3, 2);

            tournamentSeparator = CreateSeparator(LayoutOptions.End);
            tournamentSeparator.Margin = new Thickness(1, 0, 1, 10);
            tournamentSeparator.IsVisible = false;
            Place(CareerAllMainMenu, tournamentSeparator, 3, 0, 4);

            Place(CareerAllMainMenu, CreateTapArea(OnGlobalClick), 3, 1, 4);

            GlobalMenu = new Grid
            {
                Padding = new Thickness(0),
                RowSpacing = 0,
                ColumnSpacing = 0,
                Margin = new Thickness(0, -10, 0, 10)
            };
            GlobalMenu.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            GlobalMenu.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            GlobalMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            GlobalMenu.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            RB_SNGGTImage = CreateRadioImage("RadioBtn1", 1, LayoutOptions.CenterAndExpand);
            RB_SNGGTImage1 = CreateRadioImage("RadioBtn2", 0, LayoutOptions.CenterAndExpand);
            Place(GlobalMenu, RB_SNGGTImage, 0, 0);
            Place(GlobalMenu, RB_SNGGTImage1, 0, 0);
            Place(GlobalMenu, CreateLabel("SNG", 14, LayoutOptions.CenterAndExpand, new Thickness(10, 0, -10, 0)), 0, 1);
            Place(GlobalMenu, CreateSeparator(LayoutOptions.Center), 0, 0, 4, 2);
            Place(GlobalMenu, CreateTapArea(OnGlobalSNGClick), 0, 0, 4);

            RB_MTTGTImage = CreateRadioImage("RadioBtn1", 1, LayoutOptions.CenterAndExpand);
            RB_MTTGTImage1 = CreateRadioImage("RadioBtn2", 0, LayoutOptions.CenterAndExpand);
            Place(GlobalMenu, RB_MTTGTImage, 1, 0);
            Place(GlobalMenu, RB_MTTGTImage1, 1, 0);
            Place(GlobalMenu, CreateLabel("MTT", 14, LayoutOptions.CenterAndExpand, new Thickness(10, 0, -10, 0)), 1, 1);
            Place(GlobalMenu, CreateTapArea(OnGlobalMTTClick), 1, 0, 4);

            Place(CareerAllMainMenu, GlobalMenu, 4, 1, 2);

            root.Children.Add(CareerAllMainMenu);
            Content = root;
        }

        /// <summary>
        /// Sets a view's grid row and column, and its spans only when they are above 1, then adds
        /// the view to the grid. For example, Place(grid, v, 3, 0, 4) puts v in row 3, starting at
        /// column 0 and spanning four columns, with a row span of 1.
        /// </summary>
        private static void Place(Grid grid, View view, int row, int column, int columnSpan = 1, int rowSpan = 1)
        {
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            // Spans of 1 or less are skipped and left at the default of 1.
            if (columnSpan > 1)
                Grid.SetColumnSpan(view, columnSpan);
            if (rowSpan > 1)
                Grid.SetRowSpan(view, rowSpan);
            grid.Children.Add(view);
        }

        /// <summary>
        /// Makes one half of an option's radio indicator: a 20 by 20 image whose starting opacity
        /// decides whether this half is the visible one. Callers create both halves with the same
        /// vertical option and place them in the same cell, so on screen only opacity tells them
        /// apart.
        /// </summary>
        private static Image CreateRadioImage(string source, double opacity, LayoutOptions verticalOptions)
        {
            return new Image
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = verticalOptions,
                Source = source,
                Opacity = opacity,
                WidthRequest = 20,
                HeightRequest = 20,
                Margin = new Thickness(5, 0, -5, 0)
            };
        }

        /// <summary>
        /// Builds a white, left-aligned label; callers use size 15 for section headers and 14 for
        /// list options.
        /// </summary>
        private static Label CreateLabel(string text, double fontSize, LayoutOptions verticalOptions, Thickness margin)
        {
            return new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = verticalOptions,
                TextColor = Color.White,
                Text = text,
                FontSize = fontSize,
                Margin = margin
            };
        }

        /// <summary>
        /// A one-unit-high bar used as a row divider; the vertical option decides whether it sits
        /// at the centre or the bottom of its row.
        /// </summary>
        private static RoundedBox CreateSeparator(LayoutOptions verticalOptions)
        {
            return new RoundedBox
            {
                HeightRequest = 1,
                VerticalOptions = verticalOptions,
                BackgroundColor = Color.FromHex("#272727"),
                CornerRadius = 0
            };
        }

        /// <summary>
        /// Returns a transparent BoxView that turns a tap anywhere in its area into a call to
        /// handler; because it is transparent, the row's image and label stay visible beneath it.
        /// </summary>
        private static BoxView CreateTapArea(EventHandler handler)
        {
            // The handlers disable radio images, but this BoxView is a separate view, so disabling
            // them does not stop taps on the row.
            var area = new BoxView { BackgroundColor = Color.Transparent };
            var tap = new TapGestureRecognizer();
            tap.Tapped += handler;
            area.GestureRecognizers.Add(tap);
            return area;
        }

		/// <summary>
		/// Picks the next screen from two server replies. A product-price status of 1 sends
		/// ShowZeroPrice and stops; otherwise the tournament admin status chooses between
		/// ShowTournamentAdmin (status 1) and ShowTournamentMain (any other value).
		/// </summary>
		public async void InitControl()
		{

			con.ShowLoading();

			var json = await con.profileApi.checkPruductPrice(0); // ProuctPriceID = 0

			// A price status of 1 takes priority, and the admin check is then never made.
			if (json.status == 1)
			{
				// In this branch the overlay is closed before the message is sent, so subscribers
				// to ShowZeroPrice receive it after CloseLoading has been called.
				con.CloseLoading();
				Xamarin.Forms.MessagingCenter.Send<CareerMainMenu>(this, "ShowZeroPrice");
			}
			else
			{                
                // Reached only when the price check did not return status 1.
                var json1 = await con.profileApi.ShowTournamentGlobalADMIN(0);

                if (json1.status == 1)
                {
                    Xamarin.Forms.MessagingCenter.Send<CareerMainMenu>(this, "ShowTournamentAdmin");
                }
                else
                {
                    Xamarin.Forms.MessagingCenter.Send<CareerMainMenu>(this, "ShowTournamentMain");
                }
                // Here CloseLoading comes after either message, so the overlay is still up while
                // Send delivers ShowTournamentAdmin or ShowTournamentMain.
                con.CloseLoading();
			}
		}
        /// <summary>
        /// A nonzero keepIndex keeps the stored gtIndex and only refreshes the arrows. Index 0 hides
        /// the down arrow, index 2 hides the up arrow, and index 1 shows both.
        /// </summary>
        public async void UpdateGT(int gtindex = 0, int keepIndex = 0)
        {
            //gtIndex = 0 is latest, 1 is current, 2 is past 
            if (keepIndex == 0)
                gtIndex = gtindex;                       
            
            // The method has no await, so it runs to completion synchronously. Both arrows are
            // disabled first, then each is switched on or off below. UpdateGT(2) shows the down
            // arrow and hides the up arrow. An out-of-range index such as 5 matches neither test
            // and leaves both arrows shown and enabled.
            DownGT.IsEnabled = false;
            UpGT.IsEnabled = false;

            if(gtIndex == 0)
            {
                DownGT.IsEnabled = false;
                DownGT.Opacity = 0;
            }
            else
            {
                DownGT.IsEnabled = true;
                DownGT.Opacity = 1;
            }

            if (gtIndex == 2)
            {
                UpGT.IsEnabled = false;
                UpGT.Opacity = 0;
            }
            else
            {
                UpGT.IsEnabled = true;
                UpGT.Opacity = 1;
            }

        }
        /// <summary>
        /// Marks SNG selected and MTT unselected in the tournament list and shows the choice in
        /// GT_TournamentType; nothing is sent to the server.
        /// </summary>
        public async void OnGlobalSNGClick(object sender, EventArgs e)
        {
            RB_SNGGTImage.Opacity = 1;
            RB_SNGGTImage1.Opacity = 0;
            RB_MTTGTImage.Opacity = 0;
            RB_MTTGTImage1.Opacity = 1;
            GT_TournamentType.Text = "Type: SNG";
        }

        /// <summary>
        /// Does the same as OnGlobalSNGClick for MTT, marking MTT selected and SNG unselected.
        /// </summary>
        public async void OnGlobalMTTClick(object sender, EventArgs e)
        {
            RB_SNGGTImage.Opacity = 0;
            RB_SNGGTImage1.Opacity = 1;
            RB_MTTGTImage.Opacity = 1;
            RB_MTTGTImage1.Opacity = 0;
            GT_TournamentType.Text = "Type: MTT";
        }
         
        /// <summary>
        /// Only forwards the tap as a CareerMenu message; the view changes nothing itself.
        /// </summary>
        public async void OnCashIconClick(object sender, EventArgs e)
		{

			Xamarin.Forms.MessagingCenter.Send<CareerMainMenu>(this, "CareerMenu");


		}
		/// <summary>
		/// Toggles between the cash-game and tournament lists. It first calls UpdateGT with its
		/// defaults, which stores index 0, hides and disables the down arrow, and shows the up
		/// arrow.
		/// </summary>
		public async void OnCashGameChangeClick(object sender, EventArgs e)
		{

            UpdateGT();
            // Coming from the tournament list: every cash-game option goes back to unselected, MTT
            // is marked selected over SNG, and the tournament-type text and its SNG/MTT images are
            // hidden.
            if (GlobalMenu.IsVisible == true)
            {
                LobbyMenu.IsVisible = true;
                CareerAllMainMenu.IsVisible = true;
                GlobalMenu.IsVisible = false;
                RB_TexasImageLB.Opacity = 0;
                RB_TexasImageLB1.Opacity = 1;
                RB_OmahaImageLB.Opacity = 0;
                RB_OmahaImageLB1.Opacity = 1;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.Opacity = 1;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.Opacity = 1;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.Opacity = 1;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.Opacity = 1;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.Opacity = 1;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.Opacity = 1;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.Opacity = 1;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.Opacity = 1;
                RB_SNGGTImage.Opacity = 0;
				RB_SNGGTImage1.Opacity = 1;
				RB_MTTGTImage.Opacity = 1;
				RB_MTTGTImage1.Opacity = 0;

                RB_TournamentText.IsVisible = false;
                RB_SNGGTImageRG.IsVisible = false;
                RB_SNGGTImage1RG.IsVisible = false;
                RB_MTTGTImageRG.IsVisible = false;
                RB_MTTGTImage1RG.IsVisible = false;
            }
            else
            {
                // Reached whenever the tournament list is not visible. It shows that list with its
                // type text and images and hides the cash-game list.
                GlobalMenu.IsVisible = true;
                LobbyMenu.IsVisible = false;
                CareerAllMainMenu.IsVisible = true;

                RB_TournamentText.IsVisible = true;
                RB_SNGGTImageRG.IsVisible = true;
                RB_SNGGTImage1RG.IsVisible = true;
                RB_MTTGTImageRG.IsVisible = true;
                RB_MTTGTImage1RG.IsVisible = true;
            }
		}

		/// <summary>
		/// Switches the outer grid to the tournament list and shows brn_CashGameCareer; the arrow
		/// images and all selections keep their state.
		/// </summary>
		public async void OnGlobalClick(object sender, EventArgs e)
		{
			GlobalMenu.IsVisible = true;
            LobbyMenu.IsVisible = false;

            brn_CashGameCareer.IsVisible = true;

		}
		/// <summary>
		/// Performs the same three steps as OnGlobalClick.
		/// </summary>
		public async void reloadGlobal(object sender, EventArgs e)
		{
			GlobalMenu.IsVisible = true;
            LobbyMenu.IsVisible = false;

            brn_CashGameCareer.IsVisible = true;

		}

		/// <summary>
		/// Shows only the cash-game list: the tournament list is hidden.
		/// </summary>
		public async void OnLobbyClick(object sender, EventArgs e)
		{

			// Only the two list visibilities change; selections, arrows and brn_CashGameCareer
			// keep their state.
			LobbyMenu.IsVisible = true;
			GlobalMenu.IsVisible = false;

		}
        /// <summary>
        /// Selects Texas Holdem as the favourite cash game. ClubItemClicked is raised before the
        /// already-selected test, so a repeat tap still raises it but then returns without touching
        /// the images or the server.
        /// </summary>
        public async void OnCashGameTexasClick(object sender, EventArgs e)
		{
			ClubItemClicked?.Invoke("CashGameTexas");
            if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
				return;

            // Texas becomes the only selected option; every other cash-game pair is set to show
            // its unselected image.
            RB_TexasImageLB.Opacity = 1;
			RB_TexasImageLB1.Opacity = 0;
			RB_OmahaImageLB.Opacity = 0;
			RB_OmahaImageLB1.Opacity = 1;
			RB_TRIT.Opacity = 0;
			RB_TRIT1.Opacity = 1;

			RB_ORIT.Opacity = 0;
			RB_ORIT1.Opacity = 1;
			RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            // App.Favlist[0] is written before the request, so the list must already hold an
            // entry. The local FavName is TexasX while TexasX- is sent; the PLO handlers test for
            // both spellings.
            App.Favlist[0].FavName = "TexasX";
            App.Favlist[0].FavNameClone = "Texasx"; 

			con.ShowLoading();

			// Unlike the RIT and PLO handlers, this request is not gated on
			// IConnectiviy.IsInternet().
			var jsonFavor = await con.profileApi.SetCOBO("TexasX-","Texasx","Q","Q");

			// Status 1 writes the same pair again. Any other status leaves the values set before
			// the call in place, so local state is not rolled back.
			if (jsonFavor.status == 1)
			{
                App.Favlist[0].FavName = "TexasX";
				App.Favlist[0].FavNameClone = "Texasx";
			}


			con.CloseLoading();
		}
        /// <summary>
        /// Selects Omaha. While Texas is selected, it also hides and disables both images of the
        /// Omaha RIT row and every PLO row, and marks Texas RIT selected; from any other state
        /// those rows are left as they are.
        /// </summary>
        public async void OnCashGameOmahaClick(object sender, EventArgs e)
		{
			// As in the Texas handler, the event fires before the already-selected return.
			ClubItemClicked?.Invoke("CashGameOmaha");
            if (RB_OmahaImageLB.Opacity == 1 && RB_OmahaImageLB1.Opacity == 0)
				return;
            else if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{
				// Worked case: with Texas selected, a tap here ends with Texas unselected, Omaha
				// selected, Texas RIT selected, and the rows from Omaha RIT to PLO7 RIT showing no
				// image at all.
				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;
				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;
				RB_TRIT.Opacity = 1;
				RB_TRIT1.Opacity = 0;
			}
            // Runs on both paths and switches only the Texas and Omaha pairs.
            RB_OmahaImageLB.Opacity = 1;
			RB_OmahaImageLB1.Opacity = 0;
			RB_TexasImageLB.Opacity = 0;
			RB_TexasImageLB1.Opacity = 1;

            App.Favlist[0].FavName = "Omaha-";
			App.Favlist[0].FavNameClone = "Omaha";

			// As with Texas, the request is made without a connectivity check.
			con.ShowLoading();

            var jsonFavor = await con.profileApi.SetCOBO("Omaha-", "Omaha", "Q", "Q");

			if (jsonFavor.status == 1)
			{
                App.Favlist[0].FavName = "Omaha-";
				App.Favlist[0].FavNameClone = "Omaha";
			}


			con.CloseLoading();
		}
        /// <summary>
        /// Selects Texas RIT, except while Texas is selected. In that case Omaha RIT is hidden and
        /// disabled, Texas RIT is shown selected but disabled, and the handler returns with no
        /// favourite change and no request.
        /// </summary>
        public async void OnCashGameTexasRITClick(object sender, EventArgs e)
		{
			ClubItemClicked?.Invoke("CashGameTexasRTI");
            if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{
				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;


				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 1;

				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;
			}
			else if (RB_TRIT.Opacity == 1 && RB_TRIT1.Opacity == 0)
				return;
            // From here Texas RIT is the only selected option among the RIT and PLO rows; the
            // Texas and Omaha pairs keep their state.
            RB_TRIT.Opacity = 1;
			RB_TRIT1.Opacity = 0;

			RB_ORIT.Opacity = 0;
			RB_ORIT1.Opacity = 1;

			RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            // TexasX- is one of the two values the PLO handlers test, so once this is stored,
            // later PLO taps stop at their TexasX branch.
            App.Favlist[0].FavName = "TexasX-";
            App.Favlist[0].FavNameClone = "TexasRITx";

			// Without a connection, the favourite changes locally only, with no overlay and no
			// request.
			if (DependencyService.Get<IConnectiviy>().IsInternet())
			{
				con.ShowLoading();

                var jsonFavor = await con.profileApi.SetCOBO("TexasX-" , "TexasRITx", "Q", "Q");

				if (jsonFavor.status == 1)
				{
                    App.Favlist[0].FavName = "TexasX-";
                    App.Favlist[0].FavNameClone = "TexasRITx";
				}
				con.CloseLoading();
			}
		}
        /// <summary>
        /// Mirrors OnCashGameTexasRITClick with the Texas RIT and Omaha RIT rows swapped. It stores
        /// FavName Omaha-, so later PLO taps are not stopped by their TexasX test.
        /// </summary>
        public async void OnCashGameOmahaRITClick(object sender, EventArgs e)
		{
			ClubItemClicked?.Invoke("CashGameOmahaRTI");

			if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{
				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;


				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 1;

				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;

				return;
			}
			else if (RB_ORIT.Opacity == 1 && RB_ORIT1.Opacity == 0)
				return;
            RB_ORIT.Opacity = 1;
			RB_ORIT1.Opacity = 0;

			RB_TRIT.Opacity = 0;
			RB_TRIT1.Opacity = 1;

			RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            App.Favlist[0].FavName = "Omaha-";
            App.Favlist[0].FavNameClone = "OmahaRIT";


			// The same connectivity gate applies: offline, only App.Favlist[0] changes.
			if (DependencyService.Get<IConnectiviy>().IsInternet())
			{
				con.ShowLoading();

                var jsonFavor = await con.profileApi.SetCOBO("Omaha-" , "OmahaRIT","Q", "Q");

				if (jsonFavor.status == 1)
				{
                    App.Favlist[0].FavName = "Omaha-";
                    App.Favlist[0].FavNameClone = "OmahaRIT";
				}

				con.CloseLoading();
			}

		}
        /// <summary>
        /// Selects PLO5 through three gates. A selected Texas hides and disables every row from
        /// Texas RIT to PLO7 RIT and returns; an already-selected PLO5 returns; and a favourite of
        /// TexasX or TexasX- stops before anything is saved.
        /// </summary>
        public async void OnCashGameOmaha5CardClick(object sender, EventArgs e)
		{
			ClubItemClicked?.Invoke("CashGameOmaha5Card");
			if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{

				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;
				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;

				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;

				return;

			}
            else if (RB_O5Card.Opacity == 1 && RB_O5Card1.Opacity == 0)
				return;

            // Marks PLO5 selected and every other PLO row unselected, and also switches the RIT
            // indicator to Omaha RIT over Texas RIT.
            RB_O5Card.Opacity = 1;
			RB_O5Card1.Opacity = 0;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            RB_ORIT.Opacity = 1;
			RB_ORIT1.Opacity = 0;
			RB_TRIT.Opacity = 0;
			RB_TRIT1.Opacity = 1;

			// Worked case: after Texas RIT was saved, FavName is TexasX-. This branch then hides
			// and disables PLO5, PLO5 RIT and Texas RIT, leaves Omaha RIT shown selected and
			// returns, so App.Favlist[0] and the server keep the Texas RIT choice.
			if (App.Favlist[0].FavName == "TexasX" || App.Favlist[0].FavName == "TexasX-")
			{
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
                RB_ORIT5Card1.Opacity = 0;
				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;
			}
            RB_O5Card.Opacity = 1;
			RB_O5Card1.Opacity = 0;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            // Both names are written locally first; with a connection, SetCOBO sends the same
            // pair.
            App.Favlist[0].FavName = "Omaha=O5-";
            App.Favlist[0].FavNameClone = "Omaha5";

			if (DependencyService.Get<IConnectiviy>().IsInternet())
			{
				con.ShowLoading();

                var jsonFavor = await con.profileApi.SetCOBO("Omaha=O5-" , "Omaha5","Q", "Q");

				if (jsonFavor.status == 1)
				{
                    App.Favlist[0].FavName = "Omaha=O5-";
                    App.Favlist[0].FavNameClone = "Omaha5";
				}

				con.CloseLoading();
			}

		}
        /// <summary>
        /// Applies the same three gates as OnCashGameOmaha5CardClick, for the PLO5 RIT row; a saved
        /// choice becomes Omaha=O5RIT- with Omaha5RIT.
        /// </summary>
        public async void OnCashGameOmahaRIT5CardClick(object sender, EventArgs e)
		{
			ClubItemClicked?.Invoke("CashGameOmahaRIT5Card");
			if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{

				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;
				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;

				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;

				return;

			}
			else if (RB_ORIT5Card.Opacity == 1 && RB_ORIT5Card1.Opacity == 0)
				return;

            RB_ORIT5Card.Opacity = 1;
			RB_ORIT5Card1.Opacity = 0;
			RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            RB_ORIT.Opacity = 1;
			RB_ORIT1.Opacity = 0;
			RB_TRIT.Opacity = 0;
			RB_TRIT1.Opacity = 1;

			// Hides the same three pairs as the PLO5 handler does: PLO5, PLO5 RIT and Texas RIT.
			if (App.Favlist[0].FavName == "TexasX" || App.Favlist[0].FavName == "TexasX-")
			{

				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;
				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;
			}

            RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 1;
			RB_ORIT5Card1.Opacity = 0;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

			// Reached only when FavName was neither TexasX nor TexasX-, for example Omaha- after
			// an Omaha or Omaha RIT choice.
			App.Favlist[0].FavName = "Omaha=O5RIT-";
            App.Favlist[0].FavNameClone = "Omaha5RIT";

			if (DependencyService.Get<IConnectiviy>().IsInternet())
			{
				con.ShowLoading();

                var jsonFavor = await con.profileApi.SetCOBO("Omaha=O5RIT-" , "Omaha5RIT", "Q", "Q");

				if (jsonFavor.status == 1)
				{
                    App.Favlist[0].FavName = "Omaha=O5RIT-";
                    App.Favlist[0].FavNameClone = "Omaha5RIT";
				}

				con.CloseLoading();
			}

		}
		/// <summary>
		/// Applies the same three gates as the PLO5 handler, for the PLO6 row.
		/// </summary>
		public async void OnCashGameOmaha6CardClick(object sender, EventArgs e)
		{
			ClubItemClicked?.Invoke("CashGameOmaha6Card");
			if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{

				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;

				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;

				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;

			}
            else if (RB_O6Card.Opacity == 1 && RB_O6Card1.Opacity == 0)
                return;

            RB_O6Card.Opacity = 1;
			RB_O6Card1.Opacity = 0;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;
			RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;

            RB_ORIT.Opacity = 1;
			RB_ORIT1.Opacity = 0;
			RB_TRIT.Opacity = 0;
			RB_TRIT1.Opacity = 1;

			// Unlike the PLO5 handlers, this branch hides every PLO row except PLO6, plus Texas
			// RIT, so PLO6 and Omaha RIT remain shown as selected.
			if (App.Favlist[0].FavName == "TexasX" || App.Favlist[0].FavName == "TexasX-")
			{

				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;
			}
            RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 1;
			RB_O6Card1.Opacity = 0;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            // A saved choice becomes Omaha=O6- with Omaha6.
            App.Favlist[0].FavName = "Omaha=O6-";
            App.Favlist[0].FavNameClone = "Omaha6";

			if (DependencyService.Get<IConnectiviy>().IsInternet())
			{
				con.ShowLoading();

                var jsonFavor = await con.profileApi.SetCOBO("Omaha=O6-","Omaha6","Q", "Q");

				if (jsonFavor.status == 1)
				{
                    App.Favlist[0].FavName = "Omaha=O6-";
                    App.Favlist[0].FavNameClone = "Omaha6";
				}

				con.CloseLoading();
			}

		}
		/// <summary>
		/// Applies the same three gates, for the PLO6 RIT row.
		/// </summary>
		public async void OnCashGameOmahaRIT6CardClick(object sender, EventArgs e)
		{
			ClubItemClicked?.Invoke("CashGameOmahaRIT6Card");
			if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{

				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;

				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;

				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;

			}
			else if (RB_ORIT6Card.Opacity == 1 && RB_ORIT6Card1.Opacity == 0)
				return;

            RB_ORIT6Card.Opacity = 1;
			RB_ORIT6Card1.Opacity = 0;

			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;
			RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;

            RB_ORIT.Opacity = 1;
			RB_ORIT1.Opacity = 0;
			RB_TRIT.Opacity = 0;
			RB_TRIT1.Opacity = 1;

			// Hides PLO6, PLO5, PLO5 RIT, PLO7, PLO7 RIT and Texas RIT. For PLO6 RIT it sets only
			// the base image to 0, but the partner image was already set to 0 by the selection
			// above, so that row also shows nothing.
			if (App.Favlist[0].FavName == "TexasX" || App.Favlist[0].FavName == "TexasX-")
			{
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;
				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;
				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;
			}
            RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 1;
			RB_ORIT6Card1.Opacity = 0;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            // A saved choice becomes Omaha=O6RIT- with Omaha6RIT.
            App.Favlist[0].FavName = "Omaha=O6RIT-";
            App.Favlist[0].FavNameClone = "Omaha6RIT";

			if (DependencyService.Get<IConnectiviy>().IsInternet())
			{
				con.ShowLoading();

                var jsonFavor = await con.profileApi.SetCOBO("Omaha=O6RIT-","Omaha6RIT", "Q", "Q");

				if (jsonFavor.status == 1)
				{
                    App.Favlist[0].FavName = "Omaha=O6RIT-";
                    App.Favlist[0].FavNameClone = "Omaha6RIT";
				}
				con.CloseLoading();
			}

		}
		/// <summary>
		/// Applies the same three gates, for the PLO7 row.
		/// </summary>
		public async void OnCashGameOmaha7CardClick(object sender, EventArgs e)
		{
			ClubItemClicked?.Invoke("CashGameOmaha7Card");
			if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{

				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;

				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;

				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;

			}
			else if (RB_O7Card.Opacity == 1 && RB_O7Card1.Opacity == 0)
				return;

            RB_O7Card.Opacity = 1;
			RB_O7Card1.Opacity = 0;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;

            RB_ORIT.Opacity = 1;
			RB_ORIT1.Opacity = 0;
			RB_TRIT.Opacity = 0;
			RB_TRIT1.Opacity = 1;

			// Hides every PLO row except PLO7, plus Texas RIT, leaving PLO7 and Omaha RIT shown as
			// selected.
			if (App.Favlist[0].FavName == "TexasX" || App.Favlist[0].FavName == "TexasX-")
			{

				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;
				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;
			}
            RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 1;
			RB_O7Card1.Opacity = 0;
			RB_ORIT7Card.Opacity = 0;
			RB_ORIT7Card1.Opacity = 1;

            // A saved choice becomes Omaha=O7- with Omaha7.
            App.Favlist[0].FavName = "Omaha=O7-";
            App.Favlist[0].FavNameClone = "Omaha7";

			if (DependencyService.Get<IConnectiviy>().IsInternet())
			{
				con.ShowLoading();

                var jsonFavor = await con.profileApi.SetCOBO("Omaha=O7-","Omaha7", "Q", "Q");

				if (jsonFavor.status == 1)
				{
                    App.Favlist[0].FavName = "Omaha=O7-";
                    App.Favlist[0].FavNameClone = "Omaha7";
				}

				con.CloseLoading();
			}

		}
		/// <summary>
		/// Applies the same three gates, for the PLO7 RIT row. Unlike the other cash-game handlers,
		/// it raises no ClubItemClicked event before its checks.
		/// </summary>
		public async void OnCashGameOmahaRIT7CardClick(object sender, EventArgs e)
		{
			if (RB_TexasImageLB.Opacity == 1 && RB_TexasImageLB1.Opacity == 0)
			{

				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_ORIT7Card.IsEnabled = false;
				RB_ORIT7Card.Opacity = 0;
				RB_ORIT7Card1.IsEnabled = false;
				RB_ORIT7Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;

				RB_ORIT.IsEnabled = false;
				RB_ORIT.Opacity = 0;
				RB_ORIT1.IsEnabled = false;
				RB_ORIT1.Opacity = 0;

				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;

			}
			else if (RB_ORIT7Card.Opacity == 1 && RB_ORIT7Card1.Opacity == 0)
				return;

            RB_ORIT7Card.Opacity = 1;
			RB_ORIT7Card1.Opacity = 0;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;

            RB_ORIT.Opacity = 1;
			RB_ORIT1.Opacity = 0;
			RB_TRIT.Opacity = 0;
			RB_TRIT1.Opacity = 1;

			// Hides every PLO row except PLO7 RIT, plus Texas RIT, leaving PLO7 RIT and Omaha RIT
			// shown as selected.
			if (App.Favlist[0].FavName == "TexasX" || App.Favlist[0].FavName == "TexasX-")
			{

				RB_O5Card.IsEnabled = false;
				RB_O5Card.Opacity = 0;
				RB_O5Card1.IsEnabled = false;
				RB_O5Card1.Opacity = 0;
				RB_ORIT5Card.IsEnabled = false;
				RB_ORIT5Card.Opacity = 0;
				RB_ORIT5Card1.IsEnabled = false;
				RB_ORIT5Card1.Opacity = 0;
				RB_O6Card.IsEnabled = false;
				RB_O6Card.Opacity = 0;
				RB_O6Card1.IsEnabled = false;
				RB_O6Card1.Opacity = 0;
				RB_ORIT6Card.IsEnabled = false;
				RB_ORIT6Card.Opacity = 0;
				RB_ORIT6Card1.IsEnabled = false;
				RB_ORIT6Card1.Opacity = 0;
				RB_O7Card.IsEnabled = false;
				RB_O7Card.Opacity = 0;
				RB_O7Card1.IsEnabled = false;
				RB_O7Card1.Opacity = 0;
				RB_TRIT.IsEnabled = false;
				RB_TRIT.Opacity = 0;
				RB_TRIT1.IsEnabled = false;
				RB_TRIT1.Opacity = 0;

				return;
			}
            RB_O5Card.Opacity = 0;
			RB_O5Card1.Opacity = 1;
			RB_ORIT5Card.Opacity = 0;
			RB_ORIT5Card1.Opacity = 1;
			RB_O6Card.Opacity = 0;
			RB_O6Card1.Opacity = 1;
			RB_ORIT6Card.Opacity = 0;
			RB_ORIT6Card1.Opacity = 1;
			RB_O7Card.Opacity = 0;
			RB_O7Card1.Opacity = 1;
			RB_ORIT7Card.Opacity = 1;
			RB_ORIT7Card1.Opacity = 0;

            App.Favlist[0].FavName = "Omaha=O7RIT-";
            App.Favlist[0].FavNameClone = "Omaha7RIT";

			// Offline, the Omaha=O7RIT- choice stays local only.
			if (DependencyService.Get<IConnectiviy>().IsInternet())
			{
				con.ShowLoading();

				var jsonFavor = await con.profileApi.SetCOBO("Omaha=O7RIT-" , "Omaha7RIT", "Q", "Q");

				if (jsonFavor.status == 1)
				{
					App.Favlist[0].FavName = "Omaha=O7RIT-";
					App.Favlist[0].FavNameClone = "Omaha7RIT";
				}
				con.CloseLoading();
			}

		}
		/// <summary>
		/// Clears FunctionProfile.BackgroundReversed before sending OpenHallMenu, so the flag is
		/// already false when subscribers receive the message.
		/// </summary>
		public async void OnLobbyTornamentMenu(object sender, EventArgs e)
		{

			FunctionProfile.BackgroundReversed = false;
			Xamarin.Forms.MessagingCenter.Send<CareerMainMenu>(this, "OpenHallMenu");
		}
    }
}
