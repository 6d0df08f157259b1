using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Preferences;
using Plugin.Settings.Abstractions;
using Plugin.Settings;
using Rg.Plugins.Popup.Services;
using torvivex.Views.GamePages.HangmanPages;
using Android.Content.Res;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Android.Graphics;

namespace torvivex.Views.GameTables
{
    public partial class GameTable 
	{
		/// <summary>
		/// Builds the ten deal-card images and adds them to MainGridLayout. Each call adds ten more
		/// children and replaces the DealCards1..10 references, so calling it twice leaves the
		/// first set orphaned in the grid.
		/// </summary>
		public void DealCards()
		{
			// Opacity 0 keeps the card invisible until a deal animation fades it in. Translation
			// starts at 0 so every animation begins from the shared centre point.
			DealCards1 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			// Binds by name against the page's BindingContext, so the picture appears only once
			// that context exposes TableDealCard. Changing it there updates all ten cards at once.
			DealCards1.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			// Row 0 spanning 2 rows in column 0, with centred alignment, puts all ten cards in the
			// same spot, forming one stack.
			Grid.SetRow(DealCards1, 0);
			Grid.SetRowSpan(DealCards1, 2);
			Grid.SetColumn(DealCards1, 0);
			// Children added later draw on top, so DealCards10 ends up uppermost in the stack.
			MainGridLayout.Children.Add(DealCards1);

			DealCards2 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards2.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards2, 0);
			Grid.SetRowSpan(DealCards2, 2);
			Grid.SetColumn(DealCards2, 0);
			MainGridLayout.Children.Add(DealCards2);

			DealCards3 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards3.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards3, 0);
			Grid.SetRowSpan(DealCards3, 2);
			Grid.SetColumn(DealCards3, 0);
			MainGridLayout.Children.Add(DealCards3);
			// Same setup as the cards above; any change to size, binding or placement has to be
			// made in all ten blocks to keep the stack uniform.
			DealCards4 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards4.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards4, 0);
			Grid.SetRowSpan(DealCards4, 2);
			Grid.SetColumn(DealCards4, 0);
			MainGridLayout.Children.Add(DealCards4);

			DealCards5 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards5.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards5, 0);
			Grid.SetRowSpan(DealCards5, 2);
			Grid.SetColumn(DealCards5, 0);
			MainGridLayout.Children.Add(DealCards5);

			DealCards6 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards6.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards6, 0);
			Grid.SetRowSpan(DealCards6, 2);
			Grid.SetColumn(DealCards6, 0);
			MainGridLayout.Children.Add(DealCards6);
			// The 32 by 47 size is repeated in every block, and cards of a different size would
			// not line up in the stack.
			DealCards7 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards7.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards7, 0);
			Grid.SetRowSpan(DealCards7, 2);
			Grid.SetColumn(DealCards7, 0);
			MainGridLayout.Children.Add(DealCards7);

			DealCards8 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards8.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards8, 0);
			Grid.SetRowSpan(DealCards8, 2);
			Grid.SetColumn(DealCards8, 0);
			MainGridLayout.Children.Add(DealCards8);
			DealCards9 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards9.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards9, 0);
			Grid.SetRowSpan(DealCards9, 2);
			Grid.SetColumn(DealCards9, 0);
			MainGridLayout.Children.Add(DealCards9);

			// The last card; this method always creates exactly ten.
			DealCards10 = new Image()
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				HeightRequest = 47,
				WidthRequest = 32,
				Opacity = 0,
				TranslationX = 0,
				TranslationY = 0,
			};
			DealCards10.SetBinding(Image.SourceProperty, new Binding("TableDealCard"));
			Grid.SetRow(DealCards10, 0);
			Grid.SetRowSpan(DealCards10, 2);
			Grid.SetColumn(DealCards10, 0);
			MainGridLayout.Children.Add(DealCards10);
		}
    }
}
