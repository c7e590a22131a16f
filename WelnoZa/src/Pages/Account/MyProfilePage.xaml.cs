/*
 * Builds the profile page with a styled navigation bar and a localized title; its handlers push
 * the change-password or edit-profile pages, or pop back.
 */
using System;
using Xamarin.Forms;

namespace WelnoZa.Pages.Account
{
    public partial class MyProfilePage : ContentPage
    {
        public MyProfilePage()
        {
            InitializeComponent();
            ConfigurateNavigationBar();
        }

        void ConfigurateNavigationBar()
        {
            // An empty back-button title makes pages pushed from here show their back arrow with
            // no text.
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // With the built-in back button hidden, the Back handler pops this page instead.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);

            Infrastructure.Behaviors.PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);

            Title = Core.TranslationManager.CurrentLanguageData.hetValueByKey("MyProfile");
        }

        void ChangePassword(object sender, EventArgs e)
        {
            var changePasswordPage = new ChangePasswordPage();
            Navigation.PushAsync(changePasswordPage, true);
        }

        void ChnageProfileData(object sender, EventArgs e)
        {
            var editProfileDataPage = new EditProfileDataPage();
            Navigation.PushAsync(editProfileDataPage);
        }

        void Back(object sender, EventArgs e)
        {
            // Pops without awaiting.
            Navigation.PopAsync();
        }
    }
}
