/*
 * Code-behind for a registration form that styles its navigation bar, binds a
 * RegistrationViewModel and hands it the picker's first country. On submit it validates the view
 * model, shows an alert and stops when there is no internet, then awaits the registration API with
 * the form fields and the current time. It pops this page and pushes a success or error page
 * depending on the result. Other handlers open the terms page, go back, and copy the picked
 * country key into the view model.
 */
using System;
using Xamarin.Forms;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.ViewModels.Account;
using WelnoZa.Services;
using WelnoZa.Pages.General;
using WelnoZa.Core;
using Xamarin.Essentials;

namespace WelnoZa.Pages.Account
{
	public partial class Registration : ContentPage
    {
        /// <summary>
        /// The same object is the BindingContext, so the handlers read the values the bound
        /// controls wrote.
        /// </summary>
        RegistrationViewModel viewModel;

		public Registration()
		{
			InitializeComponent ();

            PageBehaviorManager.SetNavigationStyle(Color.FromHex("#1d1d27"), Color.White);
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // With the system back button hidden, the Back handler is the page's own way out.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);

            BindingContext = viewModel = new RegistrationViewModel();
            // The picker chose its first country before ChangeCountry was attached; refreshing it
            // hands that shown country to the view model.
            countryPicker.Refresh(false);
		}

        async void Handle_Clicked(object sender, EventArgs e)
        {
            bool isValid = viewModel.Validate();

            if (isValid)
            {
                // A failed Validate has already returned, so this check runs only for a valid
                // form, and the form stays as typed.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                    });
                    return;
                }

                SuccessPage result;

                bool response = await WelnoZaAPI.Registration(viewModel.FirstName, viewModel.LastName, viewModel.Email, viewModel.PhoneNumber, DateTime.Now, viewModel.Password, viewModel.Country);

                if (response)
                {
                    result = new SuccessPage(PageType.SUCCESS, "REGISTRATION_SUCCESS", "REGISTRATION_SUCCESSFULLY");
                }
                else
                {
                    result = new SuccessPage(PageType.ERROR, "REGISTRATION_FAIL", "REGISTRATION_FAIL_MESSAGE");
                }

                // Neither call is awaited; popping first means the result page replaces this form.
                Navigation.PopAsync(true);
                Navigation.PushAsync(result, true);
            }
        }

        void ShowTermsOfUse(object sender, EventArgs e)
        {
            TermsOfUsePage termsOfUsePage = new TermsOfUsePage();
            Navigation.PushAsync(termsOfUsePage);
        }

        void Back(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }

        void ChangeCountry(object sender, EventArgs e)
        {
            CustomElements.PickerSelect selection = (CustomElements.PickerSelect)e;
            if (selection != null)
            {
                // The picker's key is stored as the country that the next registration call sends.
                string key = (string)selection.Selectedkey;
                viewModel.Country = key;
            }
        }
    }
}
