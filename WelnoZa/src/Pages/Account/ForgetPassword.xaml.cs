/*
 * Password reset page: the user enters an email, and the page asks the API to send a reset. The
 * constructor creates a view model, which holds the entered email, and binds the page to it.
 * SendEmail validates the view model and checks for internet access. It then calls the API and
 * replaces this page with a success or error result page.
 */
using System;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Pages.General;
using WelnoZa.Services;
using WelnoZa.Services.DTOs;
using WelnoZa.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgetPassword : ContentPage
    {
        /// <summary>
        /// Created once in the constructor and bound as BindingContext, so SendEmail reads the
        /// email the user typed.
        /// </summary>
        private ForgetPasswordViewModel vm;
        public ForgetPassword()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);
            vm = new ForgetPasswordViewModel();
            BindingContext = vm;
        }

        private async void SendEmail(object sender, EventArgs e)
        {
            if (vm.Validate())
            {
                //check if the device is connected to the internet
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    // Without internet, an alert is shown on the main thread and the method
                    // returns before calling the API.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                    });
                    return;
                }
                var result = await WelnoZaAPI.RestorePassword(new RestorePasswordDTO { Email = vm.Email });
                SuccessPage page = null;
                // A true result leads to the success page; false leads to the error page.
                if (result)
                {
                    page = new SuccessPage(PageType.SUCCESS, "FORGET_PASSWORD_SUCCESS", "FORGET_PASSWORD_SUCCESSFULLY");
                }
                else
                {
                    page = new SuccessPage(PageType.ERROR, "FORGET_PASSWORD_FAIL", "FORGET_PASSWORD_FAIL_MESSAGE");
                }
                // This page is popped before the result page is pushed, so the result page takes
                // its place on the navigation stack.
                Navigation.PopAsync();
                Navigation.PushAsync(page);
            }
        }

        private void Back(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
    }
}
