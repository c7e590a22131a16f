/*
 * Starts the app by showing a loading page. Without internet access it swaps that page for an
 * error page and stops there. Otherwise LoadAppData runs on a worker thread and sets the language
 * code from the device culture, then the app settings and translations when the settings call
 * returns data. ShowStartPage then runs on the main thread: it initialises helpers, starts a
 * background login from stored credentials, and picks the first page from the stored showCarousel
 * flag, which MainPage sets to false once its carousel is finished.
 */
using System;
using System.Threading.Tasks;
using DLToolkit.Forms.Controls;
using Plugin.MediaManager;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using WelnoZa.Core;
using WelnoZa.Infrastructure.Helpers;
using WelnoZa.Models;
using TranslationManager = WelnoZa.Core.TranslationManager;
using WelnoZa.Pages.Stars;
using WelnoZa.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using WelnoZa.Pages.General;

namespace WelnoZa
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            var loading = new LoadingPage();
            MainPage = loading;
            // Without internet the constructor returns before any data load, so ShowStartPage
            // never runs and the error page stays as MainPage.
            if(Connectivity.NetworkAccess != NetworkAccess.Internet)
            
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    MainPage = new SuccessPage(PageType.ERROR, "INTERNET_ACCESS", "NO_INTERNET_ACCESS");
                });
                return;
            }

            // Settings load on a worker thread; the continuation runs even if loading failed, so
            // ShowStartPage builds the UI with whatever data arrived.
            Task
                .Run(async () => await LoadAppData())
                .ContinueWith(task =>
                {
                    // ShowStartPage assigns MainPage and must run on the main thread, hence the
                    // marshal back from the continuation.
                    Device.BeginInvokeOnMainThread(ShowStartPage);
                });
            }
            
            /// <summary>
            /// Asks for camera access, then photo access, one after the other; any exception from
            /// the plugin is swallowed, so the returned task still completes normally.
            /// </summary>
            public static async Task AskDefaultPermissions()
            {
                try
                {
                    await CrossPermissions.Current.RequestPermissionsAsync(
                        Permission.Camera);
                    await CrossPermissions.Current.RequestPermissionsAsync(
                        Permission.Photos);
                }
                catch (Exception e)
                {
                }
            }


        
        private void CheckStoredUserCredentials()
        {
            var username = SettingsManager.UserName;
            var password = SettingsManager.Password;

            // A login is tried when either the user name or the password is stored, not only when
            // both are.
            if (!string.IsNullOrEmpty(username) || !string.IsNullOrEmpty(password))
            {
                // The login runs in the background and is not awaited, so the start page is shown
                // without waiting for its result.
                Task.Factory.StartNew(async () =>
                {
                    //Try Login
                    await WelnoZaAPI.Login(username, password, "");

                    return;
                });
            }
        }

        /// <summary>
        /// If reading the culture throws, the code falls back to en. When GetSettings returns null,
        /// only the language code is set, and the settings and translations keep whatever they held
        /// before.
        /// </summary>
        private async Task LoadAppData()
        {
            try
            {
                var languageCode = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                TranslationManager.CurrentLanguageData.CurrentlanguageCode = languageCode;
            }
            catch (Exception e)
            {
               TranslationManager.CurrentLanguageData.CurrentlanguageCode = "en";
            }

            var appSettingResult = await WelnoZaAPI.GetSettings();
            if (appSettingResult != null)
            {
                WelnoZaApplication.SetSettings(appSettingResult);

                try
                {
                    // Looks up the label for the current code in the settings' language options;
                    // if that lookup throws, the label keeps its previous value and the
                    // translation data below is still loaded.
                    TranslationManager.CurrentLanguageData.CurrentLanguageLabel =
                        WelnoZaApplication.Settings
                            .LanguagesOptions[TranslationManager.CurrentLanguageData.CurrentlanguageCode]
                            .LanguageLabel;
                }
                catch (Exception e)
                {
                }

                TranslationManager.CurrentLanguageData.SetAllData(appSettingResult.LanguageData);
               
            }
        }

        private void OnSwitchClicked(bool value)
        {
           
        }
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }


        private void ShowStartPage()
        {
            
            
            Task.Delay(200);
            // These init calls come before any page is created below, so those pages find the list
            // control and helpers ready.
            FlowListView.Init();
            UserDialogsHelper.Init();
                PickerItemsSource.Init();


                CheckStoredUserCredentials();

                Task.Delay(200);

               


                // First launch has no showCarousel key and shows the welcome carousel; once the
                // carousel stores false, later launches open StarsList; a stored true also shows
                // the carousel.
                if (!Current.Properties.ContainsKey("showCarousel"))
                    MainPage = new NavigationPage(new MainPage())
                    {
                        BarTextColor = Color.White
                    };
                else if ((bool) Current.Properties["showCarousel"] != true)
                    MainPage = new NavigationPage(new StarsList())
                    {
                        BarTextColor = Color.White
                    };
                else
                    MainPage = new NavigationPage(new MainPage())
                    {
                        BarTextColor = Color.White
                    };

        }
    }
}
