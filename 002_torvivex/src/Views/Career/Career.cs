/*
 * Builds a black page with a four-column header grid stacked above a list whose rows come from a
 * nested row template. Each time the page appears, it sends a filter with the current skin id and
 * the user's email (as nickname) to GetCareerReport. The deserialized result then becomes the
 * list's rows. Errors are only traced, so the previous rows stay on screen.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using torvivex.Models;
using torvivex.UtilityClasses;
using torvivex.WebCall;
using Xamarin.Forms;

namespace torvivex.Views.Career
{
    /// <summary>
    /// The player's career report: a row per session (date, session id, hands, balance coloured
    /// by its sign) from the server's GetCareerReport, loaded each time the page appears.
    /// </summary>
    public partial class Career : ContentPage
    {
        ListView CareerReportList;

        public Career()
        {
            Title = "Career";
            BackgroundColor = Color.Black;
            // Registered under these keys in the page resources so that bindings can find the
            // converters by key.
            Resources.Add("ReportDateAndTime", new ReportDateAndTime());
            Resources.Add("ReportChipsColor", new ReportChipsColor());

            var HeaderGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, BackgroundColor = Color.FromHex("#313131") };
            string[] Headers = { "Date", "Session", "Hands", "Balance" };
            for (int i = 0; i < Headers.Length; i++)
            {
                // Each column gets 25 star units, so the four headers split the width equally.
                HeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
                var HeaderLabel = new Label { Text = Headers[i], TextColor = Color.FromHex("#B9B9B9"), HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center, FontSize = App.DefaultFontSize14 };
                Grid.SetColumn(HeaderLabel, i);
                HeaderGrid.Children.Add(HeaderLabel);
            }

            CareerReportList = new ListView
            {
                BackgroundColor = Color.Transparent,
                SelectionMode = ListViewSelectionMode.None,
                HasUnevenRows = true,
                SeparatorColor = Color.FromHex("#272727")
            };
            var ReportRowLoader = new CareerReportRowTemplate();
            var ReportRowTemplate = new DataTemplate(ReportRowLoader.LoadDataTemplate);
            // Set after the DataTemplate wraps the loader but before the template is assigned to
            // the list, so the values exist before any row is built.
            ReportRowLoader.parentValues = new object[] { ReportRowTemplate, CareerReportList, this };
            CareerReportList.ItemTemplate = ReportRowTemplate;

            Content = new StackLayout { Spacing = 0, Children = { HeaderGrid, CareerReportList } };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing is async void, so LoadCareerReport catches every exception itself. The
            // report reloads on every appearance.
            await LoadCareerReport();
        }

        /// <summary>
        /// On failure the list keeps what it showed.
        /// </summary>
        async Task LoadCareerReport()
        {
            try
            {
                CommonFilter ObjCommonFilter = new CommonFilter();
                ObjCommonFilter.SkinId = App.objMainUserViewModel.SkinID;
                ObjCommonFilter.Nickname = App.objMainUserViewModel.UserEmail;
                string res = await WebServiceCall.GetDataFromAPI("GetCareerReport", ObjCommonFilter);
                // A JSON null response deserializes to null and leaves the list empty.
                CareerReportList.ItemsSource = JsonConvert.DeserializeObject<List<CareerReport>>(res);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Career LoadCareerReport " + ex.Message);
            }
        }

        private sealed partial class CareerReportRowTemplate
        {
            /// <summary>
            /// Holds, in order, the row DataTemplate, the ListView and the page, as set in the
            /// constructor.
            /// </summary>
            internal object[] parentValues;
        }
    }
}
