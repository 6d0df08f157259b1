/*
 * Builds one row cell of the career report: a one-row grid of four columns with centered labels
 * bound to the row item's StartDate, Sessionid, HandsCount and Balance. The date text and the
 * balance colour go through converters that FindConverter looks up by resource key, first on the
 * elements in parentValues and then in the application's resources, so LoadDataTemplate works only
 * when those keys are registered somewhere on that path.
 */
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using torvivex.NativeControls;
using torvivex.UtilityClasses;

namespace torvivex.Views.Career
{
	public partial class Career : ContentPage
	{
		private sealed partial class CareerReportRowTemplate
		{
			/// <summary>
			/// Returns a NativeViewCell whose View is the grid; the labels hold only bindings, so
			/// their text comes from whatever item becomes the cell's BindingContext.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var grid = new Grid
				{
					RowSpacing = 0,
					ColumnSpacing = 0,
					Padding = new Thickness(0)
				};
				// Four columns of 25 star each split the width into equal quarters; only the ratio
				// counts.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25, GridUnitType.Star) });
				grid.RowDefinitions.Add(new RowDefinition { Height = AnimationCLS.CareerRepoRowHeight });

				var startDateLabel = new Label
				{
					TextColor = Color.White,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = App.DefaultFontSize12
				};
				// The "Date" parameter is handed to the ReportDateAndTime converter along with the
				// StartDate value.
				startDateLabel.SetBinding(Label.TextProperty, new Binding("StartDate", converter: FindConverter("ReportDateAndTime"), converterParameter: "Date"));
				Grid.SetRow(startDateLabel, 0);
				Grid.SetColumn(startDateLabel, 0);
				grid.Children.Add(startDateLabel);

				var sessionLabel = new Label
				{
					TextColor = Color.White,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = App.DefaultFontSize12
				};
				sessionLabel.SetBinding(Label.TextProperty, new Binding("Sessionid"));
				Grid.SetRow(sessionLabel, 0);
				Grid.SetColumn(sessionLabel, 1);
				grid.Children.Add(sessionLabel);

				var handsLabel = new Label
				{
					TextColor = Color.White,
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = App.DefaultFontSize14
				};
				handsLabel.SetBinding(Label.TextProperty, new Binding("HandsCount"));
				Grid.SetRow(handsLabel, 0);
				Grid.SetColumn(handsLabel, 2);
				grid.Children.Add(handsLabel);

				var balanceLabel = new Label
				{
					HorizontalTextAlignment = TextAlignment.Center,
					VerticalTextAlignment = TextAlignment.Center,
					FontSize = App.DefaultFontSize12
				};
				// "{0:n0}" groups thousands and drops decimals, e.g. 12345.6 shows as "12,346"
				// where the culture groups with commas.
				balanceLabel.SetBinding(Label.TextProperty, new Binding("Balance", stringFormat: "{0:n0}"));
				// Balance is bound a second time, through ReportChipsColor, to pick the text
				// colour; this is the only label without a fixed colour.
				balanceLabel.SetBinding(Label.TextColorProperty, new Binding("Balance", converter: FindConverter("ReportChipsColor")));
				Grid.SetRow(balanceLabel, 0);
				Grid.SetColumn(balanceLabel, 3);
				grid.Children.Add(balanceLabel);

				var cell = new NativeViewCell();
				cell.View = grid;
				return cell;
			}

			private IValueConverter FindConverter(string key)
			{
				// Elements are searched in their order and the first match wins, so a key on an
				// earlier element hides the same key further along; entries that are not
				// VisualElements are skipped.
				foreach (var parent in parentValues.OfType<VisualElement>())
				{
					if (parent.Resources != null && parent.Resources.TryGetValue(key, out var value))
						return (IValueConverter)value;
				}
				if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return (IValueConverter)appValue;
				// With no match the template cannot be built, and the exception leaves
				// LoadDataTemplate.
				throw new KeyNotFoundException("StaticResource not found for key " + key);
			}
		}
	}
}
