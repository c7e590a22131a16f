/*
 * Code-behind for the login screen: it hides the navigation bar, binds a LoginViewModel, and
 * handles taps to register, recover a password, toggle password visibility, go back or submit.
 * Submitting runs the view model's validation, checks for internet access, calls WelnoZaAPI.Login
 * with the entered credentials, then pops this page on success or shows a translated alert on
 * failure.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelnoZa.CustomElements;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.ViewModels.Account;
using WelnoZa.Services;
using WelnoZa.Core;
using WelnoZa.Pages.Account;

namespace WelnoZa.Pages.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        private LoginViewModel vm;

        public LoginPage()
        {
            InitializeComponent();

            PageBehaviorManager.SetNavigationStyle(Color.FromHex("#1d1d27"),Color.White);
            NavigationPage.SetHasNavigationBar(this,false);

            // The same instance is kept in vm so that Login validates the object the bindings
            // write into.
            BindingContext = vm = new LoginViewModel();
        }

        private void Registration(object sender, EventArgs e)
        {
            Registration page = new Registration();

            Navigation.PushAsync(page,true);
        }

        private async void Login(object sender, EventArgs e)
        {
            if(vm.Validate())
            {
                // Only full internet access goes on to the login call; any other NetworkAccess
                // value shows the no-connection alert instead.
                if(Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"),
                                     TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"),
                                     TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                    });
                }
                else
                {
                    // A true result removes this page from the navigation stack; false keeps it
                    // open and shows the check-credentials alert.
                    if (await WelnoZaAPI.Login(usernameEntry.Text, passwordEntry.Text, "NOTOKEN"))
                        await Navigation.PopAsync(true);
                    else
                        DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("LOGIN_FAILED"),
                                     TranslationManager.CurrentLanguageData.hetValueByKey("CHECK_CREDENTIALS"),
                                     TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                }
            }
        }

        private bool ValidateForm()
        {
            // Both fields are validated into separate variables before combining, so each entry
            // runs its validation instead of && stopping after the first failure.
            bool password = passwordEntry.ValidateField(null);
            bool username = usernameEntry.ValidateField(null);

            return password && username;
        }

        private void ShowPassword(object sender, EventArgs e)
        {
            // Flipping the flag switches the entry between masked and plain text on each tap.
            passwordEntry.IsPassword = !passwordEntry.IsPassword;
        }

        private void Back(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }

        private void ForgetPassword(object sender, EventArgs e)
        {
            ForgetPassword forgetPassword = new ForgetPassword();

            Navigation.PushAsync(forgetPassword);
        }
    }
}
