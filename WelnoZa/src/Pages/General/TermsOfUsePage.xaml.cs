/*
 * Shows the terms of use from a link in the application settings, with a visible navigation bar
 * but no back button; its back handler pops the page with animation.
 */
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Models;
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.General
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsOfUsePage : ContentPage
    {
        public TermsOfUsePage()
        {
            InitializeComponent();
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            // The bar colours go through the behavior manager rather than this page.
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);
            // The viewer loads whatever link the settings hold when the page is built.
            policyViewer.Source = WelnoZaApplication.Settings.TermsOfConditionLink;
        }
        private void Back(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }
    }
}
