/*
 * Serves as the app's home menu screen. On construction it fills a language picker from the app
 * settings and shows the current language label. Picking a language applies it locally, sends it
 * to the server when online, reloads settings and refreshes the label. The other tap handlers push
 * account, order, contact, terms and about pages, pop back, or log out.
 */
using System.Linq;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Models;
using TranslationManager = WelnoZa.Core.TranslationManager;
using WelnoZa.Pages.Account;
using WelnoZa.Pages.Orders;
using WelnoZa.Services;
using WelnoZa.Services.DTOs;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace WelnoZa.Pages.General
{
    public partial class HomePage : ContentPage
    {
        private static string currentselectedLanguage
        {
            get;
            set;
        }
        public HomePage()
        {
            InitializeComponent();
            
            NavigationPage.SetHasNavigationBar(this,false);
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("#1d1d27"),Color.White);

            // Each option's label becomes a picker item, and LanguageChanged later finds the
            // option by matching this same label text.
            foreach (var language in WelnoZaApplication.Settings.LanguagesOptions)
            {
                languagePicker.Items.Add(language.Value.LanguageLabel);
            }

            languagePicker.SelectedIndexChanged += LanguageChanged;

            languageLabel.Text = TranslationManager.CurrentLanguageData.CurrentLanguageLabel;
        }

        private void SetCurrentLanguage()
        {
         
        }

        private async void LanguageChanged(object sender, System.EventArgs e)
        {
            // SingleOrDefault throws if two options share a label; if none matches it returns the
            // default pair, whose Value is null.
            var selectedLanguage = WelnoZaApplication.Settings.LanguagesOptions.SingleOrDefault(i=>i.Value.LanguageLabel == (string)languagePicker.SelectedItem);

            // A null Value skips the language change, and settings are still reloaded below.
            if (selectedLanguage.Value != null)
            {
                TranslationManager.CurrentLanguageData.ChangeLanguage(selectedLanguage.Value.LanguageCodeTwoLetters);
                
                TranslationManager.CurrentLanguageData.CurrentLanguageLabel = selectedLanguage.Value.LanguageLabel;

                // The server is told only when there is internet access, so offline the change
                // stays local.
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    await WelnoZaAPI.SetUserLanguage(selectedLanguage.Value.CultureInfoCode);
                }
            }

            await WelnoZaApplication.LoadSettings();
            // The label is read back after the reload, so it shows whatever the reloaded settings
            // hold.
            languageLabel.Text = TranslationManager.CurrentLanguageData.CurrentLanguageLabel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        
        async void LogIn(object sender, System.EventArgs e)
        {
            // Any exception while creating or pushing the login page is caught and discarded, so
            // the tap does nothing visible.
            try
            {
                var loginPage = new LoginPage();
                await Navigation.PushAsync(loginPage);
            }
            catch (System.Exception)
            {
            
            }
        }

        void OpenProfile(object sender, System.EventArgs e)
        {
            MyProfilePage page = new MyProfilePage();
            // The push is not awaited, so the handler returns before the page transition finishes.
            Navigation.PushAsync(page, true);
        }

        void OpenMyOrders(object sender, System.EventArgs e)
        {
            MyOrdersListPage page = new MyOrdersListPage();
            Navigation.PushAsync(page, true);
        }

        void DoLogout(object sender, System.EventArgs e)
        {
            User.CurrentUser.Logout();
        }

        void ContactUs(object sender, System.EventArgs e)
        {
            Pages.ContactUs.ContactUsPage page = new Pages.ContactUs.ContactUsPage();
            Navigation.PushAsync(page, true);
        }
        
        void ChangeLanguage(object sender, System.EventArgs e)
        {
            // Focusing the picker opens its selection list, and a new choice raises
            // LanguageChanged.
            languagePicker.Focus();
        }
        
        void OpenTermsPage(object sender, System.EventArgs e)
        {
            var termsPage = new TermsOfUsePage();
            Navigation.PushAsync(termsPage);
        }

        void OpenAboutPage(object sender, System.EventArgs e)
        {
            var aboutPage = new AboutPage();
            Navigation.PushAsync(aboutPage);
        }

        void Back(object sender, System.EventArgs e)
        {
            Navigation.PopAsync(true);
        }
    }
}
