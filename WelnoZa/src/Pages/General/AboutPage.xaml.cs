/*
 * Builds an about page that shows a web view whose address comes from the app settings plus the
 * current language code, with the navigation bar styled and its back button hidden. The Back
 * handler leaves the page by popping it from the navigation stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelnoZa.Core;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Models;
using TranslationManager = WelnoZa.Core.TranslationManager;

namespace WelnoZa.Pages.General
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            // With the default back button hidden, Back is the page's own way out.
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);
            // For language code "en", this yields AboutLink followed by "?lang=en".
            string citeLink = WelnoZaApplication.Settings.AboutLink + "?lang=" + TranslationManager.CurrentLanguageData.CurrentlanguageCode;
            aboutViewer.Source = citeLink;
        }

        void Back(object sender, System.EventArgs e)
        {
            // Passing true animates the pop back to the previous page.
            Navigation.PopAsync(true);
        }
    }
}
