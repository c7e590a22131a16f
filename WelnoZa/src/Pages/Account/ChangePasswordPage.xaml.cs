/*
 * Lets the user change their password through a page bound to a ChangePasswordViewModel created in
 * the constructor. Tapping change validates the view model, alerts if there is no internet access,
 * and otherwise calls the API, then pops this page and pushes a SuccessPage with success or error
 * text keys.
 */
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Models;
using TranslationManager = WelnoZa.Core.TranslationManager;
using WelnoZa.Pages.General;
using WelnoZa.Services;
using WelnoZa.ViewModels.Account;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Account
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ChangePasswordPage : ContentPage
	{
		#region Private members

		/// <summary>
		/// The handler reads the same view model instance that the XAML binds to.
		/// </summary>
		ChangePasswordViewModel vm;

		#endregion

		#region Constructors

		public ChangePasswordPage ()
		{
			InitializeComponent ();
			vm = new ChangePasswordViewModel ();
			this.BindingContext = vm;

			NavigationPage.SetBackButtonTitle (this, string.Empty);
			NavigationPage.SetHasBackButton (this, false);
			NavigationPage.SetHasNavigationBar (this, true);
			PageBehaviorManager.SetNavigationStyle (Color.FromHex ("22222D"), Color.White);
		}

		#endregion

		#region Events

		async void ChangePassword (object sender, EventArgs e)
		{
			if (vm.Validate ()) {
				// Any state other than full internet access, such as constrained access, shows the
				// alert and skips the API call.
				if (Connectivity.NetworkAccess != NetworkAccess.Internet)
					Device.BeginInvokeOnMainThread (() =>
					  DisplayAlert (TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK")));
				else {
					var response = await WelnoZaAPI.ChangePassword (vm.CurrentPassword, vm.NewPassword);
					if (response) {
						SuccessPage successPage = new SuccessPage (PageType.SUCCESS,"PASSWORD_CHANGED_SUCCESS","PASSWORD_CHANGED_SUCCESSFULLY");
						// Popping before pushing replaces this form with the result page on the
						// stack.
						Navigation.PopAsync (true);
						Navigation.PushAsync (successPage, true);
					} else {
                        // A failed change reuses SuccessPage with the ERROR type and failure keys.
                        SuccessPage successPage = new SuccessPage(PageType.ERROR, "PASSWORD_CHANGED_FAILED", "PASSWORD_CHANGED_FAILED_MESSAGE");
                        Navigation.PopAsync(true);
                        Navigation.PushAsync(successPage, true);
                    }
				}
			}
		}

		private void Back (object sender, EventArgs e)
		{
			Navigation.PopAsync (true);
		}

		#endregion
	}
}
