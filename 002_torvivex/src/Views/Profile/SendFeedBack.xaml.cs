/*
 * Shows a popup for sending feedback, bound to a ProfilePageViewModel that the page creates
 * itself. Two checkboxes act as a pair that sets the view model's FeedbackType to "B" or "S", with
 * "B" chosen each time the page appears. Submitting calls SaveFeedBack, and the view model's
 * ClosePopup event pops the top popup; other handlers cancel, close, open FeedbackRecordList, or
 * trim the text.
 */
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TouchEffect.EventArgs;
using torvivex.UtilityClasses;

namespace torvivex.Views.Profile
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SendFeedback : PopupPage
	{
		bool IsClicked;
		torvivex.ViewModels.Profile.ProfilePageViewModel vm = new torvivex.ViewModels.Profile.ProfilePageViewModel();
		public SendFeedback()
		{
			// The binding context is set before InitializeComponent, so the XAML bindings resolve
			// against vm when they load.
			BindingContext = vm;
			InitializeComponent();
			vm.ClosePopup += () =>
			{
				OnClosePopup();
			};


		}
		protected override void OnAppearing()
		{
			try
			{
				base.OnAppearing();
				chkBug.IsChecked = true;
				vm.FeedbackType = "B";
			}
			catch (Exception ex) { }
		}

		private void OnClosePopup()
		{
			// Pops only when a popup is on the stack; the pop is not awaited.
			if (PopupNavigation.Instance.PopupStack.Count > 0)
			{
				PopupNavigation.Instance.PopAsync(true);
			}
		}

		private void CSTRadioButton_OnCheckedChanged(string CheckID, bool IsChecked)
		{
			try
			{
				switch (CheckID)
				{
					case "Bug":
						vm.FeedbackType = "B";
						chkBug.IsChecked = true;
						// Clearing the other checkbox keeps the pair exclusive, so FeedbackType
						// matches the one that is checked.
						chkSuggestionLbl.IsChecked = false;

						break;
					case "Suggestion":
						vm.FeedbackType = "S";
						chkSuggestionLbl.IsChecked = true;
						chkBug.IsChecked = false;

						break;
				}
			}
			catch (Exception ex) { }
		}
		private void PlayerFeedback_TextChanged(object sender, TextChangedEventArgs e)
		{
			try
			{
				if (e.NewTextValue != null)
				{
					if (e.NewTextValue.Length > 100)
					{
						// Remove(100) keeps the first 100 characters, so 105 typed characters
						// become 100.
						lblFeedBackText.Text = lblFeedBackText.Text.Remove(100);
					}
				}

			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error EditClub-ClubNotice_TextChanged " + ex.Message);
			}
		}
		async public void Handle_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				await vm.SaveFeedBack();
			}
			catch (Exception ex) { }
		}
		async public void CancelHandle_TouchCompleted(VisualElement sender, TouchCompletedEventArgs args)
		{
			try
			{
				if (PopupNavigation.Instance.PopupStack.Count > 0)
				{
					await PopupNavigation.Instance.PopAsync(true);
				}

			}
			catch (Exception ex) { }
		}
		async private void OnFeedbackTap(object sender, EventArgs e)
		{
			try
			{
				// The flag blocks a second push while the first PushAsync is still awaited, and it
				// is reset afterwards.
				if (!IsClicked)
				{
					IsClicked = true;
					await PopupNavigation.Instance.PushAsync(new FeedbackRecordList(), true);
					IsClicked = false;
				}
			}
			catch (Exception ex) { }
		}
		private void OnBtnClosePopup(object sender, EventArgs args)
		{
			try
			{
				if (PopupNavigation.Instance.PopupStack.Count > 0)
				{
					PopupNavigation.Instance.PopAsync(true);
				}
			}
			catch (Exception ex)
			{
				ModCommon.TraceLog("Error Feedback-OnBtnClosePopup " + ex.Message);
			}

		}
		protected override bool OnBackButtonPressed()
		{
			// Returning false does not mark the back press as handled.
			return false;
		}
	}
}
