/*
 * Loads the signed-in player's tournament table details from the server when the page appears,
 * binds them to the page, and then pushes a TournamentTables view onto the host page's navigation.
 * OnAppearing starts GetTableDetailsAsync, which awaits GetGameInfoAsync. That method shows a
 * spinner, stores the reply in Tabledetails and, for StatusId 1, queues an open on the main
 * thread. Both open paths check CloseCallrequested (set by the back button, cleared on
 * disappearing) and the shared Common.OpeningPopup flag, so a back press stops a pending open. A
 * nested class builds, in code, a two-row grid cell showing one table's details.
 */
using System;
using torvivex.CustomViews;
using torvivex.ModelClasses;
using torvivex.Services.Api;
using torvivex.Services.IRepository;
using torvivex.UtilityClasses;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace torvivex.Views.GlobalTournaments
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TournamentGameDetails : ContentPage, IDisposable
    {
        #region Setter Getter

        /// <summary>
        /// Starts as an empty instance, is replaced by each GetGameInfoAsync reply and is null
        /// after an empty or failed load; its fields feed both the page binding and the
        /// TournamentTables constructor.
        /// </summary>
        TableDetailsResponce Tabledetails = new TableDetailsResponce();
        APIServices apiService = null;
        UserInformation _userdetails;
        /// <summary>
        /// Sent to the server with the player id and passed on unchanged to TournamentTables.
        /// </summary>
        bool IsPlayerSeated;
        private double flowListViewHeight;
        /// <summary>
        /// TSeatNo and ByPlayerSeatNo are not read here except to be forwarded to TournamentTables.
        /// </summary>
        int TSeatNo;
        int ByPlayerSeatNo;
        string NumberOfChips;
        Page HostPage;
        #endregion


        /// <summary>
        /// _HostPage supplies the Navigation used to push the table view, so it must not be null when
        /// the load finishes.
        /// </summary>
        public TournamentGameDetails (bool _IsPlayerSeated, int _TSeatNo, int _ByPlayerSeatNo, string _NumberOfChip, Page _HostPage)
		{
            try
            {
                InitializeComponent();
                // The constructor only stores values; no loading happens until OnAppearing.
                IsPlayerSeated = _IsPlayerSeated;
                TSeatNo = _TSeatNo;
                ByPlayerSeatNo = _ByPlayerSeatNo;
                NumberOfChips = _NumberOfChip;
                HostPage = _HostPage;
            }catch(Exception ex)
            {
                
            }

           
        }

        /// <summary>
        /// Runs on every appearance, so returning to this page fetches the details again and can
        /// open the table view again.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            apiService = new APIServices();
            // Must be set before GetTableDetailsAsync runs, because the request reads the player
            // id from it.
            _userdetails = UserInformation.GetUserInfoInstance;
            // Not awaited, so OnAppearing returns while the request is still running.
            GetTableDetailsAsync();
        }

        /// <summary>
        /// Returning true tells Xamarin.Forms the press was handled, so the page is not popped; the
        /// flag only cancels an open that has not happened yet.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                CloseCallrequested = true;
                PlaySoundLocally.PlaySound(ButtonClick);
                return true;
            }
            catch (Exception _ex)
            {

                return false;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Cleared so that the next appearance of the page can open the table view again.
            CloseCallrequested=false;
        }

        /// <summary>
        /// Shared between the back button handler and both open paths in the load methods.
        /// </summary>
        bool CloseCallrequested =false;
        /// <summary>
        /// Declared async void because OnAppearing calls it without awaiting; the binding and open
        /// below run only after the fetch completes.
        /// </summary>
        async void GetTableDetailsAsync()
        {
            await GetGameInfoAsync();
            // GetGameInfoAsync sets Tabledetails to null when the server gives nothing or the call
            // throws.
            if (Tabledetails == null)
                return;
            BindingContext = Tabledetails;
            // Wraps the player list in a CellModel, the form TournamentTables takes for its
            // players.
            var Players = new CellModel
            {
                CellItems = Tabledetails.PlayerDetails
            };
            
            // Opens the table view after GetGameInfoAsync has returned, unless back was pressed or
            // the callback in GetGameInfoAsync (StatusId 1) has already opened it.
            if(!CloseCallrequested && !Common.OpeningPopup)
            {
                // Takes the count before the first hyphen: text "5 - 9" becomes "5-9", then "5",
                // which ToInt converts.
                int RunningPlayerCount = Tabledetails.RunningPlayerCount.Replace(" ","").Split('-')[0].ToInt();
                // Uses the host page's Navigation rather than this page's, so HostPage must still
                // be set.
                Common.OpenFixedPopupWithPushAnimation(new TournamentTables(Tabledetails.TableID,RunningPlayerCount,IsPlayerSeated, Players, TSeatNo, ByPlayerSeatNo,Tabledetails.CurrentLevel,Tabledetails.NextLevel, Tabledetails.SmallBlind, Tabledetails.BigBlind, Tabledetails.Cnt), Common.PushAnimationPage.GameDetails_Table , HostPage.Navigation);
            }
        }

        /// <summary>
        /// Fills Tabledetails for GetTableDetailsAsync and may itself start the table view when the
        /// server reports StatusId 1.
        /// </summary>
        private async System.Threading.Tasks.Task GetGameInfoAsync()
        {
            try
            {
                // Shows the spinner for the length of the server call.
                ProcessingRequests.IsVisible = true;
                Tabledetails = await new CallApis().GetTableDetails(_userdetails.Player.PlayerId, IsPlayerSeated); ;
                // The spinner is hidden here on success, and by the catch below when the call
                // throws.
                ProcessingRequests.IsVisible = false;
                if (Tabledetails!=null)
                {
                    // For any other status, opening is left to GetTableDetailsAsync after this
                    // method returns.
                    if (Tabledetails.StatusId == 1)
                    {
                        if (!Common.OpeningPopup)
                        {
                            // The open is queued and its task discarded, so this method returns
                            // without waiting for it and GetTableDetailsAsync continues at once.
                            _ = System.Threading.Tasks.Task.Run(async () =>
                            {
                                await Device.InvokeOnMainThreadAsync(async () =>
                                {
                                    try
                                    {
                                        // Checked again inside the main-thread callback because
                                        // the back button may have been pressed between the server
                                        // reply and this callback running, or the table view
                                        // opened meanwhile.
                                        if (!CloseCallrequested && !Common.OpeningPopup)
                                        {
                                            // Set before the view is built so that the check in
                                            // GetTableDetailsAsync, and any other code checking
                                            // it, skips a second open.
                                            Common.OpeningPopup = true;
                                            var Players = new CellModel
                                            {
                                                CellItems = Tabledetails.PlayerDetails
                                            };
                                            // Same parsing as in GetTableDetailsAsync: the part
                                            // before the first hyphen, with spaces removed,
                                            // becomes the running count.
                                            int RunningPlayerCount = Tabledetails.RunningPlayerCount.Replace(" ", "").Split('-')[0].ToInt();
                                            Common.OpenFixedPopupWithPushAnimation(new TournamentTables(Tabledetails.TableID, RunningPlayerCount,IsPlayerSeated, Players, TSeatNo, ByPlayerSeatNo, Tabledetails.CurrentLevel, Tabledetails.NextLevel, Tabledetails.SmallBlind, Tabledetails.BigBlind, Tabledetails.Cnt), Common.PushAnimationPage.GameDetails_Table, HostPage.Navigation);
                                        }
                                    }
                                    catch { }
                                });
                            });
                        }
                    }
                }
            }
            catch (Exception _ex)
            {
                ModCommon.TraceLog("Error TournamentGameDetails GetGameInfoAsync " + _ex.Message);
                // Nulling the result makes GetTableDetailsAsync return without binding or opening
                // anything.
                Tabledetails = null;
                ProcessingRequests.IsVisible = false;
            }
        }

        /// <summary>
        /// Builds the visual for one table row in code; the bindings resolve against each item's
        /// BindingContext by property name.
        /// </summary>
        private sealed class TableCellTemplate
        {
            internal object LoadDataTemplate()
            {
                // The ten star columns total 105 units, so column 1 gets 25/105 of the width;
                // nothing is placed in the two 2-unit edge columns.
                var grid = new Grid
                {
                    ColumnSpacing = 0,
                    RowSpacing = 0,
                    BackgroundColor = Color.FromHex("#212121"),
                    Margin = new Thickness(0, 4, 0, 4),
                    Padding = new Thickness(0),
                    ColumnDefinitions = {

                         new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(8, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(20, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(5, GridUnitType.Star) },
                         new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) }

                     },
                    RowDefinitions = new RowDefinitionCollection { new RowDefinition { Height = AnimationCLS.RowHeight70PX }, new RowDefinition { Height = AnimationCLS.RowHeight70PX } }
                };

                var tableImage = new Image {
                  Source="Tournamenttable",
                  HorizontalOptions=LayoutOptions.CenterAndExpand,
                  VerticalOptions=LayoutOptions.CenterAndExpand
                };
                // Grid.Children.Add takes left, right, top, bottom with right and bottom
                // exclusive, so 1, 2, 0, 2 means column 1 across both rows.
                grid.Children.Add(tableImage, 1, 2, 0, 2);

                var seatedImage = new Image {
                  Source="RunningTurney",
                  HorizontalOptions=LayoutOptions.End,
                  VerticalOptions=LayoutOptions.Start,
                  WidthRequest = AnimationCLS.Radiobtn1Width,
                  HeightRequest = AnimationCLS.Radiobtn1Height
                };
                // Shown only when the bound item's IsPlayerSeated is true.
                seatedImage.SetBinding(VisualElement.IsVisibleProperty, "IsPlayerSeated");
                // Shares the table image's cell; added later, so it draws over it, aligned to the
                // top right.
                grid.Children.Add(seatedImage, 1, 2, 0, 2);

                var tableIdLabel = new Label {
                  FontSize=App.DefaultFontSize10,
                  TextColor=Color.White,
                  VerticalTextAlignment=TextAlignment.Center,
                  HorizontalTextAlignment=TextAlignment.Center,
                  Margin=new Thickness(3,0,0,5)
                };
                tableIdLabel.SetBinding(Label.TextProperty, "TableID");
                // Third view in the same cell, so the table id is drawn on top of both images.
                grid.Children.Add(tableIdLabel, 1, 2, 0, 2);

                var profileImage = new Image {
                  Source= "ProfileTourney",
                  HeightRequest=AnimationCLS.TUserIconHeight,
                  WidthRequest=AnimationCLS.TUserIconWidth,
                  HorizontalOptions=LayoutOptions.StartAndExpand,
                  VerticalOptions=LayoutOptions.CenterAndExpand
                };
                grid.Children.Add(profileImage, 2, 3, 0, 2);

                var countLabel = new Label {
                  FontSize=App.DefaultFontSize14,
                  TextColor=Color.White,
                  VerticalTextAlignment=TextAlignment.Center,
                  HorizontalTextAlignment=TextAlignment.Start,
                  Margin=new Thickness(4,0,0,0)
                };
                countLabel.SetBinding(Label.TextProperty, "Cnt");
                // Spans columns 3 and 4, beside the profile icon.
                grid.Children.Add(countLabel, 3, 5, 0, 2);

                var chipImage = new Image {
                  Source= "chip",
                  HeightRequest=AnimationCLS.CommonIconHeight,
                  WidthRequest=AnimationCLS.CommonIconWidth,
                  HorizontalOptions=LayoutOptions.CenterAndExpand,
                  VerticalOptions=LayoutOptions.CenterAndExpand,
                  Margin=new Thickness(0,2,0,-2)
                };
                // Top row only, so the chip icon sits beside the chip count.
                grid.Children.Add(chipImage, 5, 6, 0, 1);

                var chipsLabel = new Label {
                  FontSize=App.DefaultFontSize14,
                  TextColor=Color.White,
                  VerticalTextAlignment=TextAlignment.Center,
                  HorizontalTextAlignment=TextAlignment.Start,
                  Margin=new Thickness(4,2,0,-2),
                  LineBreakMode=LineBreakMode.NoWrap
                };
                chipsLabel.SetBinding(Label.TextProperty, "TTChips");
                // Columns 6 and 7 of the top row; NoWrap keeps the chip text on one line.
                grid.Children.Add(chipsLabel, 6, 8, 0, 1);

                var levelLabel = new Label {
                  FontSize=App.DefaultFontSize14,
                  TextColor=Color.White,
                  VerticalTextAlignment=TextAlignment.Center,
                  HorizontalTextAlignment=TextAlignment.Start,
                  Margin=new Thickness(4,-2,0,2),
                  LineBreakMode=LineBreakMode.NoWrap
                };
                levelLabel.SetBinding(Label.TextProperty, "CurrentLevel");
                // Bottom row across columns 5 to 7, under the chip icon and chip count.
                grid.Children.Add(levelLabel, 5, 8, 1, 2);

                var arrowImage = new Image {
                  VerticalOptions=LayoutOptions.Center,
                  HorizontalOptions=LayoutOptions.Center,
                  Source="IconrightArrow",
                  HeightRequest=AnimationCLS.RArrowHeight,
                  WidthRequest=AnimationCLS.RArrowWidth
                };
                // Column 8, across both rows, right of the text columns.
                grid.Children.Add(arrowImage, 8, 9, 0, 2);

                // Returned as object, the type a Xamarin.Forms DataTemplate's Func<object> factory
                // produces; the grid becomes the ripple cell's view.
                return new torvivex.NativeControls.RippleViewCell()
                {
                    View = grid
                };
            }
        }
}
}
